namespace Brimeto.Ems.IoImpl.Rtd
{
    /// <summary>
    /// The grid part of an RTD header; a value type, so a copy is changed apart from the header.
    /// </summary>
    public struct RTDResiduals
    {
        public byte horizontalShiftIndicator;
        public byte verticalShiftIndicator;
        public double gridAreaLatSpacing;
        public double gridAreaLonSpacing;
        public byte horzInterpolationMethod;
        public byte vertInterpolationMethod;
        public byte horzGridQualityIndicator;
        public byte vertGridQualityIndicator;
        public int modifiedJulianDate;
        public byte[] _res1;
    }
}
