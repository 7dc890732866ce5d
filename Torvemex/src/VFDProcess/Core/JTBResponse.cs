/*
 * A response carrying a JTBTIN string alongside the inherited status fields.
 */
namespace Torvemex.VFDProcess.Core
{
    public class JTBResponse : BaseResponse
    {
        public string JTBTIN;
    }
}
