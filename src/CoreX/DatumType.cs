namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// How a datum is related to the global system.
    /// </summary>
    public enum DatumType
    {
        NoDatum
    }
}
