namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// The side a curve turns to.
    /// </summary>
    public enum LineDirection : byte
    {
        Right
    }
}
