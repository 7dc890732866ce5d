/*
 * Server certificate reply; Certificate is a string array, not one string, and validity stays
 * text.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraServerCertificateResponse : ZimraCommonErrorResponse
    {
        public string OperationID;
        public string[] Certificate;
        public string CertificateValidTill;
    }
}
