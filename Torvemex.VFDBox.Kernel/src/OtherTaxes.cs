/*
 * Holds on/off flags and percentage rates for up to five extra taxes, plus one flag for whether
 * any applies; there is no logic.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class OtherTaxes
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
