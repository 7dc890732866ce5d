/*
 * Holds everything captured for one sale receipt or invoice as a flat, mutable object that other
 * code fills in and reads back. Apart from AddInvoiceItemData, every member is a plain
 * field-backed or auto-implemented property with no validation and no computed value. No
 * constructor initialises anything, so unset members keep their .NET defaults: null for strings,
 * lists, arrays and other reference types, 0 for numbers, false for flags and DateTime.MinValue
 * for InvoiceDate. Totals, discounts, taxes and payments are stored independently of one another,
 * so they are consistent only if whoever sets them makes them so. An instance travels with its
 * signature data inside OfflineSignedReceipt.
 */
using System;
using System.Collections.Generic;

namespace Torvemex.SignProcess.Core
{
    public class CapturedData
    {
        private ReceiptIdentifier capturedSalesType;
        public ReceiptIdentifier ReceiptType
        {
            get { return capturedSalesType; }
            set { capturedSalesType = value; }
        }
        /// <summary>
        /// Customer uses the customer subclass of UserData while Payee holds a plain UserData, so
        /// only the customer side carries address, contact and regional code fields.
        /// </summary>
        private customer capturedCustomer;
        public customer Customer
        {
            get { return capturedCustomer; }
            set { capturedCustomer = value; }
        }
        private UserData capturedPayee;
        public UserData Payee
        {
            get { return capturedPayee; }
            set { capturedPayee = value; }
        }
        /// <summary>
        /// SubTotal, Total, TotalBase and Discount are separate stored values; none is derived from
        /// the others or from the line items, so they add up only if the caller sets them that way.
        /// </summary>
        private decimal subTotal;

        public decimal SubTotal
        {
            get { return subTotal; }
            set { subTotal = value; }
        }
        private string currency;

        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }
        /// <summary>
        /// ExcRate is kept next to Currency, but no amount is converted here, so every decimal on
        /// the receipt stays in whatever currency the caller used.
        /// </summary>
        private decimal excRate;

        public decimal ExcRate
        {
            get { return excRate; }
            set { excRate = value; }
        }
        /// <summary>
        /// Payment can be recorded three separate ways (the PaymentField string, the numeric
        /// PaymentMode and the PaymentDetails list), and this class keeps none of them in step with
        /// the others.
        /// </summary>
        private string paymentField;

        public string PaymentField
        {
            get { return paymentField; }
            set { paymentField = value; }
        }
        /// <summary>
        /// Backing list for lstInvoiceItems and AddInvoiceItemData; it is separate from the
        /// InvoiceItems array near the end of the class, so filling one leaves the other null
        /// unless the caller sets both.
        /// </summary>
        private List<InvoiceItemData> invoiceItems;

        public List<InvoiceItemData> lstInvoiceItems
        {
            get { return invoiceItems; }
            set { invoiceItems = value; }
        }
        private ServiceDetailsData serviceDetail;
        public ServiceDetailsData ServiceDetails
        {
            get { return serviceDetail; }
            set { serviceDetail = value; }
        }
        private string invoiceNumber;
        public string InvoiceNumber
        {
            get { return invoiceNumber; }
            set { invoiceNumber = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when never set, whereas the referenced invoice's date in
        /// ReferedInvoiceDate is kept as an unparsed string.
        /// </summary>
        private DateTime invoiceDate;

        public DateTime InvoiceDate
        {
            get { return invoiceDate; }
            set { invoiceDate = value; }
        }
        private long paymentMode;

        public long PaymentMode
        {
            get { return paymentMode; }
            set { paymentMode = value; }
        }
        /// <summary>
        /// Taxes is an array that stays null until assigned, so readers need to check it before
        /// iterating.
        /// </summary>
        private TaxData[] taxes;

        public TaxData[] Taxes
        {
            get { return taxes; }
            set { taxes = value; }
        }
        /// <summary>
        /// VendorTIN and CapturedVendorTIN use different backing fields, so two vendor TIN values
        /// can be held side by side; nothing here copies one into the other or compares them.
        /// </summary>
        private string vatTIN;

        public string VendorTIN
        {
            get { return vatTIN; }
            set { vatTIN = value; }
        }
        private string vendorBusiness;

        public string VendorBusinessDescription
        {
            get { return vendorBusiness; }
            set { vendorBusiness = value; }
        }
        private string vendorEmail;

        public string VendorEmail
        {
            get { return vendorEmail; }
            set { vendorEmail = value; }
        }
        private string vendorTel;

        public string VendorTelephone
        {
            get { return vendorTel; }
            set { vendorTel = value; }
        }
        private string vendorCountry;

        public string VendorCountry
        {
            get { return vendorCountry; }
            set { vendorCountry = value; }
        }

        private string vendorName;

        public string VendorName
        {
            get { return vendorName; }
            set { vendorName = value; }
        }

        private string vatTINFromScrap;

        public string CapturedVendorTIN
        {
            get { return vatTINFromScrap; }
            set { vatTINFromScrap = value; }
        }

        /// <summary>
        /// Customer TIN kept on the receipt itself rather than on the Customer object, so the two
        /// can hold different values.
        /// </summary>
        private string customerTINOCR;

        public string capturedCustomerTIN
        {
            get { return customerTINOCR; }
            set { customerTINOCR = value; }
        }
        private decimal total;

        public decimal Total
        {
            get { return total; }
            set { total = value; }
        }

        private decimal totalBase;

        public decimal TotalBase
        {
            get { return totalBase; }
            set { totalBase = value; }
        }
        private decimal discount;

        public decimal Discount
        {
            get { return discount; }
            set { discount = value; }
        }
        /// <summary>
        /// DiscountType is a short code that this class never interprets; each InvoiceItemData
        /// carries its own DiscountType for line-level discounts.
        /// </summary>
        private short discounttype;
        public short DiscountType
        {
            get { return discounttype; }
            set { discounttype = value; }
        }
        /// <summary>
        /// ReferenceInvoiceNumber, ReferedInvoiceDate and ReferenceReceiptId describe one
        /// referenced document; a ReferenceReceiptId of 0 looks the same as one that was never set.
        /// </summary>
        private string invoiceNo;

        public string ReferenceInvoiceNumber
        {
            get { return invoiceNo; }
            set { invoiceNo = value; }
        }
        private string invoiceDt;

        public string ReferedInvoiceDate
        {
            get { return invoiceDt; }
            set { invoiceDt = value; }
        }

        private long receiptId;

        public long ReferenceReceiptId
        {
            get { return receiptId; }
            set { receiptId = value; }
        }
        private int saleType;
        public int SaleType
        {
            get { return saleType; }
            set { saleType = value; }
        }

        private string wayInvoiceNum;

        public string WayInvoiceNum
        {
            get { return wayInvoiceNum; }
            set { wayInvoiceNum = value; }
        }

        private string refernceId;

        public string ReferenceID
        {
            get { return refernceId; }
            set { refernceId = value; }
        }

        /// <summary>
        /// The Is...Available and Is...Captured flags default to false and nothing in this class
        /// sets them, so each one reflects only what the capturing code recorded.
        /// </summary>
        private bool isSaleTypeAmbiguous;
        public bool IsSaleTypeAmbiguous
        {
            get { return isSaleTypeAmbiguous; }
            set { isSaleTypeAmbiguous = value; }
        }

        private bool isSubtotaltokenAvailable;

        public bool IsSubtotalTokenAvailable
        {
            get { return isSubtotaltokenAvailable; }
            set { isSubtotaltokenAvailable = value; }
        }

        private bool isSubtotalDiscounttokenAvailable;

        public bool IsSubtotalDiscountTokenAvailable
        {
            get { return isSubtotalDiscounttokenAvailable; }
            set { isSubtotalDiscounttokenAvailable = value; }
        }

        private bool isCurrencyavailable;

        public bool IsCurrencyTokenAvailable
        {
            get { return isCurrencyavailable; }
            set { isCurrencyavailable = value; }
        }

        private bool isAnyTaxNetCaptured;

        public bool IsAnyTaxNetCaptured
        {
            get { return isAnyTaxNetCaptured; }
            set { isAnyTaxNetCaptured = value; }
        }

        private bool isAnyTaxValueCaptured;

        public bool IsAnyTaxValueCaptured
        {
            get { return isAnyTaxValueCaptured; }
            set { isAnyTaxValueCaptured = value; }
        }
        private bool isExNetCaptured;

        public bool IsExNetCaptured
        {
            get { return isExNetCaptured; }
            set { isExNetCaptured = value; }
        }

        /// <summary>
        /// ReceiptContents is stored as a single string separate from the parsed fields; changing
        /// it does not update any of them.
        /// </summary>
        private string receiptCont;

        public string ReceiptContents
        {
            get { return receiptCont; }
            set { receiptCont = value; }
        }
        /// <summary>
        /// GC, DC and ZNum are plain long values with no range checks, and 0 is both their default
        /// and a value a caller could assign.
        /// </summary>
        private long gC;

        public long GC
        {
            get { return gC; }
            set { gC = value; }
        }
        private long dC;

        public long DC
        {
            get { return dC; }
            set { dC = value; }
        }
        private long znum;

        public long ZNum
        {
            get { return znum; }
            set { znum = value; }
        }
        /// <summary>
        /// DutyRoaster also exists on OfflineSignProperties; the two copies are separate fields and
        /// are not synchronised here.
        /// </summary>
        private string dutyRoaster;

        public string DutyRoaster
        {
            get { return dutyRoaster; }
            set { dutyRoaster = value; }
        }
        private string regId;

        public string RegId
        {
            get { return regId; }
            set { regId = value; }
        }

        private string logDate;

        public string LogDate
        {
            get { return logDate; }
            set { logDate = value; }
        }
        /// <summary>
        /// ChangeAmount and TanderedAmount are both stored values, so any relation between them and
        /// Total holds only if the caller sets them that way.
        /// </summary>
        private decimal changeAmount;
        public decimal ChangeAmount
        {
            get { return changeAmount; }
            set { changeAmount = value; }
        }

        private decimal tanderedAmount;

        public decimal TanderedAmount
        {
            get { return tanderedAmount; }
            set { tanderedAmount = value; }
        }

        private string cashier;

        public string Cashier
        {
            get { return cashier; }
            set { cashier = value; }
        }

        private CreditNoteType creditnotetype;
        public CreditNoteType CreditNoteType
        {
            get { return creditnotetype; }
            set { creditnotetype = value; }
        }
        private string uniqueRecptNum;
        public string UniqueReceiptNmber
        {
            get { return uniqueRecptNum; }
            set { uniqueRecptNum = value; }
        }

        /// <summary>
        /// OtherTaxes stays null until assigned; when present, its flags and percentages are public
        /// fields rather than properties.
        /// </summary>
        private OtherTaxInfo otherTaxes;
        public OtherTaxInfo OtherTaxes
        {
            get { return otherTaxes; }
            set { otherTaxes = value; }
        }

        /// <summary>
        /// AssumptionKey and TransactionType are auto-implemented, so unlike most members they have
        /// no named backing field in the class.
        /// </summary>
        public AssumptionOutcome AssumptionKey
        {
            get;
            set;
        }

        private List<PaymentDetails> payment;
        public List<PaymentDetails> PaymentDetails
        {
            get { return payment; }
            set { payment = value; }
        }


        /// <summary>
        /// The export HSN index and code, and the sale-specific HSN with its id, tax type and rate,
        /// apply to the whole receipt; each InvoiceItemData also carries its own HSN and HSNId.
        /// </summary>
        private string exportHSNIdx;

        public string ExportHSNIndex
        {
            get { return exportHSNIdx; }
            set { exportHSNIdx = value; }
        }

        private string exportHSN;

        public string ExportHSN
        {
            get { return exportHSN; }
            set { exportHSN = value; }
        }
        private string saleSpecificHSN;

        public string SaleSpecificHSN
        {
            get { return saleSpecificHSN; }
            set { saleSpecificHSN = value; }
        }

        private string salesSpecificHSNId;
        public string SalesSpecificHSNId
        {
            get { return salesSpecificHSNId; }
            set { salesSpecificHSNId = value; }
        }

        private string salesSpecificHSNTaxType;

        public string SalesSpecificHSNTaxType
        {
            get { return salesSpecificHSNTaxType; }
            set { salesSpecificHSNTaxType = value; }
        }

        /// <summary>
        /// SalesSpecificHSNTaxRate is stored without any fixed scale, so whether a rate is held as
        /// 15 or as 0.15 depends entirely on the caller.
        /// </summary>
        private decimal saleSpecificHSNTaxRate;

        public decimal SalesSpecificHSNTaxRate
        {
            get { return saleSpecificHSNTaxRate; }
            set { saleSpecificHSNTaxRate = value; }
        }
        /// <summary>
        /// TaxFreeReason, ZeroRatedReason and NoVatReason are independent strings; nothing prevents
        /// more than one being set or ties them to the items' tax types.
        /// </summary>
        private string taxFreeReason;

        public string TaxFreeReason
        {
            get { return taxFreeReason; }
            set { taxFreeReason = value; }
        }

        private string zeroRatedReason;

        public string ZeroRatedReason
        {
            get { return zeroRatedReason; }
            set { zeroRatedReason = value; }
        }

        private string noVATReason;

        public string NoVatReason
        {
            get { return noVATReason; }
            set { noVATReason = value; }
        }

        private string creditNoteInstructionNote;


        public string CreditNoteInstructionNote
        {
            get { return creditNoteInstructionNote; }
            set { creditNoteInstructionNote = value; }
        }

        private int printForm;


        public int PrintForm
        {
            get { return printForm; }
            set { printForm = value; }
        }

        /// <summary>
        /// PreviousReceiptHash is carried as an opaque string; this class neither computes it nor
        /// compares it with OfflineSignProperties.Hash.
        /// </summary>
        private string previousReceiptHash;

        public string PreviousReceiptHash
        {
            get { return previousReceiptHash; }
            set { previousReceiptHash = value; }
        }

        /// <summary>
        /// Only records the flag; no item price, tax or total is adjusted because of it here.
        /// </summary>
        private bool isItemsPriceTaxInclusive;


        public bool IsItemsPriceTaxInclusive
        {
            get { return isItemsPriceTaxInclusive; }
            set { isItemsPriceTaxInclusive = value; }
        }
        public string TransactionType
        {
            get;
            set;
        }
        /// <summary>
        /// Receipt-level FeeAmount is separate from each item's FeeAmount and is not summed from
        /// them.
        /// </summary>
        public decimal FeeAmount{get;set;}

        /// <summary>
        /// The field ends up referring to the caller's own list object, so later changes made
        /// through either reference are seen by both, and passing null leaves the field null.
        /// </summary>
        public void AddInvoiceItemData(List<InvoiceItemData> InvoiceItems)
        {
            if (invoiceItems == null)
                invoiceItems = new List<InvoiceItemData>();
            invoiceItems = InvoiceItems;
        }

        /// <summary>
        /// RefInvoiceDetails can list several referenced documents and is independent of the single
        /// ReferenceInvoiceNumber and ReferenceReceiptId values.
        /// </summary>
        public ReferenceDetails[] RefInvoiceDetails { get; set; }

        /// <summary>
        /// Array form of the line items, stored separately from the lstInvoiceItems list;
        /// AddInvoiceItemData does not touch it.
        /// </summary>
        public InvoiceItemData[] InvoiceItems { get; set;  }
    }
}
