namespace Brimeto.Ems.CoreX
{
    /// <summary>
    /// A yes/no value as written in the coordinate system database XML.
    /// </summary>
    public enum BooleanType
    {
        False,
        True
    }
}
