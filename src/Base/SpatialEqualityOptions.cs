namespace Brimeto.Ems.Base
{
    /// <summary>
    /// How geometries are compared; the default compares every value exactly.
    /// </summary>
    public class SpatialEqualityOptions
    {
        public static readonly SpatialEqualityOptions Default = new SpatialEqualityOptions();
    }
}
