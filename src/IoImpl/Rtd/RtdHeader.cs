namespace Brimeto.Ems.IoImpl.Rtd
{
    /// <summary>
    /// The header of an RTD file in memory. Fields, so that RtdUtils can update them by reference;
    /// the byte arrays have the fixed sizes set in RtdFile.Init.
    /// </summary>
    public class RtdHeader
    {
        public byte[] identifier;
        public byte version;
        public byte[] _res0;
        public byte[] sourceEllipsoid;
        public byte[] targetEllipsoid;
        public int messageNumber;
        public byte systemID;
        public byte invTransformMsgs;
        public byte plateNumber;
        public byte compIndicator;
        public byte heightIndicator;
        public double validAreaLatOrigin;
        public double validAreaLonOrigin;
        public double validAreaLatExtents;
        public double validAreaLonExtents;
        public double dX;
        public double dY;
        public double dZ;
        public double rX;
        public double rY;
        public double rZ;
        public double SF;
        public double moloBadekasX;
        public double moloBadekasY;
        public double moloBadekasZ;
        public double sourceSemiMajorAxis;
        public double sourceSemiMinorAxis;
        public double targetSemiMajorAxis;
        public double targetSemiMinorAxis;
        public byte horz7PQualityIndicator;
        public byte vert7PQualityIndicator;
        public RTDResiduals residuals;
    }
}
