namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// Kind of geometry, stored in 8 bits.
    /// </summary>
    public enum GeometryType : byte
    {
        Arc = 1,
        Transition = 2
    }
}
