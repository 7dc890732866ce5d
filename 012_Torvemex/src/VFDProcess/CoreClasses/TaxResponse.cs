/*
 * Adds a Tax array to the members inherited from BaseResponse.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class TaxResponse : BaseResponse
    {
        public Tax[] Taxes;
    }
}
