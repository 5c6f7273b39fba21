/*
 * Adds an elevation and an ellipsoidal height to a coordinate, and extends equality and hashing
 * with both values while reusing the base class's check on the runtime type.
 */
using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Base
{
    /// <summary>
    /// A coordinate with an elevation Z and the ellipsoidal height of the same point.
    /// </summary>
    public class CoordinateZ : Coordinate
    {
        public CoordinateZ(double x, double y, double z, CoordinateType type, double latitude, double longitude, double height)
            : base(x, y, type, latitude, longitude)
        {
            Z = z;
            Height = height;
        }

        public double Z { get; private set; }

        public double Height { get; private set; }

        public override bool Is3D
        {
            get { return true; }
        }

        public override bool Equals(object obj, SpatialEqualityOptions options)
        {
            CoordinateZ right = obj as CoordinateZ;
            // base.Equals has already required obj to have exactly this runtime type, so right is
            // not null once the && reaches Z, and a CoordinateZ never equals a plain Coordinate.
            return base.Equals(obj, options) && Z.Equals(right.Z) && Height.Equals(right.Height);
        }

        public override int GetHashCode(SpatialEqualityOptions options)
        {
            return base.GetHashCode(options) ^ Z.GetHashCode() * 397 ^ Height.GetHashCode();
        }
    }
}
