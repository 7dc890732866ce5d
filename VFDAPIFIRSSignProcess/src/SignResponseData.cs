/*
 * Signing result: the issued irn and qr_code, a numeric warning with its text, a receipt status
 * code and an is_duplicate flag.
 */
namespace VFDAPIFIRSSignProcess
{
    public class SignResponseData
    {
        public string irn { get; set; }
        public string qr_code { get; set; }
        public int warning_code { get; set; }
        public string warning { get; set; }
        public int receipt_status { get; set; }
        public bool is_duplicate { get; set; }
    }
}
