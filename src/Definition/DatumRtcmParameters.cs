/*
 * Settable properties with no checks. The integer codes that RtdHeader keeps as single bytes are
 * held here as ints.
 */
namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// RTCM transformation parameters of a datum: the source and target systems, the valid area
    /// (centre and extents in degrees), the seven-parameter shift and the ellipsoid axes.
    /// </summary>
    public class DatumRtcmParameters
    {
        public string SourceName { get; set; }
        public string TargetName { get; set; }
        /// <summary>
        /// Message number, system id, plate, computation and height indicators match the header
        /// fields of the same names.
        /// </summary>
        public int MessageNumber { get; set; }
        public int SystemIDNumber { get; set; }
        public int InvolvedTransformationMessages { get; set; }
        public int PlateNumber { get; set; }
        public int ComputationIndicator { get; set; }
        public int HeightIndicator { get; set; }
        /// <summary>
        /// Each latitude value comes before its longitude partner, in the same order as the header.
        /// </summary>
        public double ValidAreaLatOrigin { get; set; }
        public double ValidAreaLongOrigin { get; set; }
        public double ValidAreaLatExtents { get; set; }
        public double ValidAreaLongExtents { get; set; }
        public double DX { get; set; }
        public double DY { get; set; }
        public double DZ { get; set; }
        public double RX { get; set; }
        public double RY { get; set; }
        public double RZ { get; set; }
        public double SF { get; set; }
        /// <summary>
        /// The X, Y and Z of the point that the Molodensky–Badekas form rotates about.
        /// </summary>
        public double MoloBadekasX { get; set; }
        public double MoloBadekasY { get; set; }
        public double MoloBadekasZ { get; set; }
        /// <summary>
        /// Each ellipsoid is given by its semi-major and semi-minor axes, and its flattening
        /// follows as (a − b) / a.
        /// </summary>
        public double SourceSemiMajorAxis { get; set; }
        public double SourceSemiMinorAxis { get; set; }
        public double TargetSemiMajorAxis { get; set; }
        public double TargetSemiMinorAxis { get; set; }
        /// <summary>
        /// Quality indicators for the horizontal and vertical parts of the seven-parameter set.
        /// </summary>
        public int Horz7PQualityIndicator { get; set; }
        public int Vert7PQualityIndicator { get; set; }
    }
}
