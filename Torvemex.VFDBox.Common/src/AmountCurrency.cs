/*
 * Amount and currency split out of a text such as "USh189" (Global.GetAmountCurrency).
 */
namespace Torvemex.VFDBox.Common
{
    public class AmountCurrency
    {
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public bool IsAmountStringFound { get; set; }
    }
}
