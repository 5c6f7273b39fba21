/*
 * Success test for ReturnCode values.
 */
namespace Brimeto.Ems.Definition
{
    public static class ReturnCodeExtensions
    {
        public static bool IsSuccess(this ReturnCode code)
        {
            // Any code other than Ok counts as failure, including casts of values that are not
            // members.
            return code == ReturnCode.Ok;
        }
    }
}
