namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// What X and Y of a coordinate hold; geographic: longitude and latitude.
    /// </summary>
    public enum CoordinateType : byte
    {
        Geographic = 0
    }
}
