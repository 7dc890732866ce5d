/*
 * Returns a batch of VFDMessage records alongside the BaseResponse members.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDMessageRespose : BaseResponse
    {
        public VFDMessage[] Messages;
    }
}
