namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// Which way a datum's seven parameters are applied.
    /// </summary>
    public enum DatumDirectionType
    {
        None
    }
}
