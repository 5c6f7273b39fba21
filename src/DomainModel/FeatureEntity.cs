/*
 * Stores one feature per row: a bounding box as four doubles, geometry and properties as text,
 * integer type and flags, and its data set Id.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.DomainModel
{
    [Table("Entity_Feature")]
    [Code(Developers.Peter)]
    internal class FeatureEntity : TimestampedEntity
    {
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Column("MinX")]
        public double MinX { get; set; }

        [Column("MaxX")]
        public double MaxX { get; set; }

        [Column("MinY")]
        public double MinY { get; set; }

        [Column("MaxY")]
        public double MaxY { get; set; }

        /// <summary>
        /// DataSetId is indexed for lookups by data set but declares no foreign key, so the schema
        /// does not check that the data set exists.
        /// </summary>
        [Column("DataSetId"), Indexed]
        public int DataSetId { get; set; }

        [Column("Geometry")]
        public string Geometry { get; set; }

        [Column("Type")]
        public int Type { get; set; }

        [Column("Properties")]
        public string Properties { get; set; }

        [Column("Flags")]
        public int Flags { get; set; }
    }
}
