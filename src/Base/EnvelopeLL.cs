/*
 * Holds a box as two corners, each with its longitude before its latitude. The constructor stores
 * the four values as given and does not check that each minimum lies below its maximum.
 */
namespace Brimeto.Ems.Base
{
    /// <summary>
    /// A latitude/longitude box, in degrees.
    /// </summary>
    public class EnvelopeLL
    {
        public EnvelopeLL(double minLongitude, double minLatitude, double maxLongitude, double maxLatitude)
        {
            MinLongitude = minLongitude;
            MinLatitude = minLatitude;
            MaxLongitude = maxLongitude;
            MaxLatitude = maxLatitude;
        }

        public double MinLongitude { get; private set; }

        public double MinLatitude { get; private set; }

        public double MaxLongitude { get; private set; }

        public double MaxLatitude { get; private set; }
    }
}
