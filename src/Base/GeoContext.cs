/*
 * Offers one shared context through Current, created when the type initialises. Each context
 * builds its own GeodeticCalculator, which holds no state beyond a constant.
 */
namespace Brimeto.Ems.Base
{
    /// <summary>
    /// The geodetic context that geometries compute with.
    /// </summary>
    public class GeoContext
    {
        private static readonly GeoContext current = new GeoContext();

        public GeoContext()
        {
            GeodeticCalculator = new GeodeticCalculator();
        }

        public static GeoContext Current
        {
            get { return current; }
        }

        public GeodeticCalculator GeodeticCalculator { get; private set; }
    }
}
