/*
 * Constants of the FIRS sign plug-in: result and upload codes, date formats, the gateway's sign
 * endpoint and header names, and the server's receipt status and IRN error codes.
 */
using Torvemex.VFDProcess.Core;

namespace VFDAPIFIRSSignProcess
{
    public static class VFDProcessConstants
    {
        public const int SUCCESS_CODE = 0;
        public const int SUCCESS = 1;
        public const int NOT_UPLOADED = 0;
        public const int UPLOADED_TO_IRS = 1;
        public const string INVOICE_DATE_FORMAT = "yyyy-MM-dd";
        public const string INVOICE_TIME_FORMAT = "HH:mm:ss";
        public const decimal decimalZero = 0M;

        public enum DataLength
        {
            ZERO = 0
        }

        public enum IRNErrorConstants
        {
            IRN_ALREADY_EXISTS_FOR_ANOTHER_INVOICE = 1009
        }

        public const string FIRS_AUTHORIZATION_HEADER_KEY = "access-key";
        public const string FIRS_CLIENT_ID_HEADER_KEY = "client-id";
        public const string FIRS_LICENSE_EXPIRY_DATE_HEADER_KEY = "license-expiry-date";
        public const string FIRS_LICENSE_EXPIRY_DATE_DEFAULT_VALUE = "";
        public const string FIRS_BASEURL = "https://demo.taxgateway.example/firs/api/";
        public static string URLCommonName { get { return Global.ServerUrl(FIRS_BASEURL); } }
        public const string FIRS_ENDPOINT_SIGN = "invoice/sign";
        public const string CONTENT_TYPE_JSON = "application/json";
        public const string POST_REQUEST_METHOD = "POST";
    }

    /// <summary>
    /// The gateway's receipt_status of a signed invoice.
    /// </summary>
    public enum ReceiptStatus
    {
        RECEIPT_FISCALIZED = 1
    }
}
