/*
 * Returns a batch of VFDMessage records alongside the BaseResponse members.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDMessageRespose : BaseResponse
    {
        public VFDMessage[] Messages;
    }
}
