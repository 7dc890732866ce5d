/*
 * Carries the data for printing one receipt: invoice identifiers, line items, totals and tax,
 * payment details, ten numbered text fields, signature values, QR content and branding. It is a
 * plain mutable container. Every amount is a preformatted string, and the lists stay null until a
 * caller assigns them.
 */
using System.Collections.Generic;

namespace Torvemex.VFDBox.Common
{
    public class PrintingData
    {
        string receiptType;
        string invoiceNum;
        string invoiceDate;
        string invoiceTime;
        /// <summary>
        /// Null until assigned, so consumers must check before iterating.
        /// </summary>
        List<Item> items;
        /// <summary>
        /// Totals are strings, so no arithmetic or rounding happens here, and the producer must
        /// keep them consistent with the items.
        /// </summary>
        string subtotal;
        string discount;
        string tax1Net;
        string tax1Val;
        string grandTotal;
        /// <summary>
        /// The single identifier and amount exist alongside the PaymentIdentifiers list; neither is
        /// derived from or kept in step with the other.
        /// </summary>
        string paymentIdentifier;
        string paymentIdentifierAmount;
        /// <summary>
        /// The flag and the data list are independent; setting IsForeignCurrency neither creates
        /// nor fills ForeignCurrencyData.
        /// </summary>
        bool isForeignCurrency;
        List<string> foreignCurrencyData;
        /// <summary>
        /// PH1–PH5 and PF1–PF5 are ten separate strings rather than a list, each with its own
        /// property, so adding another needs a new field and property.
        /// </summary>
        string pH1;
        string pH2;
        string pH3;
        string pH4;
        string pH5;
        string pF1;
        string pF2;
        string pF3;
        string pF4;
        string pF5;
        string signHash;
        string signTimeStamp;
        string signUniqueNumber;
        string taxId;
        /// <summary>
        /// The QR content is held only as text; no image is built here.
        /// </summary>
        string qRString;
        string companyNameAr;
        string brandNameAr;
        string brandNameEng;
        string duplicateMessage;
        /// <summary>
        /// This is a path string only; nothing here checks that the file exists.
        /// </summary>
        string logoPath;
        /// <summary>
        /// Null until assigned, like the other lists.
        /// </summary>
        List<PaymentIdentifier> paymentIdentifiers;

        public PrintingData()
        {
        }
        
        public string ReceiptType
        {
            get { return receiptType; }
            set { receiptType = value; }
        }

        public string InvoiceNum
        {
            get { return invoiceNum; }
            set { invoiceNum = value; }
        }

        public string InvoiceDate
        {
            get { return invoiceDate; }
            set { invoiceDate = value; }
        }

        public string InvoiceTime
        {
            get { return invoiceTime; }
            set { invoiceTime = value; }
        }

        public List<Item> Items
        {
            get { return items; }
            set { items = value; }
        }

        public string Subtotal
        {
            get { return subtotal; }
            set { subtotal = value; }
        }

        public string Discount
        {
            get { return discount; }
            set { discount = value; }
        }

        public string Tax1Net
        {
            get { return tax1Net; }
            set { tax1Net = value; }
        }

        public string Tax1Val
        {
            get { return tax1Val; }
            set { tax1Val = value; }
        }

        public string GrandTotal
        {
            get { return grandTotal; }
            set { grandTotal = value; }
        }

        public string PaymentIdentifier
        {
            get { return paymentIdentifier; }
            set { paymentIdentifier = value; }
        }

        public string PaymentIdentifierAmount
        {
            get { return paymentIdentifierAmount; }
            set { paymentIdentifierAmount = value; }
        }

        public bool IsForeignCurrency
        {
            get { return isForeignCurrency; }
            set { isForeignCurrency = value; }
        }

        public List<string> ForeignCurrencyData
        {
            get { return foreignCurrencyData; }
            set { foreignCurrencyData = value; }
        }

        public string PH1
        {
            get { return pH1; }
            set { pH1 = value; }
        }

        public string PH2
        {
            get { return pH2; }
            set { pH2 = value; }
        }

        public string PH3
        {
            get { return pH3; }
            set { pH3 = value; }
        }

        public string PH4
        {
            get { return pH4; }
            set { pH4 = value; }
        }

        public string PH5
        {
            get { return pH5; }
            set { pH5 = value; }
        }

        public string PF1
        {
            get { return pF1; }
            set { pF1 = value; }
        }

        public string PF2
        {
            get { return pF2; }
            set { pF2 = value; }
        }

        public string PF3
        {
            get { return pF3; }
            set { pF3 = value; }
        }

        public string PF4
        {
            get { return pF4; }
            set { pF4 = value; }
        }

        public string PF5
        {
            get { return pF5; }
            set { pF5 = value; }
        }

        public string SignHash
        {
            get { return signHash; }
            set { signHash = value; }
        }

        public string SignTimeStamp
        {
            get { return signTimeStamp; }
            set { signTimeStamp = value; }
        }

        /// <summary>
        /// Unlike the others, this property starts with a lowercase letter and is shorter than its
        /// field, signUniqueNumber. Code that binds by property name must use this spelling.
        /// </summary>
        public string signUniqueNum
        {
            get { return signUniqueNumber; }
            set { signUniqueNumber = value; }
        }

        public string TaxId
        {
            get { return taxId; }
            set { taxId = value; }
        }

        public string QRString
        {
            get { return qRString; }
            set { qRString = value; }
        }

        public string CompanyNameAr
        {
            get { return companyNameAr; }
            set { companyNameAr = value; }
        }

        public string BrandNameAr
        {
            get { return brandNameAr; }
            set { brandNameAr = value; }
        }

        public string BrandNameEng
        {
            get { return brandNameEng; }
            set { brandNameEng = value; }
        }

        public string DuplicateMessage
        {
            get { return duplicateMessage; }
            set { duplicateMessage = value; }
        }

        public string LogoPath
        {
            get { return logoPath; }
            set { logoPath = value; }
        }

        public List<PaymentIdentifier> PaymentIdentifiers
        {
            get { return paymentIdentifiers; }
            set { paymentIdentifiers = value; }
        }
    }
}
