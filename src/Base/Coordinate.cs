using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Base
{
    /// <summary>
    /// A planar coordinate with the latitude and longitude of the same point, in degrees; NaN where
    /// they are not known.
    /// </summary>
    public class Coordinate
    {
        public Coordinate(double x, double y, CoordinateType type, double latitude, double longitude)
        {
            X = x;
            Y = y;
            Type = type;
            Latitude = latitude;
            Longitude = longitude;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public CoordinateType Type { get; private set; }

        public double Latitude { get; private set; }

        public double Longitude { get; private set; }

        public virtual bool Is3D
        {
            get { return false; }
        }

        public virtual bool IsMeasured
        {
            get { return false; }
        }

        /// <summary>
        /// Equal when of the same class with every value equal (NaN equals NaN).
        /// </summary>
        public virtual bool Equals(object obj, SpatialEqualityOptions options)
        {
            Coordinate right = obj as Coordinate;
            return right != null && right.GetType() == GetType() && X.Equals(right.X) && Y.Equals(right.Y) &&
                Type == right.Type && Latitude.Equals(right.Latitude) && Longitude.Equals(right.Longitude);
        }

        public virtual int GetHashCode(SpatialEqualityOptions options)
        {
            return X.GetHashCode() * 397 ^ Y.GetHashCode() ^ Latitude.GetHashCode() * 397 ^ Longitude.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj, SpatialEqualityOptions.Default);
        }

        public override int GetHashCode()
        {
            return GetHashCode(SpatialEqualityOptions.Default);
        }
    }
}
