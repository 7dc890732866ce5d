/*
 * Describes a closing report broken down by receipt type and currency. SaleDetails pairs a receipt
 * type with CurrencyWiseDetails entries, each holding document counts and TaxData lines.
 * ZimraZReportClass adds taxpayer, branch and device header text and carries that grouped list.
 * Beside it sits ZReportCurrenyWiseDetails, a flatter form with the invoice, credit note and debit
 * note tax lists side by side for one currency. All are plain containers: lists start null and
 * nothing here fills, counts or totals them.
 */
using System.Collections.Generic;

namespace Torvemex.VFDBox.Common.ZReports
{
    public class CurrencyWiseDetails
    {
        private string _currencyCode;
        public string CurrencyCode
        {
            get { return _currencyCode; }
            set { _currencyCode = value; }
        }
        /// <summary>
        /// These counts are public fields, not properties. Nothing compares them with the number of
        /// TaxDetails entries.
        /// </summary>
        public int TotalInvoices;
        public int TotalCreditNotes;
        public int TotalDebitNotes;
        private List<TaxData> _TaxDetails;
        public List<TaxData> TaxDetails
        {
            get { return _TaxDetails; }
            set { _TaxDetails = value; }
        }
    }

    public class SaleDetails
    {
        //Receipt type 0 -> Invoice
        //Receipt type 1-> CreditNote/ Refund
        //Receipt type 2-> DebitNote/ Adjustment
        private int _ReceiptType;
        public int ReceiptType
        {
            get { return _ReceiptType; }
            set { _ReceiptType = value; }
        }
        private List<CurrencyWiseDetails> _Detail;
        public List<CurrencyWiseDetails> Detail
        {
            get { return _Detail; }
            set { _Detail = value; }
        }
    }

    /// <summary>
    /// TaxData stores each figure as given. With TaxNet 100 and TaxPercent 15, TaxValue stays at
    /// whatever was assigned, since nothing computes 15 from them.
    /// </summary>
    public class TaxData
    {
        private decimal _TaxNet;
        public decimal TaxNet
        {
            get { return _TaxNet; }
            set { _TaxNet = value; }
        }
        private decimal _TaxValue;
        public decimal TaxValue
        {
            get { return _TaxValue; }
            set { _TaxValue = value; }
        }
        private decimal _TaxPercent;
        public decimal TaxPercent
        {
            get { return _TaxPercent; }
            set { _TaxPercent = value; }
        }
        private string _TaxID;
        public string TaxID
        {
            get { return _TaxID; }
            set { _TaxID = value; }
        }
        private string _TaxName;
        public string TaxName
        {
            get { return _TaxName; }
            set { _TaxName = value; }
        }
    }

    public class ZimraZReportClass
    {
        //Static 
        public string CompanyName;
        public string TIN;
        public string VATNumber;
        public string BranchName;
        public string BranchHouseNumber;
        public string BranchStreet;
        public string BranchCity;
        public string BranchProvince;
        public string BranchEmail;
        public string BranchPhone;
        public string ReportNameStatic;
        /// <summary>
        /// DailyTotalStatic is the only member with a default. Every other string and both lists
        /// stay null until assigned.
        /// </summary>
        public string DailyTotalStatic = "Daily Totals";
        public string FiscalDayNumber;
        public string FiscalOpeningDate;
        public string FiscalClosingDate;
        public string DeviceSeialNo;
        public string DeviceId;
        public List<SaleDetails> CurrencyWiselist;
        public List<ZReportCurrenyWiseDetails> Details;
    }

    public class ZReportCurrenyWiseDetails
    {
        public string CurrencyCode;
        public List<TaxData> InvoiceTaxData;
        public List<TaxData> CreditNoteTaxData;
        public List<TaxData> DebitNoteTaxData;
        public int InvoiceCount;
        public int CreditNoteCount;
        public int DebitNoteCount;
    }
}
