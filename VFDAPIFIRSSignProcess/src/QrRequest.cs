/*
 * JSON shapes for requesting a QR code from an irn, a certificate and a public key, and for
 * receiving it as qr_code.
 */
namespace VFDAPIFIRSSignProcess
{
    public class QrRequest
    {
        public string irn { get; set; }
        public string certificate { get; set; }
        public string public_key { get; set; }
    }

    public class QRResponse
    {
        public string qr_code { get; set; }
    }
}
