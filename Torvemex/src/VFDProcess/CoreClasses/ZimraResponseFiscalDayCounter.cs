/*
 * One fiscal-day counter row: type, money type and currency as text, an integer tax id, and float
 * tax percent and value.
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
        public float FiscalCounterValue;
    }
}
