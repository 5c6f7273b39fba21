using System;
using Brimeto.Ems.CoreX;
using SQLite.Net.Attributes;
using Brimeto.Ems.Cross;
using Brimeto.Ems.IoImpl.Rtd;

namespace Brimeto.Ems.DomainModel.CoreX
{
    /// <summary>
    /// Class used to persist information about coordinate system site information.
    /// </summary>
    [Serializable]
    [Table("Entity_Crs_Site")]
    [Code(Developers.Peter)]
    internal class SiteEntity : TimestampedEntity
    {
        /// <summary>
        /// Name is unique across site records, so two setups can't be stored under the same name; a
        /// second insert with an existing name fails on the unique constraint.
        /// </summary>
        [Unique]
        [NotNull]
        [Column("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Starting value for SiteIDs.
        /// </summary>
        public const int StartID = 20000;

        /// <summary>
        /// Constructor setting default values for all site information
        /// </summary>
        public SiteEntity()
        {
            // Inherited
            CreatedUtc = DateTime.UtcNow;
            UpdatedUtc = DateTime.UtcNow;

            // Integer IDs start at 0 here, the same value DefaultIDAttribute supplies as a column
            // default, so a freshly built site refers to no group, zone, datum, ellipsoid or geoid
            // row.
            GroupID = 0;
            // ZoneID maps to the "Id" column, which is the auto-incrementing primary key of the
            // site table, so it is this record's own key rather than a reference into the zones
            // table. Leaving it at 0 lets SQLite.Net assign a new key on insert.
            ZoneID = 0;
            // DatumId keeps a lower-case "d" in its property and column name, unlike the other ID
            // columns; queries built on the column name must match it exactly.
            DatumId = 0;
            EllipsoidID = 0;
            GeoidID = 0;
            // Every string column starts as an empty string rather than null, the same value
            // DefaultStringAttribute gives, so readers of a new record never meet null names or
            // file names.
            GroupName = "";
            ZoneName = "";
            EllipsoidName = "";
            DatumName = "";
            DatumLatitudeShiftGridFileName = "";
            DatumLongitudeShiftGridFileName = "";
            DatumHeightShiftGridFileName = "";
            DatumRtdFileName = "";
            // EPSG code fields are unsigned, so 0 is the lowest value they can hold and stands for
            // "no code" in a new record.
            DatumTransfoEPSG = 0;
            GlobalDatumEPSG = 0;
            GlobalGeogCSEPSG = 0;
            GlobalGeocCSEPSG = 0;
            LocalGeogCSEPSG = 0;
            LocalGeocCSEPSG = 0;
            LocalDatumEPSG = 0;
            ZoneNorthGridFileName = "";
            ZoneEastGridFileName = "";
            ZoneGridFileName = "";
            ZoneShiftGridFileName = "";
            GeoidName = "";
            GeoidFileName = "";
            VertCSEPSG = 0;
            VertDatumEPSG = 0;
            // Every flag starts false, so a new site claims no geoid, no local site parameters, no
            // horizontal or vertical adjustment and no valid region, and nothing is read-only
            // until set.
            ZoneIsSouthGrid = false;
            ZoneIsWestGrid = false;
            ZoneIsSouthAzimuth = false;
            ZoneRectify = false;
            LocalSiteIsGroundScaleFactorComputed = false;
            DatumHasHeightShiftGridFile = false;
            DatumIsReadOnly = false;
            EllipseIsReadOnly = false;
            GeoidIsReadOnly = false;
            HasGeoid = false;
            HasHorizAdjustment = false;
            HasLocalSiteParameters = false;
            HasValidRegion = false;
            HorizAdjustmentIsReadOnly = false;
            IsReadOnly = false;
            LocalSiteIsReadOnly = false;
            HasVertAdjustment = false;
            VertAdjustmentIsReadOnly = false;
            ZoneHasNorthParallel = false;
            ZoneHasOriginScale = false;
            ZoneHasShiftGridFile = false;
            ZoneHasSouthParallel = false;
            ZoneIsReadOnly = false;
            ProjCSEPSG = 0;
            // Enumerations start at their "none" members, matching the DefaultDatumTypeAttribute,
            // DefaultProjectionTypeAttribute, DefaultAzimuthTypeAttribute,
            // DefaultOriginTypeAttribute and DefaultDenmarkZoneTypeAttribute defaults.
            DatumType = DatumType.NoDatum;
            ZoneType = ProjectionType.None;
            ZoneAzimuthType = AzimuthType.None;
            ZoneOriginType = OriginType.None;
            ZoneDenmarkCoordinateSystem = DenmarkZoneType.None;

            // CompdCSEPSG is set apart from the other EPSG codes but also starts at 0, meaning no
            // compound system.
            CompdCSEPSG = 0;
            // Unset numeric parameters get the sentinel RtdUtils.MISSING_VALUE (-9.99e+27) rather
            // than 0 or NaN, because 0 is a legitimate value for many of them (origin latitude,
            // rotation, translation). Any code that checks whether a value was set has to compare
            // against this exact sentinel.
            // It differs from the NaN that DefaultDoubleAttribute supplies for zone columns, so a
            // value copied between a site and a zone record needs its "unset" marker translated.
            EllipsoidA = RtdUtils.MISSING_VALUE;
            EllipsoidInverseFlat = RtdUtils.MISSING_VALUE;
            EllipsoidEPSG = 0;
            // The seven datum values (three translations, three rotations, scale) all start unset,
            // so a datum with DatumType.NoDatum carries no usable transformation parameters.
            DatumTranslationX = RtdUtils.MISSING_VALUE;
            DatumTranslationY = RtdUtils.MISSING_VALUE;
            DatumTranslationZ = RtdUtils.MISSING_VALUE;
            DatumRotationX = RtdUtils.MISSING_VALUE;
            DatumRotationY = RtdUtils.MISSING_VALUE;
            DatumRotationZ = RtdUtils.MISSING_VALUE;
            DatumScale = RtdUtils.MISSING_VALUE;
            // Angular zone parameters are documented as radians, so a copied value given in
            // degrees would be misread; the sentinel is far outside any angle range, so it can't
            // be mistaken for a real latitude.
            ZoneOriginLatitude = RtdUtils.MISSING_VALUE;
            ZoneOriginLongitude = RtdUtils.MISSING_VALUE;
            ZoneOriginNorth = RtdUtils.MISSING_VALUE;
            ZoneOriginEast = RtdUtils.MISSING_VALUE;
            ZoneOriginScale = RtdUtils.MISSING_VALUE;
            ZoneNorthParallel = RtdUtils.MISSING_VALUE;
            ZoneSouthParallel = RtdUtils.MISSING_VALUE;
            ZoneFerroConstant = RtdUtils.MISSING_VALUE;
            // The point pair is described as computed rather than entered, so all four coordinates
            // start unset until that computation fills them.
            ZonePointOneLatitude = RtdUtils.MISSING_VALUE;
            ZonePointOneLongitude = RtdUtils.MISSING_VALUE;
            ZonePointTwoLatitude = RtdUtils.MISSING_VALUE;
            ZonePointTwoLongitude = RtdUtils.MISSING_VALUE;
            ZoneAzimuth = RtdUtils.MISSING_VALUE;
            // The local site offsets start at 0 and the ground scale factor at 1 rather than at
            // the sentinel, so applying unset local site parameters leaves coordinates unchanged:
            // an easting of 500000 stays 500000 after adding 0 and multiplying by 1.
            LocalSiteNorthingOffset = 0;
            LocalSiteEastingOffset = 0;
            LocalSiteGroundScaleFactor = 1;
            // The site location, unlike its offsets and scale, starts at the sentinel, because no
            // location acts as a neutral default.
            LocalSiteLocationLatitude = RtdUtils.MISSING_VALUE;
            LocalSiteLocationLongitude = RtdUtils.MISSING_VALUE;
            LocalSiteLocationHeight = RtdUtils.MISSING_VALUE;
            // Horizontal adjustment values, including the scale, start at the sentinel instead of
            // at identity values, so they carry meaning only once HasHorizAdjustment is set and
            // the values are filled.
            HorizAdjustmentOriginNorth = RtdUtils.MISSING_VALUE;
            HorizAdjustmentOriginEast = RtdUtils.MISSING_VALUE;
            HorizAdjustmentTranslationNorth = RtdUtils.MISSING_VALUE;
            HorizAdjustmentTranslationEast = RtdUtils.MISSING_VALUE;
            HorizAdjustmentRotation = RtdUtils.MISSING_VALUE;
            HorizAdjustmentScale = RtdUtils.MISSING_VALUE;
            // Vertical adjustment terms start at the sentinel; HasVertAdjustment stays false until
            // they are filled.
            VertAdjustmentOriginNorth = RtdUtils.MISSING_VALUE;
            VertAdjustmentOriginEast = RtdUtils.MISSING_VALUE;
            VertAdjustmentConstantAdjustment = RtdUtils.MISSING_VALUE;
            VertAdjustmentSlopeNorth = RtdUtils.MISSING_VALUE;
            VertAdjustmentSlopeEast = RtdUtils.MISSING_VALUE;
            // Region bounds start at the sentinel, so MinLat and MaxLat are equal and the region
            // is empty; a region test is meaningful only when HasValidRegion is true.
            ValidRegionMaxLat = RtdUtils.MISSING_VALUE;
            ValidRegionMinLat = RtdUtils.MISSING_VALUE;
            ValidRegionMaxLng = RtdUtils.MISSING_VALUE;
            ValidRegionMinLng = RtdUtils.MISSING_VALUE;
        }

        /// <summary>
        /// Index of project group (projects table)
        /// </summary>
        [Indexed]
        [Column("GroupID")]
        public int GroupID { get; set; } //int

        /// <summary>
        /// Name of project group (projects table)
        /// </summary>
        [Indexed]
        [Column("GroupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// Index of zone setup (zones table)
        /// </summary>
        [Column("Id")]
        [AutoIncrement, PrimaryKey]
        public int ZoneID { get; set; } //int

        /// <summary>
        /// Name of zone setup (zones table)
        /// </summary>
        [Column("ZoneName")]
        [Indexed]
        public string ZoneName { get; set; }

        /// <summary>
        /// Index of datum setup (datums table)
        /// </summary>
        [Column("DatumId")]
        [Indexed]
        public int DatumId { get; set; } //int

        /// <summary>
        /// Name of datum setup (datums table)
        /// </summary>
        [Column("DatumName")]
        [Indexed]
        public string DatumName { get; set; }

        /// <summary>
        /// Index of ellipse setup (ellipses table)
        /// </summary>
        [Indexed]
        [Column("EllipsoidID")]
        public int EllipsoidID { get; set; } //int

        /// <summary>
        /// Name of ellipse setup (ellipses table)
        /// </summary>
        [Indexed]
        [Column("EllipsoidName")]
        public string EllipsoidName { get; set; }

        /// <summary>
        /// Semimajor axis of the ellipse in metres
        /// </summary>
        [Column("EllipsoidA")]
        public double EllipsoidA { get; set; } //float

        /// <summary>
        /// Inverse flat of the ellipse
        /// </summary>
        [Column("EllipsoidInverseFlat")]
        public double EllipsoidInverseFlat { get; set; } //float

        /// <summary>
        /// EPSG Code for the ellipse
        /// </summary>
        [Column("EllipsoidEPSG")]
        public uint EllipsoidEPSG { get; set; }

        /// <summary>
        /// If true, the ellipse can't be modified.
        /// </summary>
        [Column("EllipseIsReadOnly")]
        public bool EllipseIsReadOnly { get; set; } //bool

        /// <summary>
        /// Type of datum
        /// </summary>
        [Column("DatumType")]
        public DatumType DatumType { get; set; }

        /// <summary>
        /// DatumTranslationX 
        /// </summary>
        [Column("DatumTranslationX")]
        public double DatumTranslationX { get; set; } //float

        /// <summary>
        /// DatumTranslationY
        /// </summary>
        [Column("DatumTranslationY")]
        public double DatumTranslationY { get; set; } //float

        /// <summary>
        /// DatumTranslationZ
        /// </summary>
        [Column("DatumTranslationZ")]
        public double DatumTranslationZ { get; set; } //float

        /// <summary>
        /// DatumRotationX
        /// </summary>
        [Column("DatumRotationX")]
        public double DatumRotationX { get; set; } //float

        /// <summary>
        /// DatumRotationY
        /// </summary>
        [Column("DatumRotationY")]
        public double DatumRotationY { get; set; } //float

        /// <summary>
        /// DatumRotationZ
        /// </summary>
        [Column("DatumRotationZ")]
        public double DatumRotationZ { get; set; } //float

        /// <summary>
        /// DatumScale
        /// </summary>
        [Column("DatumScale")]
        public double DatumScale { get; set; } //float

        /// <summary>
        /// DatumLatitudeShiftGridFileName
        /// </summary>
        [Column("DatumLatitudeShiftGridFileName")]
        public string DatumLatitudeShiftGridFileName { get; set; }

        /// <summary>
        /// DatumLongitudeShiftGridFileName
        /// </summary>
        [Column("DatumLongitudeShiftGridFileName")]
        public string DatumLongitudeShiftGridFileName { get; set; }

        /// <summary>
        /// DatumHeightShiftGridFileName
        /// </summary>
        [Column("DatumHeightShiftGridFileName")]
        public string DatumHeightShiftGridFileName { get; set; }

        /// <summary>
        /// DatumHasHeightShiftGridFile
        /// </summary>
        [Column("DatumHasHeightShiftGridFile")]
        public bool DatumHasHeightShiftGridFile { get; set; } //bool

        /// <summary>
        /// DatumRtdFileName
        /// </summary>
        [Column("DatumRtdFileName")]
        public string DatumRtdFileName { get; set; }

        /// <summary>
        /// DatumTransfoEPSG
        /// </summary>
        [Column("DatumTransfoEPSG")]
        public uint DatumTransfoEPSG { get; set; }

        /// <summary>
        /// GlobalDatumEPSG
        /// </summary>
        [Column("GlobalDatumEPSG")]
        public uint GlobalDatumEPSG { get; set; }

        /// <summary>
        /// GlobalGeogCSEPSG
        /// </summary>
        [Column("GlobalGeogCSEPSG")]
        public uint GlobalGeogCSEPSG { get; set; }

        /// <summary>
        /// GlobalGeocCSEPSG
        /// </summary>
        [Column("GlobalGeocCSEPSG")]
        public uint GlobalGeocCSEPSG { get; set; }

        /// <summary>
        /// LocalGeogCSEPSG
        /// </summary>
        [Column("LocalGeogCSEPSG")]
        public uint LocalGeogCSEPSG { get; set; }

        /// <summary>
        /// LocalGeocCSEPSG
        /// </summary>
        [Column("LocalGeocCSEPSG")]
        public uint LocalGeocCSEPSG { get; set; }

        /// <summary>
        /// LocalDatumEPSG
        /// </summary>
        [Column("LocalDatumEPSG")]
        public uint LocalDatumEPSG { get; set; }

        /// <summary>
        /// DatumIsReadOnly
        /// </summary>
        [Column("DatumIsReadOnly")]
        public bool DatumIsReadOnly { get; set; } //bool

        /// <summary>
        /// Type of zone required when REQUESTING a transformation. 
        /// BresenhamDisp64 required when reading a site grid file, as cannot store
        /// ProjType.BresenhamDisp64 in the site grid binary files
        /// </summary>
        [Column("ProjectionType")]
        public ProjectionType ZoneType { get; set; }

        /// <summary>
        /// CompdCSEPSG
        /// </summary>
        [Column("CompdCSEPSG")]
        public uint CompdCSEPSG { get; set; }

        /// <summary>
        /// Origin Latitude (in radians)
        /// </summary>
        [Column("ZoneOriginLatitude")]
        public double ZoneOriginLatitude { get; set; } //float

        /// <summary>
        /// Ordinate Longitude (in radians)
        /// </summary>
        [Column("ZoneOriginLongitude")]
        public double ZoneOriginLongitude { get; set; } //float

        /// <summary>
        /// Grid north at projection origin in ProjCSLengthUnits
        /// </summary>
        [Column("ZoneOriginNorth")]
        public double ZoneOriginNorth { get; set; } //float

        /// <summary>
        /// Grid east at projection origin in ProjCSLengthUnits
        /// </summary>
        [Column("ZoneOriginEast")]
        public double ZoneOriginEast { get; set; } //float

        /// <summary>
        /// Scale factor at grid origin
        /// </summary>
        [Column("ZoneOriginScale")]
        public double ZoneOriginScale { get; set; } //float

        /// <summary>
        /// North Parallel (in radians)
        /// </summary>
        [Column("ZoneNorthParallel")]
        public double ZoneNorthParallel { get; set; } //float

        /// <summary>
        /// South Parallel (in radians)
        /// </summary>
        [Column("ZoneSouthParallel")]
        public double ZoneSouthParallel { get; set; } //float

        /// <summary>
        /// FerroConstant
        /// </summary>
        [Column("ZoneFerroConstant")]
        public double ZoneFerroConstant { get; set; } //float

        /// <summary>
        /// Latitude of 1st coordinate of point pair computed by ProjCSEasyOriginEastingNorthing 
        /// to provide implied Easting or Northing (in radians)
        /// </summary>
        [Column("ZonePointOneLatitude")]
        public double ZonePointOneLatitude { get; set; } //float

        /// <summary>
        /// Longitude of 1st coordinate of point pair computed by ProjCSEasyOriginEastingNorthing 
        /// to provide implied Easting or Northing (in radians)
        /// </summary>
        [Column("ZonePointOneLongitude")]
        public double ZonePointOneLongitude { get; set; } //float

        /// <summary>
        /// Latitude of 2nd coordinate of point pair computed by ProjCSEasyOriginEastingNorthing 
        /// to provide implied Easting or Northing (in radians)
        /// </summary>
        [Column("ZonePointTwoLatitude")]
        public double ZonePointTwoLatitude { get; set; } //float

        /// <summary>
        /// Longitude of 2nd coordinate of point pair computed by ProjCSEasyOriginEastingNorthing 
        /// to provide implied Easting or Northing (in radians)
        /// </summary>
        [Column("ZonePointTwoLongitude")]
        public double ZonePointTwoLongitude { get; set; } //float

        /// <summary>
        /// Type of Azimuth for the rotated grid system
        /// </summary>
        [Column("AzimuthType")]
        public AzimuthType ZoneAzimuthType { get; set; }

        /// <summary>
        /// Rectify projection
        /// </summary>
        [Column("ZoneRectify")]
        public bool ZoneRectify { get; set; } //bool
        /// <summary>
        /// Type of projection origin
        /// </summary>
        [Column("ZoneOriginType")]
        public OriginType ZoneOriginType { get; set; }

        /// <summary>
        /// Azimuth angle in radians for rotated grid system
        /// </summary>
        [Column("ZoneAzimuth")]
        public double ZoneAzimuth { get; set; } //float

        /// <summary>
        /// Denmark zone
        /// </summary>
        [Column("ZoneDenmarkCoordinateSystem")]
        public DenmarkZoneType ZoneDenmarkCoordinateSystem { get; set; }

        /// <summary>
        /// ZoneNorthGridFileName
        /// </summary>
        [Column("ZoneNorthGridFileName")]
        public string ZoneNorthGridFileName { get; set; }

        /// <summary>
        /// ZoneEastGridFileName
        /// </summary>
        [Column("ZoneEastGridFileName")]
        public string ZoneEastGridFileName { get; set; }

        /// <summary>
        /// ZoneGridFileName
        /// </summary>
        [Column("ZoneGridFileName")]
        public string ZoneGridFileName { get; set; }

        /// <summary>
        /// ZoneShiftGridFileName
        /// </summary>
        [Column("ZoneShiftGridFileName")]
        public string ZoneShiftGridFileName { get; set; }

        /// <summary>
        /// ZoneIsSouthGrid
        /// </summary>
        [Column("ZoneIsSouthGrid")]
        public bool ZoneIsSouthGrid { get; set; } //bool

        /// <summary>
        /// ZoneIsWestGrid
        /// </summary>
        [Column("ZoneIsWestGrid")]
        public bool ZoneIsWestGrid { get; set; } //bool

        /// <summary>
        /// ZoneIsSouthAzimuth
        /// </summary>
        [Column("ZoneIsSouthAzimuth")]
        public bool ZoneIsSouthAzimuth { get; set; } //bool

        /// <summary>
        /// ProjCSEPSG
        /// </summary>
        [Column("ProjCSEPSG")]
        public uint ProjCSEPSG { get; set; }

        /// <summary>
        /// ZoneHasNorthParallel
        /// </summary>
        [Column("ZoneHasNorthParallel")]
        public bool ZoneHasNorthParallel { get; set; } //bool

        /// <summary>
        /// ZoneHasOriginScale
        /// </summary>
        [Column("ZoneHasOriginScale")]
        public bool ZoneHasOriginScale { get; set; } //bool

        /// <summary>
        /// ZoneHasShiftGridFile
        /// </summary>
        [Column("ZoneHasShiftGridFile")]
        public bool ZoneHasShiftGridFile { get; set; } //bool

        /// <summary>
        /// ZoneHasSouthParallel
        /// </summary>
        [Column("ZoneHasSouthParallel")]
        public bool ZoneHasSouthParallel { get; set; } //bool

        /// <summary>
        /// ZoneIsReadOnly
        /// </summary>
        [Column("ZoneIsReadOnly")]
        public bool ZoneIsReadOnly { get; set; } //bool

        /// <summary>
        /// Index of geoid setup (geoid table)
        /// </summary>
        [Column("GeoidID")]
        public int GeoidID { get; set; } //int

        /// <summary>
        /// Name of geoid setup (geoids table)
        /// </summary>
        [Column("GeoidName")]
        public string GeoidName { get; set; }

        /// <summary>
        /// GeoidFileName
        /// </summary>
        [Column("GeoidFileName")]
        public string GeoidFileName { get; set; }

        /// <summary>
        /// VertCSEPSG
        /// </summary>
        [Column("VertCSEPSG")]
        public uint VertCSEPSG { get; set; }

        /// <summary>
        /// VertDatumEPSG
        /// </summary>
        [Column("VertDatumEPSG")]
        public uint VertDatumEPSG { get; set; }

        /// <summary>
        /// GeoidIsReadOnly
        /// </summary>
        [Column("GeoidIsReadOnly")]
        public bool GeoidIsReadOnly { get; set; } //bool

        /// <summary>
        /// HasGeoid
        /// </summary>
        [Column("HasGeoid")]
        public bool HasGeoid { get; set; } //bool

        /// <summary>
        /// Site northing offset in ProjCSLengthUnits
        /// </summary>
        [Column("LocalSiteNorthingOffset")]
        public double LocalSiteNorthingOffset { get; set; } //float

        /// <summary>
        /// Site easting offset in ProjCSLengthUnits
        /// </summary>
        [Column("LocalSiteEastingOffset")]
        public double LocalSiteEastingOffset { get; set; } //float

        /// <summary>
        /// Site ground scale factor for project
        /// </summary>
        [Column("LocalSiteGroundScaleFactor")]
        public double LocalSiteGroundScaleFactor { get; set; } //float

        /// <summary>
        /// Site location latitude in radians
        /// </summary>
        [Column("LocalSiteLocationLatitude")]
        public double LocalSiteLocationLatitude { get; set; } //float

        /// <summary>
        /// Site location longitude in radians
        /// </summary>
        [Column("LocalSiteLocationLongitude")]
        public double LocalSiteLocationLongitude { get; set; } //float

        /// <summary>
        /// Site location height
        /// </summary>
        [Column("LocalSiteLocationHeight")]
        public double LocalSiteLocationHeight { get; set; } //float

        /// <summary>
        /// LocalSiteIsGroundScaleFactorComputed
        /// </summary>
        [Column("LocalSiteIsGroundScaleFactorComputed")]
        public bool LocalSiteIsGroundScaleFactorComputed { get; set; } //bool

        /// <summary>
        /// HasLocalSiteParameters
        /// </summary>
        [Column("HasLocalSiteParameters")]
        public bool HasLocalSiteParameters { get; set; } //bool

        /// <summary>
        /// LocalSiteIsReadOnly
        /// </summary>
        [Column("LocalSiteIsReadOnly")]
        public bool LocalSiteIsReadOnly { get; set; } //bool

        /// <summary>
        /// Horizontal adjustment northing of transformation origin in ProjCSLengthUnits
        /// </summary>
        [Column("HorizAdjustmentOriginNorth")]
        public double HorizAdjustmentOriginNorth { get; set; } //float

        /// <summary>
        /// Horizontal adjustment easting of transformation origin in ProjCSLengthUnits
        /// </summary>
        [Column("HorizAdjustmentOriginEast")]
        public double HorizAdjustmentOriginEast { get; set; } //float

        /// <summary>
        /// Horizontal adjustment translation north in ProjCSLengthUnits
        /// </summary>
        [Column("HorizAdjustmentTranslationNorth")]
        public double HorizAdjustmentTranslationNorth { get; set; } //float

        /// <summary>
        /// Horizontal adjustment translation east in ProjCSLengthUnits
        /// </summary>
        [Column("HorizAdjustmentTranslationEast")]
        public double HorizAdjustmentTranslationEast { get; set; } //float

        /// <summary>
        /// Horizontal adjustment rotation angle in radians
        /// </summary>
        [Column("HorizAdjustmentRotation")]
        public double HorizAdjustmentRotation { get; set; } //float

        /// <summary>
        /// Horizontal adjustment scale factor
        /// </summary>
        [Column("HorizAdjustmentScale")]
        public double HorizAdjustmentScale { get; set; } //float

        /// <summary>
        /// HasHorizAdjustment
        /// </summary>
        [Column("HasHorizAdjustment")]
        public bool HasHorizAdjustment { get; set; } //bool

        /// <summary>
        /// HorizAdjustmentIsReadOnly
        /// </summary>
        [Column("HorizAdjustmentIsReadOnly")]
        public bool HorizAdjustmentIsReadOnly { get; set; } //bool

        /// <summary>
        /// Vertical adjustment north of origin
        /// </summary>
        [Column("VertAdjustmentOriginNorth")]
        public double VertAdjustmentOriginNorth { get; set; } //float

        /// <summary>
        /// Vertical adjustment east of origin
        /// </summary>
        [Column("VertAdjustmentOriginEast")]
        public double VertAdjustmentOriginEast { get; set; } //float

        /// <summary>
        /// ConstantAdjustment
        /// </summary>
        [Column("VertAdjustmentConstantAdjustment")]
        public double VertAdjustmentConstantAdjustment { get; set; } //float

        /// <summary>
        /// SlopeNorth
        /// </summary>
        [Column("VertAdjustmentSlopeNorth")]
        public double VertAdjustmentSlopeNorth { get; set; } //float

        /// <summary>
        /// SlopeEast
        /// </summary>
        [Column("VertAdjustmentSlopeEast")]
        public double VertAdjustmentSlopeEast { get; set; } //float

        /// <summary>
        /// HasVertAdjustment
        /// </summary>
        [Column("HasVertAdjustment")]
        public bool HasVertAdjustment { get; set; } //bool

        /// <summary>
        /// VertAdjustmentIsReadOnly
        /// </summary>
        [Column("VertAdjustmentIsReadOnly")]
        public bool VertAdjustmentIsReadOnly { get; set; } //bool

        /// <summary>
        /// Maximum latitude of valid region in radians
        /// </summary>
        [Column("ValidRegionMaxLat")]
        public double ValidRegionMaxLat { get; set; } //float

        /// <summary>
        /// Minimum latitude of valid region in radians
        /// </summary>
        [Column("ValidRegionMinLat")]
        public double ValidRegionMinLat { get; set; } //float

        /// <summary>
        /// Maximum longitude of valid region in radians
        /// </summary>
        [Column("ValidRegionMaxLng")]
        public double ValidRegionMaxLng { get; set; } //float

        /// <summary>
        /// Minimum longitude of valid region in radians
        /// </summary>
        [Column("ValidRegionMinLng")]
        public double ValidRegionMinLng { get; set; } //float

        /// <summary>
        /// HasValidRegion
        /// </summary>
        [Column("HasValidRegion")]
        public bool HasValidRegion { get; set; } //bool

        /// <summary>
        /// IsReadOnly
        /// </summary>
        [Column("IsReadOnly")]
        public bool IsReadOnly { get; set; } //bool
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value that is the identity element for addition.
    /// </summary>
    public class DefaultIDAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies 0 as the column default for ID and EPSG code columns, the same value
        /// SiteEntity's constructor uses for "none".
        /// </summary>
        public DefaultIDAttribute() : base(false, 0)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of NaN.
    /// </summary>
    public class DefaultDoubleAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies NaN as the column default for double columns. NaN never compares equal to
        /// anything, itself included, so an unset value has to be detected with double.IsNaN, not
        /// ==.
        /// </summary>
        public DefaultDoubleAttribute() : base(false, double.NaN)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value that is an empty string.
    /// </summary>
    public class DefaultStringAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies an empty string, not null, as the column default for string columns.
        /// </summary>
        public DefaultStringAttribute() : base(false, "")
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of False.
    /// </summary>
    public class DefaultBoolAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies false as the column default for flag columns.
        /// </summary>
        public DefaultBoolAttribute() : base(false, false)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of OriginType.None.
    /// </summary>
    public class DefaultOriginTypeAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies OriginType.None as the column default.
        /// </summary>
        public DefaultOriginTypeAttribute() : base(false, OriginType.None)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of AzimuthType.None.
    /// </summary>
    public class DefaultAzimuthTypeAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies AzimuthType.None as the column default.
        /// </summary>
        public DefaultAzimuthTypeAttribute() : base(false, AzimuthType.None)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of DenmarkZoneType.None.
    /// </summary>
    public class DefaultDenmarkZoneTypeAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies DenmarkZoneType.None as the column default.
        /// </summary>
        public DefaultDenmarkZoneTypeAttribute() : base(false, DenmarkZoneType.None)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of LengthUnitsType.Metres.
    /// </summary>
    public class DefaultLengthUnitsTypeAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies metres as the column default for length units, so a zone with no stated units
        /// is read in metres.
        /// </summary>
        public DefaultLengthUnitsTypeAttribute() : base(false, LengthUnitsType.Metres)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of GridOrientType.IncreasingNorthEast.
    /// </summary>
    public class DefaultGridOrientTypeAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies increasing north-east as the column default for grid orientation.
        /// </summary>
        public DefaultGridOrientTypeAttribute() : base(false, GridOrientType.IncreasingNorthEast)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of DatumType.NoDatum.
    /// </summary>
    public class DefaultDatumTypeAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies DatumType.NoDatum as the column default.
        /// </summary>
        public DefaultDatumTypeAttribute() : base(false, DatumType.NoDatum)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of DatumDirectionType.None.
    /// </summary>
    public class DefaultDatumDirectionTypeAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies DatumDirectionType.None as the column default.
        /// </summary>
        public DefaultDatumDirectionTypeAttribute() : base(false, DatumDirectionType.None)
        { }
    }

    /// <summary>
    /// An Attribute indicating that this column has a default value of ProjectionType.None.
    /// </summary>
    public class DefaultProjectionTypeAttribute : DefaultAttribute
    {
        /// <summary>
        /// Supplies ProjectionType.None as the column default.
        /// </summary>
        public DefaultProjectionTypeAttribute() : base(false, ProjectionType.None)
        { }
    }
}
