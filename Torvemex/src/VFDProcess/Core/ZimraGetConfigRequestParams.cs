/*
 * Adds no members; it reuses the shared ZIMRA request fields as they stand.
 */
namespace Torvemex.VFDProcess.Core
{
    public class ZimraGetConfigRequestParams : ZimraRequestParameter
    {
        public ZimraGetConfigRequestParams()
        {
        }
    }
}
