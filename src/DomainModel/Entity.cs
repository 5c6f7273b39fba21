/*
 * Maps three lookup tables to SQLite through SQLite.Net attributes: antennas keyed by an integer
 * type, geographic areas keyed by a code, and named configuration values. Each class names its
 * table and every column explicitly, so renaming a C# property leaves the stored column name
 * unchanged, and each class carries a ReadOnly flag.
 */
using System;
using SQLite.Net.Attributes;

namespace Brimeto.Ems.DomainModel
{
    [Cross.Code(Cross.Developers.Peter | Cross.Developers.Jianlin, "2015-05-12, update to entity")]
    [Table("Entity_Antenna")]
    // ReSharper disable once InconsistentNaming
    class AntennaEntity : IReadOnlyEntity
    {
        /// <summary>
        /// The primary key is stored in column Id although the property is called Type, so raw SQL
        /// against this table must use Id.
        /// </summary>
        [PrimaryKey]
        [Column("Id")]
        public Int32  Type { get; set; }

        [Column("Name")]
        public String Name { get; set; }

        [Column("MeasureMethods")]
        public String[] MeasureMethods { get; set; }

        [Column("Offsets")]
        public double[] Offsets { get; set; }

        [Column("ReadOnly")]
        public bool ReadOnly { get; set; }
    }

    [Cross.Code(Cross.Developers.Peter)]
    [Table("Entity_Area")]
    class AreaEntity : IReadOnlyEntity
    {
        [PrimaryKeyAttribute(), Column("Code")]
        public Int32 Code { get; set; }

        /// <summary>
        /// Name and ReadOnly are indexed, so lookups by either avoid a full table scan.
        /// </summary>
        [IndexedAttribute(), Column("Name")]
        public String Name { get; set; }

        [Column("AreaOfUse")]
        public String AreaOfUse { get; set; }

        /// <summary>
        /// The four bounds form the area's latitude/longitude box; the column names are shorter
        /// than the property names.
        /// </summary>
        [Column("SouthLat")]
        public double AreaSouthboundLat { get; set; }

        [Column("NorthLat")]
        public double AreaNorthboundLat { get; set; }

        [Column("WestLon")]
        public double AreaWestboundLon { get; set; }

        [Column("EastLon")]
        public double AreaEastboundLon { get; set; }

        [Column("PolygonFileRef")]
        public String AreaPolygonFileRef { get; set; }

        [Column("IsoA2Code")]
        public String IsoA2Code { get; set; }

        [Column("IsoA3Code")]
        public String IsoA3Code { get; set; }

        [Column("IsoNCode")]
        public Int32 IsoNCode { get; set; }

        [IndexedAttribute(), Column("ReadOnly")]
        public bool ReadOnly { get; set; }
    }

    [Cross.Code(Cross.Developers.Peter)]
    [Table("Entity_Config")]
    // ReSharper disable once InconsistentNaming
    class ConfigEntity : TimestampedEntity, IReadOnlyEntity
    {
        [PrimaryKey]
        [Column("Name")]
        public String Name { get; set; }

        [Column("Value")]
        public String Value { get; set; }

        [Column("ReadOnly")]
        public bool ReadOnly { get; set; }
    }
}
