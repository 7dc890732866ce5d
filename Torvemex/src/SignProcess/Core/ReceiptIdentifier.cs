/*
 * Document kinds numbered 0 to 4 by position, where NONE is 0 and so the default.
 */
namespace Torvemex.SignProcess.Core
{
  public enum ReceiptIdentifier
    {
        NONE,
        INVOICE,
        RECEIPT,
        CREDIT_NOTE,
        DEBIT_NOTE,
        FiscalInvoice = INVOICE,
        FiscalCreditNote = CREDIT_NOTE,
        FiscalDebitNote = DEBIT_NOTE,
        // names the kernel (Torvemex.VFDBox.Kernel) uses
        TaxInvoice = INVOICE,
        CashSales = RECEIPT,
        Credit = CREDIT_NOTE,
        // the service (VFDService)
        CreditNote = CREDIT_NOTE
    }
}
