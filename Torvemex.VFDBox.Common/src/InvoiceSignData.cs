/*
 * Carries one invoice through signing: its identity, hash, signature, amount and dates, the
 * response code and timing, the file or byte stream it came from, QR and batch data, fiscal day
 * counters and a set of snake_case fields. Every property maps one to one onto a private field
 * with no checks, except ResponseMessage, which has no field and is derived from ResponseCode on
 * each read. Nullable ints mark values not yet known, so a null ResponseCode or IsUploaded is
 * distinct from 0.
 */
using System;

namespace Torvemex.VFDBox.Common
{
    public class InvoiceSignData
    {
        private long _id;
        private string _dateTime;
        private string _hash;
        private string _amount;
        private string _invoiceNumber;
        private string _signature;
        private string _vendorTin;
        private string _invoiceDate;
        private string _driverBIP;
        /// <summary>
        /// A public field, not a property, so code that reflects over or binds to properties alone
        /// never sees it; it starts at 0.
        /// </summary>
        public int isBatchMember = 0;
        /// <summary>
        /// Null until a response code is stored; ResponseMessage branches on this.
        /// </summary>
        private int? _responseCode;
        private bool _isTextFile;
        private string _filePath;
        private int _isTest;
        private string _responseTime;
        private int _isPortPrinting;
        /// <summary>
        /// Arrays are reference types, so the getter hands out the stored array itself and changes
        /// made through it show up in this object.
        /// </summary>
        private byte[] _invoiceStream;
        private string _qrcString;
        private string _signObj;
        private int? _isUploaded;
        private int _ZNumber;
        private int _RectType;
        private int _SaleType;
        private string _UniqueReceiptNumber;
        private string _WarningMessage;
        private long _FiscalDay;
        private string _FiscalDate;
        private int _BatchNumber;
        private string _certificateThumbprint;

        private string _control_unit_id;
        private string _internal_data;
        private string _mrc_number;
        private long _total_receipts;
        private string _vsdc_recpt_pb_ct_date;
        private long _receipt_number;
        private long _receipt_status;
        private long _warning_code;
        public InvoiceSignData() { }
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }
        public string Hash
        {
            get { return _hash; }
            set { _hash = value; }
        }
        /// <summary>
        /// Kept as a string rather than a number, so no parsing or rounding happens here and its
        /// format is whatever the caller stored.
        /// </summary>
        public string Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        public string InvoiceNumber
        {
            get { return _invoiceNumber; }
            set { _invoiceNumber = value; }
        }
        public string Signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        public string VendorTin
        {
            get { return _vendorTin; }
            set { _vendorTin = value; }
        }
        public string InvoiceDate
        {
            get { return _invoiceDate; }
            set { _invoiceDate = value; }
        }
        public string DriverBIP
        {
            get { return _driverBIP; }
            set { _driverBIP = value; }
        }
        public int? ResponseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        /// <summary>
        /// Read-only and recomputed on each get: with ResponseCode = 5 it returns
        /// Global.GetValueofError(5), and with null it returns Lang.To("Invoice sent to VSCU"), so
        /// there is no stored message to keep in sync.
        /// </summary>
        public string ResponseMessage
        {
            get
            {
                if (ResponseCode.HasValue)
                    return Global.GetValueofError(ResponseCode.Value);
                else
                    return Lang.To("Invoice sent to VSCU");
            }

        }
        /// <summary>
        /// IsTextFile and FilePath are independent; the class does not require a path when
        /// IsTextFile is true.
        /// </summary>
        public bool IsTextFile
        {
            get { return _isTextFile; }
            set { _isTextFile = value; }
        }
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        /// <summary>
        /// IsTest and IsPortPrinting are ints, default 0, with no range check.
        /// </summary>
        public int IsTest
        {
            get { return _isTest; }
            set { _isTest = value; }
        }
        public string ResponseTime 
        {
            get { return _responseTime; }
            set { _responseTime = value; }
        }
        public int IsPortPrinting
        {
            get { return (_isPortPrinting); }
            set { _isPortPrinting = (value); }
        }
        public byte[] InvoiceStream
        {
            get { return (_invoiceStream); }
            set { _invoiceStream = (value); }
        }
        public string QRCString
        {
            get { return (_qrcString); }
            set { _qrcString = (value); }
        }
        public string SignObj
        {
            get { return (_signObj); }
            set { _signObj = (value); }
        }
        /// <summary>
        /// As with ResponseCode, null here means no value has been set, which differs from any
        /// number including 0.
        /// </summary>
        public int? IsUploaded
        {
            get { return _isUploaded; }
            set { _isUploaded = value; }
        }

        public int ZNumber
        {
            get { return _ZNumber; }
            set { _ZNumber = value; }
        } 
        public int RectType
        {
            get { return _RectType; }
            set { _RectType = value; }
        } 
        public int SaleType
        {
            get { return _SaleType; }
            set { _SaleType = value; }
        }
        public string UniqueReceiptNumber
        {
            get { return _UniqueReceiptNumber; }
            set { _UniqueReceiptNumber = value; }
        }

        public string WarningMessage
        {
            get { return _WarningMessage; }
            set { _WarningMessage = value; }
        }

        /// <summary>
        /// FiscalDay is a long defaulting to 0 and FiscalDate is a separate string; neither updates
        /// the other.
        /// </summary>
        public long FiscalDay
        {
            get { return _FiscalDay; }
            set { _FiscalDay = value; }
        } 
        
        public string FiscalDate
        {
            get { return _FiscalDate; }
            set { _FiscalDate = value; }
        }

        public int BatchNumber
        {
            get { return _BatchNumber; }
            set { _BatchNumber = value; }
        }
        public string CertificateThumbprint
        {
            get { return _certificateThumbprint; }
            set { _certificateThumbprint = value; }
        }

        /// <summary>
        /// These snake_case properties follow the same field-per-property pattern; the longs
        /// default to 0 and the strings to null until set.
        /// </summary>
        public string control_unit_id
        {
            get { return _control_unit_id; }
            set { _control_unit_id = value; }
        }
        public string internal_data
        {
            get { return _internal_data; }
            set { _internal_data = value; }
        }
        public string mrc_number
        {
            get { return _mrc_number; }
            set { _mrc_number = value; }
        }
        public long total_receipts
        {
            get { return _total_receipts; }
            set { _total_receipts = value; }
        }
        public string vsdc_recpt_pb_ct_date
        {
            get { return _vsdc_recpt_pb_ct_date; }
            set { _vsdc_recpt_pb_ct_date = value; }
        }
        public long receipt_number
        {
            get { return _receipt_number; }
            set { _receipt_number = value; }
        }
        public long receipt_status
        {
            get { return _receipt_status; }
            set { _receipt_status = value; }
        }
        public long warning_code
        {
            get { return _warning_code; }
            set { _warning_code = value; }
        }
    }
}
