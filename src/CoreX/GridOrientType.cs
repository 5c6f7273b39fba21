namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// The directions in which grid coordinates increase.
    /// </summary>
    public enum GridOrientType
    {
        IncreasingNorthEast
    }
}
