using Brimeto.Ems.Units;

namespace Brimeto.Ems.Base.Interfaces
{
    /// <summary>
    /// A geometry that can enclose an area.
    /// </summary>
    public interface ISurface : IGeometry
    {
        SquareMeter Area { get; }
    }
}
