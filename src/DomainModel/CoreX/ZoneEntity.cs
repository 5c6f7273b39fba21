/*
 * Maps one coordinate-reference-system zone to a row of the Entity_Crs_Zone table through
 * SQLite.Net attributes, with creation and update times coming from TimestampedEntity. Most
 * columns carry one of the Default… attributes, which declare a column default: 0 for IDs and EPSG
 * codes, NaN for doubles, an empty string for file names, false for flags, and a fixed member for
 * enums. Name and DatumRef have no default and are marked NotNull, so both must be set before a
 * row is inserted.
 */
using System;
using Brimeto.Ems.CoreX;
using SQLite.Net.Attributes;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.DomainModel.CoreX
{
    /// <summary>
    /// This class holds Coordinate Reference System zone information for serializing and deserializing
    /// to and from persistance storage.
    /// </summary>
    [Table("Entity_Crs_Zone")]
    [Code(Developers.Peter)]
    internal class ZoneEntity : TimestampedEntity, IReadOnlyEntity
    {
        #region Properties

        /// <summary>
        /// Unlike the site record's name, this column is indexed but not unique, so the table
        /// itself lets two zones share a name.
        /// </summary>
        [NotNull, Indexed]
        [Column("Name")]
        public string Name { get; set; }

        [Column("SystemID"), DefaultID, Indexed]
        public int SystemID { get; set; }

        [Indexed, DefaultID]
        [Column("GroupID")]
        public int GroupID { get; set; }

        [Column("Type")]
        public ProjectionType Type { get; set; }

        /// <summary>
        /// Stored as int here while the site record holds ProjCSEPSG as uint, so copying the code
        /// between the two records needs a conversion.
        /// </summary>
        [Column("ProjCSEPSG"), DefaultID]
        public int ProjCSEPSG { get; set; }

        [DefaultID]
        [Column("CompdCSEPSG")]
        public int CompdCSEPSG { get; set; }

        [DefaultBool]
        [Column("SouthAzimuth")]
        public bool SouthAzimuth { get; set; }

        [Column("GridOrientation"), DefaultGridOrientType]
        public GridOrientType GridOrientation { get; set; }

        [Column("HorizontalUnits"), DefaultLengthUnitsType]
        public LengthUnitsType HorizontalUnits { get; set; }

        [Column("VerticalUnits"), DefaultLengthUnitsType]
        public LengthUnitsType VerticalUnits { get; set; }

        /// <summary>
        /// The four bounds default to NaN, and every ordered comparison with NaN is false, so a
        /// range test against an unset bound never succeeds; test double.IsNaN before using a
        /// bound.
        /// </summary>
        [Column("MinimumLatitude"), DefaultDouble]
        public double MinimumLatitude { get; set; }

        [Column("MaximumLatitude"), DefaultDouble]
        public double MaximumLatitude { get; set; }

        [Column("MinimumLongitude"), DefaultDouble]
        public double MinimumLongitude { get; set; }

        [Column("MaximumLongitude"), DefaultDouble]
        public double MaximumLongitude { get; set; }

        /// <summary>
        /// Carries no Default attribute, so unlike the other columns a missing DatumRef is not
        /// filled in and a null value cannot be stored.
        /// </summary>
        [NotNull]
        [Column("DatumRef")]
        public DatumReference DatumRef { get; set; }

        [Column("Geoid"), DefaultString]
        public string Geoid { get; set; }

        [Column("ShiftGridFile"), DefaultString]
        public string ShiftGridFile { get; set; }

        /// <summary>
        /// An origin or false offset of 0 is a real value, so only NaN marks these projection
        /// parameters as unset.
        /// </summary>
        [Column("OriginLatitude"), DefaultDouble]
        public double OriginLatitude { get; set; }

        [Column("OriginLongitude"), DefaultDouble]
        public double OriginLongitude { get; set; }

        [Column("FalseNorthing"), DefaultDouble]
        public double FalseNorthing { get; set; }

        [Column("FalseEasting"), DefaultDouble]
        public double FalseEasting { get; set; }

        [Column("ScaleFactor"), DefaultDouble]
        public double ScaleFactor { get; set; }

        [Column("NorthParallel"), DefaultDouble]
        public double NorthParallel { get; set; }

        [Column("SouthParallel"), DefaultDouble]
        public double SouthParallel { get; set; }

        [Column("Rectified"), DefaultBool]
        public bool Rectified { get; set; }

        [Column("OriginType"), DefaultOriginType]
        public OriginType OriginType { get; set; }

        [Column("AzimuthType"), DefaultAzimuthType]
        public AzimuthType AzimuthType { get; set; }

        [Column("Azimuth"), DefaultDouble]
        public double Azimuth { get; set; }

        [Column("DenmarkZone"), DefaultDenmarkZoneType]
        public DenmarkZoneType DenmarkZone { get; set; }

        [Column("ProjectionGridFile"), DefaultString]
        public string ProjectionGridFile { get; set; }

        [Column("UKNGNorthShiftGridFile"), DefaultString]
        public string UKNGNorthShiftGridFile { get; set; }

        [Column("UKNGEastShiftGridFile"), DefaultString]
        public string UKNGEastShiftGridFile { get; set; }

        [Column("PointOneLatitude"), DefaultDouble]
        public double PointOneLatitude { get; set; }

        [Column("PointOneLongitude"), DefaultDouble]
        public double PointOneLongitude { get; set; }

        [Column("PointTwoLatitude"), DefaultDouble]
        public double PointTwoLatitude { get; set; }

        [Column("PointTwoLongitude"), DefaultDouble]
        public double PointTwoLongitude { get; set; }

        /// <summary>
        /// Indexed, with a default of false when no value is written.
        /// </summary>
        [DefaultBool, Indexed]
        [Column("ReadOnly")]
        public bool ReadOnly { get; set; }
        #endregion

    }
}
