using System;
namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Carries whole db row data for a invoice during digest generation process on client side.
    /// </summary>
    [Serializable()]
    public class SignInvoiceMessage
    {
        public SignInvoiceMessage()
        {
            bIsTestMode = false;
        }

        public SignInvoiceMessage(bool bIsTestMode)
        {
            this.bIsTestMode = bIsTestMode;
        }

        public string InvoiceNum { set; get; }
        public string TaxpayerTin { set; get; }
        public bool isPartOfBatch { set; get; }
        public string Identifier1 { set; get; }
        public string Identifier2 { set; get; }
        public decimal TotalGross { set; get; } // new Added for B2C(Total)
        // new Total Tax Gross for B2C(Total SGST + CGST + UGST +IGST + CESS)
        public decimal TotalTaxGross { set; get; } 
        public bool bIsTestMode;
    }

    /// <summary>
    /// Carries response from the sign_invoice command to the Cloud.
    /// </summary>
    [Serializable()]
    public class SignInvoiceMessageResponse
    {
        public SignInvoiceMessageResponse()
        {
            Answer = ESDCommMessageAnswer.UNKNOWN;
        }

        public string InvoiceNum { set; get; }
        public string TaxpayerTin { set; get; }
        public string QrURL { set; get; }
        public bool isPartOfBatch { set; get; }
        public string Identifier1 { set; get; }
        public string Identifier2 { set; get; }
        public ESDCommMessageAnswer Answer;
        public int ResponseCode;
        public string ResponseCodeText;
        public bool bSendEj;
        public bool bIsTestMode { set; get; }
        public string SerialNumber;

        // ESD B2C access keys
        public string DataBuffer;
        public string RxDigest;
        public string SigNatureString;
        public long DailyInvoiceNo;
        public long CumulativeInvoiceNo;
        public string RxDateTime;
        public bool bIsDuplicateSign { set; get; }
	}

    /// <summary>
    /// Class containing the invoice digest for a B2B or an SEZWOP invoice. A list of items of this class is passed to SignInvoiceMessageRequest class.
    /// </summary>
    [Serializable()]
    public class SignRequestInvoiceB2bItem
    {
        public string HSN;
        public decimal[] TaxRate;
        public decimal[] TaxAmount;
        public decimal TaxableAmount;//CDN Debit notes, Base value
	}

    /// <summary>
    /// Class containing the invoice digest for a CDN invoice. A list of items of this class is passed to SignInvoiceMessageRequest class.
    /// </summary>
    [Serializable()]
    public class SignRequestInvoiceCdnItem
    {
        public string CdnNumber;
        public string CdnDate;
        public string OrginalInvoiceNumber;
        public string InvoiceDate;
        public decimal DiffentialValue;
        public decimal[] TaxRate;
        public decimal[] TaxAmount;
    }
}
