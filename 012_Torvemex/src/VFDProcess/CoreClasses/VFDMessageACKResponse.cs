/*
 * Adds a boolean result, false unless set, to BaseResponse.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDMessageACKResponse : BaseResponse
    {
        public bool Result;
    }
}
