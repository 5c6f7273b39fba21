namespace Brimeto.Ems.IoImpl.Rtd
{
    /// <summary>
    /// The record before the values of one grid row: four doubles, 32 bytes. A record of zeros
    /// ends a grid.
    /// </summary>
    public struct RTDGridRow
    {
        public double gridNumber;
        public double firstIndex;
        public double lastIndex;
        public double rowNumber;
    }
}
