/*
 * Returns the result of a signing request: a signature string, QR data and an error text.
 */
namespace Torvemex.VFDBox.Common.VFDZero
{
    public class SignResponseJson
    {
        public SignResponseJson(){}
        /// <summary>
        /// Returns the signed Hash code.
        /// </summary>
        string _signature;
        public string Signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        /// <summary>
        /// Will return the QR Code.
        /// </summary>
        string _qr;
        public string QR
        {
            get { return _qr; }
            set { _qr = value; }
        }

        /// <summary>
        /// Returns the Error Message if any, accurred during signing.
        /// </summary>
        string _error;
        /// <summary>
        /// All three start null and nothing here sets them, so a caller checks Error as well as
        /// Signature and QR; nothing prevents both an error and a signature being present.
        /// </summary>
        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }
    }
}
