/*
 * Tax authority reply to verifying a receipt signed offline, giving the receipt ID, server date,
 * operation ID and certificate thumbprint on top of the common error fields.
 */
using Torvemex.VFDProcess.CoreClasses;

namespace Torvemex.SignProcess.Core
{
    public class ZimraVerifyOfflineSignedReceiptResponse : ZimraCommonErrorResponse
    {
        private int _ReceiptID;
        /// <summary>
        /// The server date is kept as the received string and is not parsed here; ReceiptID stays 0
        /// unless it is set.
        /// </summary>
        private string _ServerDate;
        private string _OperationID;
        private string _CertificateThumbPrint;

        public ZimraVerifyOfflineSignedReceiptResponse() { }
        
        public int ReceiptID
        {
            get { return _ReceiptID; }
            set { _ReceiptID = value; }
        }

        public string ServerDate
        {
            get { return _ServerDate; }
            set { _ServerDate = value; }
        }

        public string OperationID
        {
            get { return _OperationID; }
            set { _OperationID = value; }
        }

        public string CertificateThumbPrint
        {
            get { return _CertificateThumbPrint; }
            set { _CertificateThumbPrint = value; }
        }
    }
}
