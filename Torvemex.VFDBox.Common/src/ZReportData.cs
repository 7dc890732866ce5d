/*
 * Holds the figures of one daily closing report in two plain, serializable classes. ZReportData
 * keeps tax lines in a dictionary keyed by int and works out turnover, net and tax totals from
 * that dictionary each time they are read. Every other ZReportData member is a stored value with
 * no validation. ZReportDetails is a flat record with eight fixed tax slots, payment sums, upload
 * state and response text, and has no computed members. Properties can be filled in any order, and
 * only the three totals depend on other state.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// ZReportData declares no constructor. Until set, decimals and ints are 0, strings, Taxes and
    /// dtSignedInvoices are null, and TimeStamp is DateTime.MinValue. Runtime serialization of an
    /// instance also needs every type reachable from its fields, VatValues included, to be
    /// serializable.
    /// </summary>
    [Serializable()]
    public class ZReportData
    {
        /// <summary>
        /// Summary:
        /// This variable is to set Daily Total of Receipt Total
        /// </summary>
        private decimal _DailyTotalAmount;

        /// <summary>
        /// Summary:
        /// This variable is to set Gross Amount
        /// </summary>
        private decimal _Gross;

        /// <summary>
        /// Summary:
        /// This variable is to set Corrections
        /// </summary>
        private decimal _Corrections;

        /// <summary>
        /// Summary:
        /// This variable is to set Discounts
        /// </summary>
        private decimal _Discounts;

        /// <summary>
        /// Summary:
        /// This variable is to set Surcharges
        /// </summary>
        private decimal _Surcharges;

        /// <summary>
        /// Summary:
        /// This variable is to set void tickets
        /// </summary>
        private int _TicketsVoid;

        /// <summary>
        /// Summary:
        /// This variable is to set Void Tickets total
        /// </summary>
        private decimal _TicketsVoidTotal;

        /// <summary>
        /// Summary:
        /// This variable is to set Fiscal Tickets count
        /// </summary>
        private int _TicketsFiscal;

        /// <summary>
        /// Summary:
        /// This variable is to set non fiscal tickets
        /// </summary>
        private int _TicketsNonFiscal;

        /// <summary>
        /// Summary:
        /// This variable is to get Tax values
        /// </summary>
        private Dictionary<int, VatValues> _Taxes;

        /// <summary>
        /// Summary:
        /// This variable is to set Cash
        /// </summary>
        private decimal _Cash;

        /// <summary>
        /// Summary:
        /// This variable is to set Cheque
        /// </summary>
        private decimal _Cheque;

        /// <summary>
        /// Summary:
        /// This variable is to set Card
        /// </summary>
        private decimal _Card;

        /// <summary>
        /// Summary:
        /// This variable is to set ZNumber
        /// </summary>
        private int _ZNumber;

        /// <summary>
        /// Summary:
        /// This variable is to set Date and Time
        /// </summary>
        private DateTime _TimeStamp;

        /// <summary>
        /// Summary:
        /// This variable is to set RxDigest
        /// </summary>
        private string _RxDigest;

        /// <summary>
        /// Summary:
        /// This variable is to set Z Hash
        /// </summary>
        private string _ZHash;

        /// <summary>
        /// Summary:
        /// This variable is to set number of receipts
        /// </summary>
        private string _NumberOfReceipts;

        /// <summary>
        /// Summary:
        /// This variable is to set First Receipt
        /// </summary>
        private DateTime? _FirstReceipt;

        /// <summary>
        /// Summary:
        /// This variable is to set Last Receipt
        /// </summary>
        private DateTime? _LastReceipt;

        /// <summary>
        /// Summary:
        /// This variable is to set CMOS
        /// </summary>
        private int _Cmos;

        /// <summary>
        /// Summary:
        /// This variable is to set Efd Reset
        /// </summary>
        private int _EfdReset;

        /// <summary>
        /// Summary:
        /// This variable is to set Printer Disconnection
        /// </summary>
        private int _PrinterDisconnection;

        /// <summary>
        /// Summary:
        /// This variable is to set Fiscal Memory Disconnection
        /// </summary>
        private int _FiscalMemoryDisconnection;

        /// <summary>
        /// Summary:
        /// This variable is to set Service Intervention
        /// </summary>
        private int _ServiceIntervention;

        /// <summary>
        /// Summary:
        /// This variable is to set Paper Out
        /// </summary>
        private int _PaperOut;

        /// <summary>
        /// Summary:
        /// This variable is to set Last Z
        /// </summary>
        private DateTime? _LastZ;

        /// <summary>
        /// Summary:
        /// This variable is to set User
        /// </summary>
        private string _User;

        /// <summary>
        /// Summary:
        /// This variable is to set Firmware Version
        /// </summary>
        private string _FirmwareVersion;

        /// <summary>
        /// Summary:
        /// This variable is to set Firmware Checksum
        /// </summary>
        private string _FirmwareChecksum;

        /// <summary>
        /// Summary:
        /// This variable is to set Head Changes Occured
        /// </summary>
        private int _HeadChangesOccured;

        /// <summary>
        /// Summary:
        /// This variable is to set Vat Changes Occured
        /// </summary>
        private int _VatChangesOccured;

        /// <summary>
        /// Summary:
        /// This variable is to set Firmware Changes Occured
        /// </summary>
        private int _FirmwareChangesOccured;

        /// <summary>
        /// Summary:
        /// This variable is to set Head Changes
        /// </summary>
        private int _HeadChanges;

        /// <summary>
        /// Summary:
        /// This variable is to set Vat Changes
        /// </summary>
        private int _VatChanges;

        /// <summary>
        /// Summary:
        /// This variable is to set Firmware Changes
        /// </summary>
        private int _FirmwareChanges;

        /// <summary>
        /// Stored and returned unchanged. Nothing in this class ties it to the HeadChanges,
        /// VatChanges or FirmwareChanges counters.
        /// </summary>
        private int _MetaChangeNum;

        /// <summary>
        /// Signing date and time are kept as strings, not DateTime. InvoiceDateFormat and
        /// InvoiceTimeFormat supply patterns, but no code here formats or parses these two fields
        /// with them, so any text, null included, is accepted.
        /// </summary>
        private string _SigningDate;
        private string _SigningTime;

        /// <summary>
        /// The setter stores the caller's DataTable by reference without copying it. Rows added or
        /// removed later through either reference are seen on both sides.
        /// </summary>
        private DataTable _dtSignedInvoices;


        //getters,setters
        public decimal DailyTotalAmount
        {
            // Like every plain property here, the setter stores the value unchecked. Negative,
            // zero or inconsistent amounts are accepted, and nothing compares DailyTotalAmount
            // with Gross, the payment sums or the tax totals.
            get { return _DailyTotalAmount; }
            set { _DailyTotalAmount = value; }
        }
        /// <summary>
        /// Gross, Corrections, Discounts and Surcharges are independent stored figures. None is
        /// derived from the others or from Taxes, so a caller that changes one must update any
        /// related figure itself.
        /// </summary>
        public decimal Gross
        {
            get { return _Gross; }
            set { _Gross = value; }
        }
        public decimal Corrections
        {
            get { return _Corrections; }
            set { _Corrections = value; }
        }
        public decimal Discounts
        {
            get { return _Discounts; }
            set { _Discounts = value; }
        }
        public decimal Surcharges
        {
            get { return _Surcharges; }
            set { _Surcharges = value; }
        }
        /// <summary>
        /// TicketsVoid is a count and TicketsVoidTotal an amount. They are set separately and this
        /// class does not keep them consistent with each other.
        /// </summary>
        public int TicketsVoid
        {
            get { return _TicketsVoid; }
            set { _TicketsVoid = value; }
        }
        public decimal TicketsVoidTotal
        {
            get { return _TicketsVoidTotal; }
            set { _TicketsVoidTotal = value; }
        }
        public int TicketsFiscal
        {
            get { return _TicketsFiscal; }
            set { _TicketsFiscal = value; }
        }
        public int TicketsNonFiscal
        {
            get { return _TicketsNonFiscal; }
            set { _TicketsNonFiscal = value; }
        }
        /// <summary>
        /// Taxes is the only input to TurnoverTotal, NetTotal and ValueTotal. The setter keeps the
        /// caller's dictionary instance, so entries added or removed afterwards change those totals
        /// on their next read. Dictionary.Add rejects a duplicate int key, so each key holds one
        /// VatValues entry.
        /// </summary>
        public Dictionary<int, VatValues> Taxes
        {
            get { return _Taxes; }
            set { _Taxes = value; }
        }
        /// <summary>
        /// Cash, Cheque and Card are plain stored sums. Nothing checks that they add up to
        /// DailyTotalAmount or to TurnoverTotal.
        /// </summary>
        public decimal Cash
        {
            get { return _Cash; }
            set { _Cash = value; }
        }
        public decimal Cheque
        {
            get { return _Cheque; }
            set { _Cheque = value; }
        }
        public decimal Card
        {
            get { return _Card; }
            set { _Card = value; }
        }
        /// <summary>
        /// ZNumber is an int here but a long in ZReportDetails. Copying ZReportDetails.ZNumber into
        /// it needs an explicit cast, which in an unchecked context wraps values above int.MaxValue
        /// instead of failing.
        /// </summary>
        public int ZNumber
        {
            get { return _ZNumber; }
            set { _ZNumber = value; }
        }
        /// <summary>
        /// TimeStamp is not nullable and reads DateTime.MinValue when never set. FirstReceipt,
        /// LastReceipt and LastZ are nullable and can hold no value.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }
        /// <summary>
        /// RxDigest and ZHash are carried as given. This class neither computes nor checks them.
        /// </summary>
        public string RxDigest
        {
            get { return _RxDigest; }
            set { _RxDigest = value; }
        }
        public string ZHash
        {
            get { return _ZHash; }
            set { _ZHash = value; }
        }
        /// <summary>
        /// NumberOfReceipts is a string, unlike the int ticket counters. Comparing it with
        /// TicketsFiscal or TicketsNonFiscal needs a parse such as int.TryParse, and the caller
        /// must handle null or non-numeric text.
        /// </summary>
        public string NumberOfReceipts
        {
            get { return _NumberOfReceipts; }
            set { _NumberOfReceipts = value; }
        }
        /// <summary>
        /// Reading .Value on FirstReceipt, LastReceipt or LastZ while HasValue is false throws
        /// InvalidOperationException. Test HasValue or use GetValueOrDefault first.
        /// </summary>
        public DateTime? FirstReceipt
        {
            get { return _FirstReceipt; }
            set { _FirstReceipt = value; }
        }
        public DateTime? LastReceipt
        {
            get { return _LastReceipt; }
            set { _LastReceipt = value; }
        }
        /// <summary>
        /// The six counters Cmos through PaperOut share their names with the ESD_ERROR_TYPE members
        /// CMOS through PAPER_OUT. No code here maps an error value to its counter; each is
        /// assigned directly.
        /// </summary>
        public int Cmos
        {
            get { return _Cmos; }
            set { _Cmos = value; }
        }
        public int EfdReset
        {
            get { return _EfdReset; }
            set { _EfdReset = value; }
        }
        public int PrinterDisconnection
        {
            get { return _PrinterDisconnection; }
            set { _PrinterDisconnection = value; }
        }
        public int FiscalMemoryDisconnection
        {
            get { return _FiscalMemoryDisconnection; }
            set { _FiscalMemoryDisconnection = value; }
        }
        public int ServiceIntervention
        {
            get { return _ServiceIntervention; }
            set { _ServiceIntervention = value; }
        }
        public int PaperOut
        {
            get { return _PaperOut; }
            set { _PaperOut = value; }
        }
        public DateTime? LastZ
        {
            get { return _LastZ; }
            set { _LastZ = value; }
        }
        /// <summary>
        /// User, FirmwareVersion and FirmwareChecksum are free text with no format checked.
        /// </summary>
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
        public string FirmwareVersion
        {
            get { return _FirmwareVersion; }
            set { _FirmwareVersion = value; }
        }
        public string FirmwareChecksum
        {
            get { return _FirmwareChecksum; }
            set { _FirmwareChecksum = value; }
        }
        /// <summary>
        /// Each area has an ...Occured value and a plain ...Changes value. Both are set
        /// independently, and no relation between the pair is enforced.
        /// </summary>
        public int HeadChangesOccured
        {
            get { return _HeadChangesOccured; }
            set { _HeadChangesOccured = value; }
        }
        public int VatChangesOccured
        {
            get { return _VatChangesOccured; }
            set { _VatChangesOccured = value; }
        }
        public int FirmwareChangesOccured
        {
            get { return _FirmwareChangesOccured; }
            set { _FirmwareChangesOccured = value; }
        }
        public int HeadChanges
        {
            get { return _HeadChanges; }
            set { _HeadChanges = value; }
        }
        public int VatChanges
        {
            get { return _VatChanges; }
            set { _VatChanges = value; }
        }
        public int FirmwareChanges
        {
            get { return _FirmwareChanges; }
            set { _FirmwareChanges = value; }
        }
        public int MetaChangeNum
        {
            get { return _MetaChangeNum; }
            set { _MetaChangeNum = value; }
        }
        /// <summary>
        /// Recomputed on every read by walking Taxes and adding up each entry's TurnOver, so it
        /// never goes stale but costs a loop per access. It has no setter and is independent of the
        /// stored Gross and DailyTotalAmount. For example, entries with TurnOver 100.00 and 50.50
        /// give 150.50.
        /// </summary>
        public decimal TurnoverTotal
        {
            get
            {
                decimal total=0;
                // A null Taxes skips the loop and returns 0 instead of throwing
                // NullReferenceException from the foreach. An empty dictionary also gives 0.
                if (Taxes != null)
                {
                    foreach (KeyValuePair<int, VatValues> tax in Taxes)
                        total += tax.Value.TurnOver;
                }
                return total;
            }
        }
        /// <summary>
        /// Same walk as TurnoverTotal, but adds up each entry's Net; for example, Net values 86.96
        /// and 43.91 give 130.87. Changing Taxes while the foreach runs throws
        /// InvalidOperationException, as with any Dictionary enumeration.
        /// </summary>
        public decimal NetTotal
        {
            get
            {
                decimal total = 0;
                if (Taxes != null)
                {
                    foreach (KeyValuePair<int, VatValues> tax in Taxes)
                        total += tax.Value.Net;
                }
                return total;
            }

        }
        /// <summary>
        /// Adds up each entry's Value the same way. Nothing derives Value from TurnOver and Net, so
        /// with the figures above the result is 19.63 only if the caller stored Values that sum to
        /// it.
        /// </summary>
        public decimal ValueTotal
        {
            get
            {
                decimal total = 0;
                if (Taxes != null)
                {
                    foreach (KeyValuePair<int, VatValues> tax in Taxes)
                        total += tax.Value.Value;
                }
                return total;
            }

        }
        public string SigningDate { get { return _SigningDate; } set { _SigningDate = value; } }
        public string SigningTime { get { return _SigningTime; } set { _SigningTime = value; } }
        /// <summary>
        /// Both formats are constant .NET custom format strings returned on every read.
        /// "dd-MM-yyyy" gives a two-digit day, two-digit month and four-digit year joined by
        /// hyphens. Nothing in this class applies either pattern.
        /// </summary>
        public string InvoiceDateFormat { get { return "dd-MM-yyyy"; } }
        public string InvoiceTimeFormat { get { return "HH:mm:ss"; } }

        public DataTable dtSignedInvoices { get { return _dtSignedInvoices; } set { _dtSignedInvoices = value; } }

        /// <summary>
        /// Summary:
        /// This variable is to get count of series number
        /// </summary>
        private long _ascendingNumber;

        /// <summary>
        /// Summary:
        /// This variable is to get cumulative number
        /// </summary>
        private long _cumulativeNumber;

        /// <summary>
        /// Summary:
        /// This variable is to get amount
        /// </summary>
        private decimal _amount;

        /// <summary>
        /// Summary:
        /// This variable is to get Mark up
        /// </summary>
        private long _markUp;

        /// <summary>
        /// Summary:
        /// This variable is to get cash money value
        /// </summary>
        private decimal _money;

        /// <summary>
        /// Summary:
        /// This variable is to get exempted turnover values
        /// </summary>
        private decimal _exemptedTurnover;

        /// <summary>
        /// Summary:
        /// This variable is to get the cancelled receipt
        /// </summary>
        private long _cancelledReceipt;


        //getters,setters
        public long AscendingNumber
        {
            // AscendingNumber and CumulativeNumber are long values. The setters accept anything,
            // including negatives or a cumulative figure below the ascending one.
            get { return _ascendingNumber; }
            set { _ascendingNumber = value; }
        }

        public long CumulativeNumber
        {
            get { return _cumulativeNumber; }
            set { _cumulativeNumber = value; }
        }

        /// <summary>
        /// Amount and Money are separate decimals. Money is not linked to the Cash property, so
        /// each must be filled by the caller.
        /// </summary>
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// MarkUp is a whole number, unlike the decimal amounts. Assigning a decimal needs an
        /// explicit cast that truncates toward zero, so 12.75m becomes 12.
        /// </summary>
        public long MarkUp
        {
            get { return _markUp; }
            set { _markUp = value; }
        }

        public decimal Money
        {
            get { return _money; }
            set { _money = value; }
        }

        /// <summary>
        /// TurnoverTotal does not include ExemptedTurnover, because it adds up only the Taxes
        /// entries.
        /// </summary>
        public decimal ExemptedTurnover
        {
            get { return _exemptedTurnover; }
            set { _exemptedTurnover = value; }
        }

        /// <summary>
        /// CancelledReceipt is a long kept apart from the int TicketsVoid. Neither is derived from
        /// the other.
        /// </summary>
        public long CancelledReceipt
        {
            get { return _cancelledReceipt; }
            set { _cancelledReceipt = value; }
        }
    }

    /// <summary>
    /// ZReportDetails is a flat closing-report record in which eight fixed Tax and TaxNet pairs
    /// replace ZReportData's keyed Taxes dictionary. A ninth rate has no slot, and moving data
    /// between the two classes must be done slot by slot by the caller.
    /// </summary>
    [Serializable()]
    public class ZReportDetails
    {
        private long id;
        private long z_number;
        private string z_date;
        private decimal daily_total_amount;
        private decimal discount;
        private decimal correction;
        private decimal gross;
        private decimal tax_1;
        private decimal tax_2;
        private decimal tax_3;
        private decimal tax_4;
        private decimal tax_5;
        private decimal tax_6;
        private decimal tax_7;
        private decimal tax_8;
        private decimal tax_1_net;
        private decimal tax_2_net;
        private decimal tax_3_net;
        private decimal tax_4_net;
        private decimal tax_5_net;
        private decimal tax_6_net;
        private decimal tax_7_net;
        private decimal tax_8_net;
        private decimal cash_payment;
        private decimal cheque_payment;
        private decimal cc_payment;
        private int isUploaded;
        private int responseCode;
        private string checksum;
        private string zResponseForCash;
        private string zResponseForChecque;
        private int total_receipts;
        private string firstReceiptDate;
        private string lastReceiptDate;


        /// <summary>
        /// The empty constructor leaves every number at 0 and every string at null, the three
        /// auto-properties included.
        /// </summary>
        public ZReportDetails() { }

        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// ZNumber is a long here. Assigning it to the int ZReportData.ZNumber needs a narrowing
        /// cast.
        /// </summary>
        public long ZNumber
        {
            get { return z_number; }
            set { z_number = value; }
        }

        /// <summary>
        /// ZDate, FirstReceiptDate and LastReceiptDate are strings with no enforced format.
        /// Converting to or from ZReportData's DateTime and DateTime? members needs a parse and a
        /// chosen format.
        /// </summary>
        public string ZDate
        {
            get { return z_date; }
            set { z_date = value; }
        }

        public decimal DailyTotalAmount
        {
            get { return daily_total_amount; }
            set { daily_total_amount = value; }
        }

        public decimal Discount
        {
            get { return discount; }
            set { discount = value; }
        }

        public decimal Correction
        {
            get { return correction; }
            set { correction = value; }
        }

        public decimal Gross
        {
            get { return gross; }
            set { gross = value; }
        }

        /// <summary>
        /// Tax1 through Tax8 and Tax1Net through Tax8Net are set one by one. No indexer or loop
        /// ties slot N to any key of ZReportData.Taxes.
        /// </summary>
        public decimal Tax1
        {
            get { return tax_1; }
            set { tax_1 = value; }
        }

        public decimal Tax2
        {
            get { return tax_2; }
            set { tax_2 = value; }
        }

        public decimal Tax3
        {
            get { return tax_3; }
            set { tax_3 = value; }
        }

        public decimal Tax4
        {
            get { return tax_4; }
            set { tax_4 = value; }
        }

        public decimal Tax5
        {
            get { return tax_5; }
            set { tax_5 = value; }
        }

        public decimal Tax6
        {
            get { return tax_6; }
            set { tax_6 = value; }
        }

        public decimal Tax7
        {
            get { return tax_7; }
            set { tax_7 = value; }
        }

        public decimal Tax8
        {
            get { return tax_8; }
            set { tax_8 = value; }
        }

        public decimal Tax1Net
        {
            get { return tax_1_net; }
            set { tax_1_net = value; }
        }

        public decimal Tax2Net
        {
            get { return tax_2_net; }
            set { tax_2_net = value; }
        }

        public decimal Tax3Net
        {
            get { return tax_3_net; }
            set { tax_3_net = value; }
        }

        public decimal Tax4Net
        {
            get { return tax_4_net; }
            set { tax_4_net = value; }
        }

        public decimal Tax5Net
        {
            get { return tax_5_net; }
            set { tax_5_net = value; }
        }

        public decimal Tax6Net
        {
            get { return tax_6_net; }
            set { tax_6_net = value; }
        }

        public decimal Tax7Net
        {
            get { return tax_7_net; }
            set { tax_7_net = value; }
        }

        public decimal Tax8Net
        {
            get { return tax_8_net; }
            set { tax_8_net = value; }
        }

        /// <summary>
        /// CashPayment, ChequePayment and CCPayment are stored as given. They are not added up or
        /// compared with DailyTotalAmount.
        /// </summary>
        public decimal CashPayment
        {
            get { return cash_payment; }
            set { cash_payment = value; }
        }

        public decimal ChequePayment
        {
            get { return cheque_payment; }
            set { cheque_payment = value; }
        }

        public decimal CCPayment
        {
            get { return cc_payment; }
            set { cc_payment = value; }
        }

        /// <summary>
        /// IsUploaded is an int rather than a bool, so any number is accepted. This class assigns
        /// no meaning to particular values.
        /// </summary>
        public int IsUploaded
        {
            get { return isUploaded; }
            set { isUploaded = value; }
        }

        public int ResponseCode
        {
            get { return responseCode; }
            set { responseCode = value; }
        }

        public string Checksum
        {
            get { return checksum; }
            set { checksum = value; }
        }

        /// <summary>
        /// The two response strings are kept separately and stored exactly as assigned, null
        /// included.
        /// </summary>
        public string ZResponseForCash
        {
            get { return zResponseForCash; }
            set { zResponseForCash = value; }
        }

        public string ZResponseForChecque
        {
            get { return zResponseForChecque; }
            set { zResponseForChecque = value; }
        }

        /// <summary>
        /// TotalReceipts is an int while ZReportData.NumberOfReceipts is a string. Moving the count
        /// between them needs a parse or ToString.
        /// </summary>
        public int TotalReceipts
        {
            get { return total_receipts; }
            set { total_receipts = value; }
        }

        public string FirstReceiptDate
        {
            get { return firstReceiptDate; }
            set { firstReceiptDate = value; }
        }

        public string LastReceiptDate
        {
            get { return lastReceiptDate; }
            set { lastReceiptDate = value; }
        }

        /// <summary>
        /// strResend, strPrint and strResMessage are auto-implemented. They start at null and
        /// accept any string.
        /// </summary>
        public string strResend
        {
            get;
            set;
        }

        public string strPrint
        {
            get;
            set;
        }

        public string strResMessage
        {
            get;
            set;
        }
    }
}
