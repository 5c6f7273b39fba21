namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// How the coordinate system of a job is given.
    /// </summary>
    public enum CoordinateSystemType
    {
        None = 0
    }
}
