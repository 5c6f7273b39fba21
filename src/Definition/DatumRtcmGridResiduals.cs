namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// A 4×4 block of grid residuals around GridAreaLatOrigin/GridAreaLongOrigin. Each offset
    /// array holds 16 values, northern row first, west to east within a row.
    /// </summary>
    public class DatumRtcmGridResiduals
    {
        public int SystemIDNumber { get; set; }
        public int HorizontalShiftIndicator { get; set; }
        public int VerticalShiftIndicator { get; set; }
        public double GridAreaLatOrigin { get; set; }
        public double GridAreaLongOrigin { get; set; }
        public double GridAreaLatSpacing { get; set; }
        public double GridAreaLongSpacing { get; set; }
        public int HorizontalInterpolationMethod { get; set; }
        public int VerticalInterpolationMethod { get; set; }
        public int HorizontalGridQualityIndicator { get; set; }
        public int VerticalGridQualityIndicator { get; set; }
        public int ModifiedJulianDate { get; set; }
        public double[] LatOffsets { get; set; }
        public double[] LongOffsets { get; set; }
        public double[] HeightOffsets { get; set; }
    }
}
