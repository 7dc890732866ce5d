/*
 * A fiscal day counter like DayCounter, but with a currency code and a tax name.
 */
namespace Torvemex.VFDProcess.Core
{
    public class FiscalDayCounter
    {
        public int counterType;
        public string currencyCode;
        public int taxId;
        public float taxPercent;
        public int moneyType;
        public float value;
        public string taxName;

        public FiscalDayCounter()
        { }

        public FiscalDayCounter(int CounterType, string CurrencyCode, int TaxId, float TaxPercent, int MoneyType, float value)
        {
            counterType = CounterType;
            currencyCode = CurrencyCode;
            taxId = TaxId;
            taxPercent = TaxPercent;
            moneyType = MoneyType;
            // The this prefix is needed because the parameter named value hides the field; taxName
            // is not set here and stays null.
            this.value = value;
        }
    }
}
