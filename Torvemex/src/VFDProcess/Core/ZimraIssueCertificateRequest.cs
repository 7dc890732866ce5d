/*
 * Adds no members; it carries only the shared ZIMRA request fields.
 */
namespace Torvemex.VFDProcess.Core
{
    public class ZimraIssueCertificateRequest : ZimraRequestParameter
    {
        public ZimraIssueCertificateRequest()
        {
        }
    }
}
