/*
 * Holds tax-rate data in two shapes: Tax with Pascal-case members for the application, and
 * TaxRateClass with lower-case fields wrapped in a taxrate array.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class Tax
    {
        public long TaxId;
        public string TaxCode;
        public string TaxName;
        public decimal TaxRate;
        public bool IsTaxEditable;
    }

    public class TaxRateClass
    {
        public string code;
        public long id;
        public string name;
        public decimal rate;
    }

    public class TaxRateResponseData
    {
        public TaxRateClass[] taxrate;
    }
}
