/*
 * Holds one invoice's outcome, namely number, result, reason, authorised hash, QR string and date,
 * as plain string properties with no checks. The XML attributes shape serialization: Number
 * becomes an attribute of the element rather than a child element, and Date is left out of the XML
 * entirely, so it is lost on a serialize-then-deserialize round trip.
 */
namespace Torvemex.VFDBox.Common
{
    public class Invoice
    {
        private string _Number;
        [System.Xml.Serialization.XmlAttribute]
        public string Number
        {
            get
            {
                return this._Number;
            }
            set
            {
                this._Number = value;
            }
        }

        /// <summary>
        /// Result and Reason are free text; the class does not tie them together.
        /// </summary>
        private string _Result;
        public string Result
        {
            get
            {
                return this._Result;
            }
            set
            {
                this._Result = value;
            }
        }

        private string _Reason;
        public string Reason
        {
            get
            {
                return this._Reason;
            }
            set
            {
                this._Reason = value;
            }
        }

        private string _AuthorisedHash;
        public string AuthorisedHash
        {
            get
            {
                return this._AuthorisedHash;
            }
            set
            {
                this._AuthorisedHash = value;
            }
        }
        private string _QRCString;
        public string QRCString
        {
            get
            {
                return this._QRCString;
            }
            set
            {
                this._QRCString = value;
            }
        }
        private string _Date;
        /// <summary>
        /// Date still works in memory; only XML serialization skips it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                this._Date = value;
            }
        }
    }
}
