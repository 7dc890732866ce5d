/*
 * One fiscal-day counter row: type, money type and currency as text, an integer tax id, and float
 * tax percent and a decimal value, which keeps every cent of a large total.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraResponseFiscalDayCounter
    {
        public string FiscalCounterType;
        public string FiscalCounterMoneyType;
        public string FiscalCounterCurrency;
        public int FiscalCounterTaxID;
        public float FiscalCounterTaxPercent;
        public decimal FiscalCounterValue;
    }
}
