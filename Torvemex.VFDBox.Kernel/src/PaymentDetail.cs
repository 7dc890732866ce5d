/*
 * Plain record of one payment line: identifier, description, amount text, pay mode.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class PaymentDetail
    {
      public string Identifier;
      public string Description;
      public string Amount;
      public PayMode Mode;
    }
}
