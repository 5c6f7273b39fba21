namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// How the azimuth of an oblique projection is given.
    /// </summary>
    public enum AzimuthType
    {
        None
    }
}
