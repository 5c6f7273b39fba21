using System.Collections.Generic;

namespace Brimeto.Ems.Base
{
    /// <summary>
    /// A polyline through its coordinates, in order.
    /// </summary>
    public class LineString
    {
        public LineString(List<Coordinate> coordinates)
        {
            Coordinates = coordinates;
        }

        public List<Coordinate> Coordinates { get; private set; }
    }
}
