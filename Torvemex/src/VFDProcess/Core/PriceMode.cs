/*
 * Values of the IsPriceTaxincluding setting, kept as text: "1" when item prices include taxes.
 */
namespace Torvemex.VFDProcess.Core
{
    public static class PriceMode
    {
        public const string PRICE_INCLUDE_TAXES = "1";
    }
}
