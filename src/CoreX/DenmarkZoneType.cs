namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// The Danish system of a Denmark zone.
    /// </summary>
    public enum DenmarkZoneType
    {
        None
    }
}
