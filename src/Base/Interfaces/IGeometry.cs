using Brimeto.Ems.Definition;

namespace Brimeto.Ems.Base.Interfaces
{
    public interface IGeometry
    {
        GeometryType Type { get; }

        /// <summary>
        /// The latitude/longitude box around the geometry, or null when it is empty.
        /// </summary>
        EnvelopeLL GetBoundingBox();
    }
}
