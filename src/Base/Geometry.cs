using Brimeto.Ems.Base.Interfaces;
using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Base
{
    /// <summary>
    /// Base of the geometries. Equals(object) and GetHashCode() use the default equality options.
    /// </summary>
    public abstract class Geometry : IGeometry
    {
        public abstract GeometryType Type { get; }

        public abstract bool IsEmpty { get; }

        public abstract bool Is3D { get; }

        public abstract bool IsMeasured { get; }

        public abstract EnvelopeLL GetBoundingBox();

        public abstract bool Equals(object obj, SpatialEqualityOptions options);

        public abstract int GetHashCode(SpatialEqualityOptions options);

        public override bool Equals(object obj)
        {
            return Equals(obj, SpatialEqualityOptions.Default);
        }

        public override int GetHashCode()
        {
            return GetHashCode(SpatialEqualityOptions.Default);
        }

        /// <summary>
        /// Two null coordinates are equal; a null and a non-null one are not.
        /// </summary>
        protected static bool Equals(Coordinate left, Coordinate right, SpatialEqualityOptions options)
        {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            return left.Equals(right, options);
        }
    }
}
