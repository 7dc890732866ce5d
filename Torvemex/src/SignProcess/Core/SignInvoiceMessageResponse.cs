/*
 * Carries the result of signing one invoice back to the caller. Public fields hold what the fiscal
 * device returns: serial number, digest, signature, hash, and the daily and cumulative counters.
 * Auto-properties hold the tax authority details: receipt identifiers, QR address, batch and test
 * flags, upload state, status and warnings. Nothing here fills or checks these members; the
 * signing code sets them and readers interpret them.
 */
using System;

using Torvemex.VFDProcess.Core;

namespace Torvemex.SignProcess.Core
{
    [Serializable()]
    public class SignInvoiceMessageResponse : BaseInvoiceResponse
    {
        /// <summary>
        /// Explicitly starts as not successful and not uploaded, with no receipt status update
        /// pending. These equal the C# defaults, so every other member also starts as null, zero or
        /// false.
        /// </summary>
        public SignInvoiceMessageResponse()
        {
            this.Success = 0;
            this.IsUploaded = 0;
            this.IsReceiptStatusRequiredToBeUpdated = false;
        }


        //For Fiscal Device

        public int Success;
        public bool bSendEj;
        public string SerialNumber;
        public string DataBuffer;
        public string RxDigest;
        public string SigNatureString;
        public string Hash;
        /// <summary>
        /// Both counters are long, so they can hold values beyond the int range.
        /// </summary>
        public long DailyInvoiceNo;
        public long CumulativeInvoiceNo;
        public string RxDateTime;





        //For Zimra (general)
        public string InvoiceNum
        {
            get;
            set;
        }

        public string TaxpayerTin
        {
            get;
            set;
        }

        public string QrURL
        {
            get;
            set;
        }

        public bool isPartOfBatch
        {
            get;
            set;
        }

        public string Identifier1
        {
            get;
            set;
        }

        public string Identifier2
        {
            get;
            set;
        }

        public bool bIsTestMode
        {
            get;
            set;
        }

        public bool bIsDuplicateSign
        {
            get;
            set;
        }

        public int IsUploaded
        {
            get;
            set;
        }

        public bool IsReceiptStatusRequiredToBeUpdated
        {
            get;
            set;
        }

        public string UniqueReceiptNumber
        {
            get;
            set;
        }

        public string GrandTotalDifferenceMessage
        {
            get;
            set;
        }

        public string WarningMessage
        {
            get;
            set;
        }
        public string ReceiptId
        {
            get;
            set;
        }

        public string SigNatureStringToBePrinted
        {
            get;
            set;
        }

        public int ReceiptStatus
        {
            get;
            set;
        }
        public int WarningCode
        {
            get;
            set;

        }

    }
}
