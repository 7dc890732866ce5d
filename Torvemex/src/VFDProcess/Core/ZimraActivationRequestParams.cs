/*
 * Adds one ActivationKey string, null until set, to the shared ZimraRequestParameter fields.
 */
namespace Torvemex.VFDProcess.Core
{
    public class ZimraActivationRequestParams : ZimraRequestParameter
    {
        public ZimraActivationRequestParams()
        {
        }

        public string ActivationKey { get; set; }
    }
}
