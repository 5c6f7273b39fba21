namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// Kind of dataset, stored in 8 bits.
    /// </summary>
    public enum DataSetType : byte
    {
        Vector = 0
    }
}
