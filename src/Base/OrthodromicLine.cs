namespace Brimeto.Ems.Base
{
    /// <summary>
    /// A great circle line; Coordinate2 is the point where it ends.
    /// </summary>
    public class OrthodromicLine
    {
        public OrthodromicLine(Coordinate coordinate2)
        {
            Coordinate2 = coordinate2;
        }

        public Coordinate Coordinate2 { get; private set; }
    }
}
