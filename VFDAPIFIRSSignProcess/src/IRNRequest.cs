/*
 * JSON shapes for requesting an invoice reference number and for receiving it back in irn.
 */
namespace VFDAPIFIRSSignProcess
{
    public class IRNRequest
    {
        public string invoice_number { get; set; }
        public string merchant_service_id { get; set; }
        public string invoice_date { get; set; }
    }
    public class IRNResponse
    {
        public string irn { get; set; }
    }
}
