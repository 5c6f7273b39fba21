/*
 * Stores one data set per row with a database-assigned Id, a unique Name, integer type, SRID and
 * style fields, and a linked resource string.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.DomainModel
{
    [Table("Entity_DataSet")]
    [Code(Developers.Peter)]
    internal class DataSetEntity : TimestampedEntity
    {
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Unique makes a second insert with an existing name fail.
        /// </summary>
        [Column("Name"), Unique]
        public string Name { get; set; }

        [Column("Type")]
        public int Type { get; set; }

        [Column("Srid")]
        public int Srid { get; set; }

        [Column("StyleId")]
        public int StyleId { get; set; }

        [Column("LinkedResource")]
        public string LinkedResource { get; set; }
    }
}
