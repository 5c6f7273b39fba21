namespace Brimeto.Ems.Definition
{
    /// <summary>
    /// Result of a data operation; only Ok is a success.
    /// </summary>
    public enum ReturnCode
    {
        Ok = 0,
        Error_Internal_OperationFailed = 1
    }
}
