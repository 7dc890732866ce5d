/*
 * Adds a boolean result, false unless set, to BaseResponse.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDMessageACKResponse : BaseResponse
    {
        public bool Result;
    }
}
