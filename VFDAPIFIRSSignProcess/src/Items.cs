/*
 * One invoice line as carried in SignRequestJson.items. Quantity, price, discount, fee and tax
 * values are decimals, so money amounts avoid binary rounding.
 */
namespace VFDAPIFIRSSignProcess
{
    public class Items
    {
        public string hsn_code { get; set; }
        public string product_category { get; set; }
        public decimal invoiced_quantity { get; set; }
        public string item_name { get; set; }
        public string item_desc { get; set; }
        public string item_identification { get; set; }
        public decimal item_price { get; set; }
        public decimal discount_rate { get; set; }
        public decimal discount_amount { get; set; }
        public decimal fee_rate { get; set; }
        public decimal fee_amount { get; set; }
        public string tax_code { get; set; }
        /// <summary>
        /// Tax also has tax_code and tax_percent fields, and SignRequestJson lists those Tax rows
        /// separately in taxes.
        /// </summary>
        public decimal tax_percent { get; set; }
        public decimal item_amount_total { get; set; }
        public bool is_service { get; set; }
        public string uom { get; set; }
    }
}
