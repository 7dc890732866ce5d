/*
 * The device-link exchange of ActivateVFDTaxPayer, written from its use there: RequestSigner.ds
 * builds the link request body from the tax payer's details (and signs it when a certificate is
 * given), LinkRequestDataResponseJson is the reply's data (serial, token, flags, registration,
 * device and receipt counters).
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

public sealed class RequestSigner
{
    private sealed class LinkRequest
    {
        public string tin; public string password; public string email; public string name;
        public string dutyroaster; public string customer;
    }

    public byte[] ds(string tin, string password, X509Certificate2 certificate, out byte[] signature, string email, string name, string taxPayerTin, string dutyRoaster, string customerName)
    {
        byte[] body = VFD.GlobalCommon.Global.Serialize(new LinkRequest { tin = taxPayerTin ?? tin, password = password, email = email, name = name, dutyroaster = dutyRoaster, customer = customerName });
        signature = null;
        if (certificate != null && certificate.HasPrivateKey)
        {
            signature = ((RSA)certificate.PrivateKey).SignData(body, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
        return body;
    }
}

namespace VFD.GlobalCommon.v1_2
{
    public class LinkRequestDataResponseJson
    {
        public string serial; public string at; public string cmp; public string cmmc; public string regnum;
        public LinkDeviceParams dev_param; public LinkReceiptParams rec_param;
    }

    public class LinkDeviceParams { public string reg_date; public long bp; public int off_qr_cnt; public string vrn; }

    public class LinkReceiptParams { public int dc; public long gc; public decimal g_total; public long znum; }
}
