/*
 * Collects everything captured from one receipt as independent auto-properties with no logic or
 * checks: customer and payee details, amounts, taxes, payments, items, currency, and flags telling
 * which tokens were seen. Amounts and dates stay as raw text, so parsing them, and any agreement
 * between fields such as SubTotal, Discount and Total, is left to the code that reads them.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class CapturedDataTags
    {
        /// <summary>
        /// This property, DiscountType, SaleType, AssumptionKey and PageSize start at zero, so zero
        /// also means the value was never set.
        /// </summary>
        public int ReceiptType { get; set; }
        public string CustName { get; set; }
        public string CustIDType { get; set; }
        public string CustIDNum { get; set; }
        public string CustTIN { get; set; }
        public string PayeeName { get; set; }
        public string PayeeID { get; set; }
        public string PayeeIDNumber { get; set; }
        /// <summary>
        /// Held as captured text. Common.ParseDecimal can turn it into a decimal; with AmountFormat
        /// 2 it first strips every character except digits, commas, dots and signs.
        /// </summary>
        public string SubTotal { get; set; }
        public string Currency { get; set; }
        public string PaymentField { get; set; }
        public Torvemex.SignProcess.Core.ServiceDetailsData ServiceDetails { get; set; }
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string PaymentMode { get; set; }
        /// <summary>
        /// Null until assigned, like PaymentDetails and InvoiceItems, so readers need a null check
        /// before looping over it.
        /// </summary>
        public TaxDetail[] Taxes { get; set; }
        /// <summary>
        /// VendorTIN, CapturedVendorTIN and VendorTINForChecks are separate slots, and nothing here
        /// keeps them equal.
        /// </summary>
        public string VendorTIN { get; set; }
        public string CapturedVendorTIN { get; set; }
        public string VendorTINForChecks { get; set; }
        public string capturedCustomerTIN { get; set; }
        public string Total { get; set; }
        public string Discount { get; set; }
        public int DiscountType { get; set; }
        public string ReferenceInvoiceNumber { get; set; }
        public int SaleType { get; set; }
        public string WayInvoiceNum { get; set; }
        public string ReferenceID { get; set; }
        public bool IsSaleTypeAmbiguous { get; set; }
        /// <summary>
        /// The Is...Available and Is...Captured flags default to false and are set independently of
        /// the values they refer to, so a flag can be true while its value is still null.
        /// </summary>
        public bool IsSubtotalTokenAvailable { get; set; }
        public bool IsPaymentModeTokenAvailable { get; set; }
        public bool IsSubtotalDiscountTokenAvailable { get; set; }
        public bool IsCurrencyTokenAvailable { get; set; }
        public bool IsAnyTaxNetCaptured { get; set; }
        public bool IsAnyTaxValCaptured { get; set; }
        public bool IsExNetCaptured { get; set; }
        public string ReceiptContents { get; set; }
        public int AssumptionKey { get; set; }
        public string Cashier { get; set; }
        /// <summary>
        /// Stored as text like the other amounts, and no check ties it to Total or ChangeAmount.
        /// </summary>
        public string TanderedAmount { get; set; }
        public string ChangeAmount { get; set; }
        public string CustomerCountry { get; set; }
        public string CustomerRegion { get; set; }
        public string CustomerCity { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerType { get; set; }
        public string CustomerBuildingNumber { get; set; }
        public string CustomerPlotIdentification { get; set; }
        public string CustomerPostalZone { get; set; }
        public string CustomerVATNumber { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerTelephone { get; set; }
        public string CustomerBusinessDescription { get; set; }
        public string TaxFreeReason { get; set; }
        public string ZeroRatedReason { get; set; }
        public string NotSubjectToVatReason { get; set; }
        public string CreditNoteInstructionNote { get; set; }
        public bool IsDiscountOnGrandtotal { get; set; }
        public string ExportHSNIndex { get; set; }
        public string ExportHSN { get; set; }
        public string SalesSpecificHSN { get; set; }
        public string SalesSpecificHSNId { get; set; }
        public string SalesSpecificHSNTaxType { get; set; }
        public string SalesSpecificHSNTaxRate { get; set; }
        public string CurrencyExchangeRate { get; set; }
        public bool IsCurrencyExcRateTokenAvailable { get; set; }
        public bool IsItemGridEndTokenExist { get; set; }
        public bool IsVirtualItem1Found { get; set; }
        public int PageSize { get; set; }
        public string SummaryItem { get; set; }
        public bool ISCustomerTINExist { get; set; }
        public string InvoiceTime { get; set; }
        public bool IsInvoiceTimeExist { get; set; }
        public PaymentDetail[] PaymentDetails { get; set; }
        public Item[] InvoiceItems { get; set; }
        public OtherTaxes OtherTaxes { get; set; }

        /// <summary>
        /// Keys of the additional values (a reason after '#') that Validation reads when a tax
        /// reason was not captured.
        /// </summary>
        public enum TokensForXTAddition
        {
            ZERO_RATED_REASON = 1,
            TAX_FREE_REASON = 2,
            NO_VAT_REASON = 3
        }
    }
}
