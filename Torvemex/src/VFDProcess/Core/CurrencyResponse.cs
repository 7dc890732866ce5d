/*
 * Currency holds a denomination and a rate as lower-case public fields, while CurrencyData holds a
 * currency code and an exchange rate as properties. CurrencyResponse returns CurrencyData entries
 * with status fields, and CurrencyResponseData wraps raw Currency entries. No conversion between
 * the two shapes appears here.
 */
namespace Torvemex.VFDProcess.Core
{
    public class Currency
    {
        public string denomination;
        public decimal rate;
    }

    public class CurrencyData
    {
        string strCurrencyCode;

        decimal dExcRate;

        public CurrencyData()
        {

        }
        public string CurrencyCode
        {
            get { return strCurrencyCode; }
            set { strCurrencyCode = value; }
        }
        public decimal ExcRate
        {
            get { return dExcRate; }
            set { dExcRate = value; }
        }
    }

    public class CurrencyResponse : BaseResponse
    {
        public CurrencyData[] Currencies;
    }
    public class CurrencyResponseData
    {
        public Currency[] currency;
    }
}
