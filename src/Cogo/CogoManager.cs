using Brimeto.Ems.Cross;
using Brimeto.Ems.Cross.Mathematic;

namespace Brimeto.Ems.Cogo
{
    [Code(Developers.Ryan)]
    public static class CogoManager
    {
        /// <summary>
        /// Turns an angle counterclockwise from east into an azimuth clockwise from north, and
        /// back, in degrees: 0 gives 90 and 90 gives 0.
        /// </summary>
        public static double TransformCartesianAngleAndGeographicAngle(double angle)
        {
            return MathTool.ModPositive(90 - angle, 360);
        }
    }
}
