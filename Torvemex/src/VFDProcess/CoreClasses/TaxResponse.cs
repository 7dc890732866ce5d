/*
 * Adds a Tax array to the members inherited from BaseResponse.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class TaxResponse : BaseResponse
    {
        public Tax[] Taxes;
    }
}
