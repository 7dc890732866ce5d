/*
 * Carries the inputs of a receipt-signing request on top of the shared RequestParams fields. These
 * cover the sale's identity, how prices and discounts are to be read, the device's serial, fiscal
 * and inventory numbers, and the certificate and public key text. The constructor sets only
 * SaleIdentifier and IsPriceTaxincluding to empty strings. Every other string starts as null, and
 * every number or flag starts at zero or false, so callers must fill what their request needs.
 */
using System.Collections.Generic;
using System.Linq;
using Torvemex.SignProcess.Core;

namespace Torvemex.VFDProcess.Core
{
    public class SignRequestParams : RequestParams
    {
        public SignRequestParams()
        {
            this.SaleIdentifier = string.Empty;
            // The flag is held as text, so besides the two documented values an empty string is a
            // third state meaning nothing was given.
            this.IsPriceTaxincluding = string.Empty;
        }

        /// <summary>
        /// Starts as an empty string, never null, after construction, so it can be compared or
        /// concatenated without a null check.
        /// </summary>
        public string SaleIdentifier { get; set; }

        /// <summary>
        /// True - Price include tax, False - Price tax exculsive
        /// </summary>
        public string IsPriceTaxincluding { get; set; }

        /// <summary>
        /// On Item level fix - 0 and dyanmic - 1
        /// </summary>
        public int ItemDiscountType { get; set; }

        /// <summary>
        /// Device serial number
        /// </summary>
        public string Serial { get; set; }

        /// <summary>
        /// Device fiscal serial number
        /// </summary>
        public string FiscalNumber { get; set; }

        /// <summary>
        /// Inventory ID
        /// </summary>
        public int DeviceInvNumber { get; set; }

        /// <summary>
        /// Fiscal device Serila number() Which we get from Fiscalization Process
        /// </summary>
        public string LabelCUSerialNumber { get; set; }

        /// <summary>
        /// Fiscal device Invoice Number() Which we get from Fiscalization Process
        /// </summary>
        public string LabelCUInvoiceNumber { get; set; }

        /// <summary>
        /// Discount type - Full Item Discount - 0, Subtotal Discount - 1
        /// </summary>
        public int IsFullItemDiscountSubtotalDiscount { get; set; }

        /// <summary>
        /// Discount type - DiscountOnGrandtotal - 0, DiscountOnLineLevel - 1
        /// </summary>
        public bool IsDiscountOnGrandtotal { get; set; }

        /// <summary>
        /// Zimra - It should be false (Always) - Below transfer to offline process
        /// </summary>
        public bool IsReceiptValidationRequired { get; set; }

        /// <summary>
        /// Duplicate receipt - List detials for duplicate
        /// </summary>
        public bool IsDuplicateReceipt { get; set; }

        /// <summary>
        /// Identigy unique device with normal receipt numbering
        /// </summary>
        public string BusinessID { get; set; }

        /// <summary>
        /// Id received from Accepting device to device
        /// </summary>
        public string ServiceId { get; set; }

        /// <summary>
        /// The certificate PKCS#10 PEM encoded with new lines in the place of the carriage return
        /// </summary>
        public string Certificate { get; set; }

        /// <summary>
        /// Public Key to fiscalise device whice came from invoke dock
        /// </summary>
        public string PublicKey { get; set; }
    }
}
