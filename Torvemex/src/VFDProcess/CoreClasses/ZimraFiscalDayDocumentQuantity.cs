/*
 * One row of receipt type, currency, a 32-bit count and a float total amount.
 */
using System;

namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraFiscalDayDocumentQuantity
    {
        public string ReceiptType;
        public string ReceiptCurrency;
        public Int32 ReceiptQuantity;
        public float ReceiptTotalAmount;
    }
}
