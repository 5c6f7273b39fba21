/*
 * Describes a coordinate system database as XML for System.Xml.Serialization, with TglXmlDB as the
 * root holding arrays of ellipsoids, datums, geoids, zone groups with their zones, shift grids and
 * projection grids. Elements are written unqualified, with no namespace. EPSG codes and system IDs
 * use the xs:integer data type, which XmlSerializer holds as strings, so callers parse them.
 * Optional numeric and enum fields have an XmlIgnore bool named after them plus Specified; the
 * serializer writes the element only when that flag is true and sets it when the element is read,
 * telling absence apart from zero.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using Brimeto.Ems.CoreX;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.Io.CsdXML
{
    #region TglDatum

    /// <summary>
    /// One datum: its name and type, local and global EPSG codes, default flag and ellipsoid name,
    /// three translations, three rotations, a scale in ppm, and grid file names. Example: reading a
    /// Datum with TranslationX 12.5 and no TranslationY gives TranslationX 12.5 with
    /// TranslationXSpecified true, and TranslationY 0 with TranslationYSpecified false. Before
    /// writing, set the Specified flag of each value to be emitted, or it is dropped. Type and
    /// Default have no flag and are always written, and enum text that matches no member makes
    /// deserialization fail.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [Code(Developers.Peter)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "Datum")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    // ReSharper disable once InconsistentNaming
    public class TglDatum
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        // ReSharper disable once InconsistentNaming
        public DatumType Type;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string SystemID;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string LocalGeogCSEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string LocalGeocCSEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string LocalDatumEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string DatumTransfoEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string GlobalGeogCSEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string GlobalGeocCSEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string GlobalDatumEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BooleanType Default;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Ellipsoid;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DatumDirectionType Direction;

        /// <remarks/>
        [XmlIgnore]
        public bool DirectionSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationX;

        /// <remarks/>
        [XmlIgnore]
        public bool TranslationXSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationY;

        /// <remarks/>
        [XmlIgnore]
        public bool TranslationYSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationZ;

        /// <remarks/>
        [XmlIgnore]
        public bool TranslationZSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationX;

        /// <remarks/>
        [XmlIgnore]
        public bool RotationXSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationY;

        /// <remarks/>
        [XmlIgnore]
        public bool RotationYSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationZ;

        /// <remarks/>
        [XmlIgnore]
        public bool RotationZSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Scaleppm;

        /// <remarks/>
        [XmlIgnore]
        public bool ScaleppmSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FileName;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LatitudeShiftGridFileName;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LongitudeShiftGridFileName;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HeightShiftGridFileName;
    }

    #endregion

    #region TglEllipsoid

    /// <summary>
    /// An ellipsoid identified by name, system ID and EPSG code, with its two semi-axes. The axes
    /// have no Specified flags, so both are always written, and an Ellipsoid element missing one
    /// reads back as 0 rather than as absent. String members left null are left out of the output.
    /// Items sit inside the root's Ellipsoids wrapper as Ellipsoid elements.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [Code(Developers.Peter)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "Ellipsoid")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    // ReSharper disable once InconsistentNaming
    public class TglEllipsoid
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string SystemID;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string EllipsoidEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SemiMajorAxis;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SemiMinorAxis;
    }

    #endregion

    #region TglGeoid

    /// <summary>
    /// A geoid: its name, its system ID, and its vertical coordinate system and vertical datum EPSG
    /// codes, all held as xs:integer strings. The grid file name is kept as plain text, and nothing
    /// here opens or checks that file.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [Code(Developers.Peter)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "Geoid")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TglGeoid
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string SystemID;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        // ReSharper disable once InconsistentNaming
        public string VertCSEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        // ReSharper disable once InconsistentNaming
        public string VertDatumEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GridFileName;
    }

    #endregion

    #region TglProjectionGrid

    /// <summary>
    /// Pairs a name with a projection grid file name. Both are strings, and either is left out of
    /// the output when null. Items are stored in TglXmlDB.ProjectionGrids as ProjectionGrid
    /// elements.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [Code(Developers.Peter)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "ProjectionGrid")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TglProjectionGrid
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectionGridFile;
    }

    #endregion 

    #region TglShiftGrid

    /// <summary>
    /// Pairs a name with a shift grid file name. On the root these sit in the ZoneGrids field, so
    /// the wrapper element is named ZoneGrids while each item is a ShiftGrid element.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [Code(Developers.Peter)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "ShiftGrid")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TglShiftGrid
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ShiftGridFileName;
    }

    #endregion 
    
    #region TglXmlDB

    /// <summary>
    /// Root of the document. Each array field becomes a wrapper element named after the field, with
    /// one child per item named by XmlArrayItem; for example, Datums contains Datum elements.
    /// IsNullable = false means null entries are not written as nil elements. A null array leaves
    /// its wrapper out, and reading a file without that wrapper leaves the array null, so callers
    /// check before iterating. version, databaseVersion and lastSystemID are attributes on the root
    /// element; version is a double and is always written, while the other two are xs:integer
    /// strings.
    /// </summary>
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [Code(Developers.Peter)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "BrimetoCoordinateSystemDatabase")]
    [XmlRootAttribute("BrimetoCoordinateSystemDatabase", Namespace = "", IsNullable = false)]
    public class TglXmlDB
    {
        /// <remarks/>
        [XmlArrayItemAttribute("Ellipsoid", IsNullable = false)]
        public TglEllipsoid[] Ellipsoids;

        /// <remarks/>
        [XmlArrayItemAttribute("Datum", IsNullable = false)]
        public TglDatum[] Datums;

        /// <remarks/>
        [XmlArrayItemAttribute("Geoid", IsNullable = false)]
        public TglGeoid[] Geoids;

        /// <remarks/>
        [XmlArrayItemAttribute("ZoneGroup", IsNullable = false)]
        public TglZoneGroup[] ZoneGroups;

        /// <remarks/>
        [XmlArrayItemAttribute("ShiftGrid", IsNullable = false)]
        public TglShiftGrid[] ZoneGrids;

        /// <remarks/>
        [XmlArrayItemAttribute("ProjectionGrid", IsNullable = false)]
        public TglProjectionGrid[] ProjectionGrids;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double version;

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        // ReSharper disable once InconsistentNaming
        public string databaseVersion;

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        // ReSharper disable once InconsistentNaming
        public string lastSystemID;
    }

    #endregion

    #region TglZone

    /// <summary>
    /// A single projection zone, with its projection type, system and EPSG codes, units, grid
    /// orientation, extents and origin, a DatumRef element, and Geoid and ShiftGridFile strings.
    /// Latitudes, longitudes, parallels and the azimuth are strings, so they round-trip exactly as
    /// text and any angle format is left to the caller. Fields meant for one projection kind are
    /// still present on every zone, and they are omitted only when null or flagged unspecified.
    /// Enum fields without a Specified partner are always written, with their default member when
    /// unset.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "Zone")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TglZone
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ProjectionType Type;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string SystemID;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        // ReSharper disable once InconsistentNaming
        public string ProjCSEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        // ReSharper disable once InconsistentNaming
        public string CompdCSEPSG;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BooleanType SouthAzimuth;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GridOrientType GridOrientation;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LengthUnitsType HorizontalUnits;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LengthUnitsType VerticalUnits;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MinimumLatitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MaximumLatitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MinimumLongitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MaximumLongitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DatumReference DatumRef;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Geoid;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ShiftGridFile;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        // ReSharper disable once InconsistentNaming
        public string OriginLatitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        // ReSharper disable once InconsistentNaming
        public string OriginLongitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double FalseNorthing;

        /// <remarks/>
        [XmlIgnore]
        public bool FalseNorthingSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double FalseEasting;

        /// <remarks/>
        [XmlIgnore]
        public bool FalseEastingSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ScaleFactor;

        /// <remarks/>
        [XmlIgnore]
        public bool ScaleFactorSpecified;

        // Lambert Conical - Only
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NorthParallel;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SouthParallel;

        // ECS Only
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BooleanType Rectified;

        /// <remarks/>
        [XmlIgnore]
        public bool RectifiedSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OriginType OriginType;

        /// <remarks/>
        [XmlIgnore]
        public bool OriginTypeSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AzimuthType AzimuthType;

        /// <remarks/>
        [XmlIgnore]
        public bool AzimuthTypeSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Azimuth;

        // Denmark Only
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DenmarkZoneType DenmarkZone;

        /// <remarks/>
        [XmlIgnore]
        public bool DenmarkZoneSpecified;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectionGridFile;

        // UKNG Only
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UKNGNorthShiftGridFile;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UKNGEastShiftGridFile;

        // Zoneii Only
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        // ReSharper disable once InconsistentNaming
        public string PointOneLatitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        // ReSharper disable once InconsistentNaming
        public string PointOneLongitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        // ReSharper disable once InconsistentNaming
        public string PointTwoLatitude;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        // ReSharper disable once InconsistentNaming
        public string PointTwoLongitude;
    }

    #endregion

    #region TglZoneGroup

    /// <summary>
    /// Groups zones under a name and system ID. Zones becomes a Zones wrapper with one Zone child
    /// per entry, and the group itself sits in the root's ZoneGroups array, giving the path
    /// ZoneGroups/ZoneGroup/Zones/Zone.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [Code(Developers.Peter)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "ZoneGroup")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TglZoneGroup
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string SystemID;

        /// <remarks/>
        [XmlArrayItemAttribute("Zone", IsNullable = false)]
        public TglZone[] Zones;
    }

    #endregion
}
