/*
 * Three document kinds numbered 0 to 2, where FISCAL_lNVOICE is the default.
 */
namespace Torvemex.VFDProcess.Core
{
  public  enum ZimraReceiptType
    {
      FISCAL_lNVOICE, 
      CREDIT_NOTE, 
      DEBIT_NOTE
    }
}
