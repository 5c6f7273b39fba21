namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// Units of grid coordinates and heights.
    /// </summary>
    public enum LengthUnitsType
    {
        Metres
    }
}
