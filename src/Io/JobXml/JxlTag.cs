/*
 * Collects the element names used in a job XML file as string fields, grouped in order: the root,
 * field book, reductions and environment, point records and their children, other record kinds,
 * units, and adjustment and coordinate system records. The fields are static readonly rather than
 * const, so they cannot serve as switch case labels or attribute arguments. Their values are also
 * read at run time rather than copied into the code that uses them.
 */
using System;

namespace Brimeto.Ems.Io.JobXml
{
    // tag
    public class JXLTag
    {
        // <JOBFile>
        public static readonly String kJXLTagJOBFile = "JOBFile";

        // field book
        public static readonly String kJXLTagFieldBook = "FieldBook";

        public static readonly String kJXLTagReductions = "Reductions";

        // <Environment/>
        public static readonly String kJXLTagEnvironment = "Environment";

        // <TimeZone\>
        public static readonly String kJXLTagTimeZone = "TimeZone";

        // as the point node
        public static readonly String kJXLTagPointRecord = "PointRecord";

        /// <summary>
        /// Point and PointRecord are distinct names, so code handling both must test for each.
        /// </summary>
        public static readonly String kJXLTagPoint = "Point";

        /// <summary>
        /// Further record element names, each a separate element name from PointRecord.
        /// </summary>
        public static readonly String kJXLTagGPSEquipmentRecord = "GPSEquipmentRecord";
        public static readonly String kJXLTagAntennaRecord = "AntennaRecord";
        public static readonly String kJXLTagReferenceRecord = "ReferenceRecord";
        public static readonly String kJXLTagInstrumentRecord = "InstrumentRecord";
        public static readonly String kJXLTagAtmosphereRecord = "AtmosphereRecord";
        public static readonly String kJXLTagStationRecord = "StationRecord";
        public static readonly String kJXLTagBackBearingRecord = "BackBearingRecord";
        public static readonly String kJXLTagTargetRecord = "TargetRecord";
        // <Name Charset="UTF8"/>
        public static readonly String kJXLTagName = "Name";

        // <Code Type="string"/>
        public static readonly String kJXLTagCode = "Code";

        public static readonly String kJXLTagMethod = "Method";

        public static readonly String kJXLTagSurveyMethod = "SurveyMethod";

        public static readonly String kJXLTagClassification = "Classification";

        /// <summary>
        /// These names are spelled exactly as the elements are, including the trailing digit in
        /// QualityControl1.
        /// </summary>
        public static readonly String kJXLTagECEFDeltas = "ECEFDeltas";

        public static readonly String kJXLTagQualityControl1 = "QualityControl1";

        // < WGS84 Units = "Degree" Precision = ....>
        public static readonly String kJXLTagWGS84 = "WGS84";

        public static readonly String kJXLTagGrid = "Grid";

        public static readonly String kJXLTagPrecision = "Precision";

        // <Latitude>
        public static readonly String kJXLTagLatitude = "Latitude";

        // <Longitude>
        public static readonly String kJXLTagLongitude = "Longitude";

        // <Height>
        public static readonly String kJXLTagHeight = "Height";

        // <North >
        public static readonly String kJXLTagNorth = "North";

        // <East>
        public static readonly String kJXLTagEast = "East";

        // <Elevation>
        public static readonly String kJXLTagElevation = "Elevation";

        // <ID ScanCode = \"0\"  PointClass = \"0\"/>
        public static readonly String kJXLTagID = "ID";

        // <TimeStamp Year="2009" Month="06" Day="03" Hour="21" Minute="34" Second="59"/>
        public static readonly String kJXLTagTimeStamp = "TimeStamp";

        // <Deleted>
        public static readonly String kJXLTagDeleted = "Deleted";

        // end of PointRecord

        // "Units"
        public static readonly string kJXLTagUnitsRecord = "UnitsRecord";

        /// <summary>
        /// These are listed after UnitsRecord, one name for each kind of unit or display format;
        /// the lowercase string keyword here is the same type as String above.
        /// </summary>
        public static readonly string kJXLTagDistanceUnits = "DistanceUnits";

        public static readonly string kJXLTagHeightUnits = "HeightUnits";

        public static readonly string kJXLTagAngleUnits = "AngleUnits";

        public static readonly string kJXLTagAzimuthFormat = "AzimuthFormat";

        public static readonly string kJXLTagLatitudeLongitudeUnits = "LatitudeLongitudeUnits";

        public static readonly string kJXLTagCoordinateOrder = "CoordinateOrder";

        public static readonly string kJXLTagTemperatureUnits = "TemperatureUnits";

        public static readonly string kJXLTagPressureUnits = "PressureUnits";

        public static readonly string kJXLTagGradeUnits = "GradeUnits";

        public static readonly string kJXLTagAreaUnits = "AreaUnits";

        public static readonly string kJXLTagStationingFormat = "StationingFormat";

        // adjustments

        public static readonly string kJXLTagEllipsoidRecord = "EllipsoidRecord";

        /// <summary>
        /// Names for the records that describe the ellipsoid, projection, datum, horizontal and
        /// vertical adjustments, and the coordinate system as a whole.
        /// </summary>
        public static readonly string kJXLTagProjectionRecord = "ProjectionRecord";
        
        public static readonly string kJXLTagDatumRecord = "DatumRecord";

        public static readonly string kJXLTagHorizontalAdjustmentRecord = "HorizontalAdjustmentRecord";

        public static readonly string kJXLTagVerticalAdjustmentRecord = "VerticalAdjustmentRecord";

        public static readonly string kJXLTagCoordinateSystemRecord = "CoordinateSystemRecord";
    }
}
