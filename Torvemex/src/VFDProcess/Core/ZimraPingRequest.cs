/*
 * Adds no members and reuses the shared ZIMRA request fields unchanged.
 */
namespace Torvemex.VFDProcess.Core
{
    public class ZimraPingRequest : ZimraRequestParameter
    {
        public ZimraPingRequest()
        {
        }
    }
}
