/*
 * Counter kinds 0 to 6: by-tax pairs for each document kind, then the balance by money type.
 */
namespace Torvemex.VFDProcess.Core
{
    public enum ZimraFiscalCounterType
    {
        SaleByTax,
        SaleTaxByTax,
        CreditNoteByTax,
        CreditNoteTaxByTax,
        DebitNoteByTax,
        DebitNoteTaxByTax,
        BalanceByMoneyType
    }
}
