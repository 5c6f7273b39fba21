namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// Where the origin of an oblique projection lies.
    /// </summary>
    public enum OriginType
    {
        None
    }
}
