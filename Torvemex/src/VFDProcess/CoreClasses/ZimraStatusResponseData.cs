/*
 * Fiscal-day status reply: an integer status with its message, a reconciliation mode, a closing
 * state and closing error, the last receipt and day numbers, and a server signature with its hash
 * and certificate thumbprint. Scalars are properties over private fields, while the counter and
 * document-quantity arrays are public fields; Newtonsoft.Json serializes both kinds. Values such
 * as LastFiscalDayNo are kept as text and never parsed here.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraStatusResponseData : ZimraCommonErrorResponse
    {
        private string _operationid;
        /// <summary>
        /// Backs FiscalDayStatus; its integer codes are not interpreted in this class, and zero is
        /// also what an omitted value produces.
        /// </summary>
        private int _fiscaldaystatus;
        private string _fiscaldaystatusmsg;
        private int _fiscaldayreconciliationmode;
        /// <summary>
        /// Backs FiscalDayClosed, kept as a string rather than a bool or DateTime, so its content
        /// passes through as received.
        /// </summary>
        private string _fiscaldayclosed;
        /// <summary>
        /// Backs LastReceiptGlobalNo; the JSON name comes from the property, not from this field.
        /// </summary>
        private string _lastreceiptindex;
        private string _lastfiscaldayno;
        private string _signaturehash;
        private string _signature;
        private string _signaturecertthumbprint;
        /// <summary>
        /// Backs FiscalDayClosingErrorCode; defaults to zero when absent, the same value a reply
        /// could send explicitly.
        /// </summary>
        private int _closingerrorcode;
        private string _closingerrormessage;
        /// <summary>
        /// Either array is null when the reply omits it, so check before iterating.
        /// </summary>
        public ZimraResponseFiscalDayCounter[] FiscalDayCounters;
        public ZimraFiscalDayDocumentQuantity[] FiscalDayDocumentQuantities;

        public string OperationID
        {
            get
            {
                return _operationid;
            }

            set
            {
                _operationid = value;
            }
        }

        public int FiscalDayStatus
        {
            get
            {
                return _fiscaldaystatus;
            }

            set
            {
                _fiscaldaystatus = value;
            }
        }

        public string FiscalDayStatusMessage
        {
            get
            {
                return _fiscaldaystatusmsg;
            }

            set
            {
                _fiscaldaystatusmsg = value;
            }
        }

        /// <summary>
        /// Integer mode with no meaning assigned here; zero when not supplied.
        /// </summary>
        public int FiscalDayReconciliationMode
        {
            get
            {
                return _fiscaldayreconciliationmode;
            }

            set
            {
                _fiscaldayreconciliationmode = value;
            }
        }

        public string FiscalDayClosed
        {
            get
            {
                return _fiscaldayclosed;
            }

            set
            {
                _fiscaldayclosed = value;
            }
        }

        public string LastReceiptGlobalNo
        {
            get
            {
                return _lastreceiptindex;
            }

            set
            {
                _lastreceiptindex = value;
            }
        }
        
        public string LastFiscalDayNo
        {
            get
            {
                return _lastfiscaldayno;
            }

            set
            {
                _lastfiscaldayno = value;
            }
        }

        /// <summary>
        /// The hash, signature and thumbprint are stored as separate strings; nothing here verifies
        /// one against another.
        /// </summary>
        public string FiscalDayServerSignatureHash
        {
            get
            {
                return _signaturehash;
            }

            set
            {
                _signaturehash = value;
            }
        }

        public string FiscalDayServerSignature
        {
            get
            {
                return _signature;
            }

            set
            {
                _signature = value;
            }
        }

        public string FiscalDayServerSignatureCertificateThumbprint
        {
            get
            {
                return _signaturecertthumbprint;
            }

            set
            {
                _signaturecertthumbprint = value;
            }
        }

        public int FiscalDayClosingErrorCode
        {
            get
            {
                return _closingerrorcode;
            }

            set
            {
                _closingerrorcode = value;
            }
        }

        public string FiscalDayClosingErrorMessage
        {
            get
            {
                return _closingerrormessage;
            }

            set
            {
                _closingerrormessage = value;
            }
        }
    }
}
