/*
 * Records up to five further taxes, each as an applicability flag with its percentage in public
 * fields; unset flags are false and unset percentages are zero.
 */
namespace Torvemex.SignProcess.Core
{
    public class OtherTaxInfo
    {
        public bool IsAnyOtherTaxApplicable;
        public bool IsTax1Applicable;
        public bool IsTax2Applicable;
        public bool IsTax3Applicable;
        public bool IsTax4Applicable;
        public bool IsTax5Applicable;
        public decimal Tax1Percentage;
        public decimal Tax2Percentage;
        public decimal Tax3Percentage;
        public decimal Tax4Percentage;
        public decimal Tax5Percentage;

    }
}
