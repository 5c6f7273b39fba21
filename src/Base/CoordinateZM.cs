/*
 * Adds a measure to a 3D coordinate, reports IsMeasured as true and includes the measure in
 * equality and hashing.
 */
using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Base
{
    /// <summary>
    /// A 3D coordinate with a measure M.
    /// </summary>
    public class CoordinateZM : CoordinateZ
    {
        public CoordinateZM(double x, double y, double z, double measure, CoordinateType type, double latitude, double longitude, double height)
            : base(x, y, z, type, latitude, longitude, height)
        {
            Measure = measure;
        }

        public double Measure { get; private set; }

        public override bool IsMeasured
        {
            get { return true; }
        }

        public override bool Equals(object obj, SpatialEqualityOptions options)
        {
            // The cast cannot fail here, because base.Equals returns true only when obj has the
            // same runtime type as this.
            return base.Equals(obj, options) && Measure.Equals(((CoordinateZM)obj).Measure);
        }

        public override int GetHashCode(SpatialEqualityOptions options)
        {
            // Multiplication binds before ^, so this is the base hash xor the hash of Measure
            // times 397.
            return base.GetHashCode(options) ^ Measure.GetHashCode() * 397;
        }
    }
}
