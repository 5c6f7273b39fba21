namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// The projection of a zone.
    /// </summary>
    public enum ProjectionType
    {
        None
    }
}
