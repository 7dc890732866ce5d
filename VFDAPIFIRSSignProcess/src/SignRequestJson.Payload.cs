/*
 * Full receipt payload for signing: seller and service identifiers, receipt number and type, date
 * and time, both parties, referenced invoices, item lines, the tax breakdown and totals.
 */
using System.Collections.Generic;

namespace VFDAPIFIRSSignProcess
{
    public class SignRequestJson
    {
        public string vendor_tin { get; set; }
        public string business_id { get; set; }
        public string service_id { get; set; }
        public string receipt_number { get; set; }
        public int receipt_type { get; set; }
        public string currency { get; set; }
        public string date { get; set; }
        public string time { get; set; }
        public string invoice_kind { get; set; }
        public AccountingCustomerParty accounting_customer_party { get; set; }
        public AccountingSupplierParty accounting_supplier_party { get; set; }
        /// <summary>
        /// These lists stay null unless set, and Newtonsoft.Json by default writes a null list as
        /// JSON null, not as an empty array.
        /// </summary>
        public List<ReferenceDetails> reference_details { get; set; }
        public List<Items> items { get; set; }
        public List<Tax> taxes { get; set; }
        /// <summary>
        /// subtotal, subtotal_discount, subtotal_fee and total are decimal so that sums keep exact
        /// cents.
        /// </summary>
        public decimal subtotal { get; set; }
        public decimal subtotal_discount { get; set; }
        public decimal subtotal_fee { get; set; }
        public decimal total { get; set; }
        public string qr { get; set; }
        public string irn { get; set; }
    }
}
