/*
 * Adds a single boolean result, false unless set, to BaseResponse.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDClearMessageResponse : BaseResponse
    {
        public bool Result;
    }
}
