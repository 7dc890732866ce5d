/*
 * Totals for one currency: its tax lines, its payment entries, and its counts of invoices, credit
 * notes and debit notes.
 */
using System.Collections.Generic;


using Torvemex.SignProcess.Core;

namespace Torvemex.VFDProcess.Core
{
    public class CurrencyWiseDetails
    {
        private string _CurrencyCode;
        /// <summary>
        /// Both lists start null, so code that adds entries must create them first; nothing here
        /// checks that the entries match CurrencyCode.
        /// </summary>
        private List<TaxData> _TaxDetails;
        private List<PaymentDetails> _PaymentDetails;
        /// <summary>
        /// The three counts are kept separately and start at 0, and no total is stored. For
        /// example, 3 invoices and 1 credit note must be added by the reader to give 4 documents.
        /// </summary>
        private int _InvoiceCount;
        private int _CreditNoteCount;
        private int _DebitNoteCount;

        public CurrencyWiseDetails() { }

        public string CurrencyCode 
        {
            get { return _CurrencyCode; }
            set { _CurrencyCode = value; }
        }

        public List<TaxData> TaxDetails 
        {
            get { return _TaxDetails; }
            set { _TaxDetails = value; }
        }

        public List<PaymentDetails> PaymentDetails 
        {
            get { return _PaymentDetails; }
            set { _PaymentDetails = value; }
        }

        public int InvoiceCount 
        {
            get { return _InvoiceCount; }
            set { _InvoiceCount = value; }
        }

        public int CreditNoteCount 
        {
            get { return _CreditNoteCount; }
            set { _CreditNoteCount = value; }
        }

        public int DebitNoteCount 
        {
            get { return _DebitNoteCount; }
            set { _DebitNoteCount = value; }
        }
    }
}
