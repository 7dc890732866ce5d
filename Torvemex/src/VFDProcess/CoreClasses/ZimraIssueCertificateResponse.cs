/*
 * Reply holding a private key, certificate and operation id, plus inherited error fields.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraIssueCertificateResponse : ZimraCommonErrorResponse
    {
        public string PrivateKey;
        public string Certificate;
        public string OperationID;
    }
}
