/*
 * One row of the tax breakdown in SignRequestJson.taxes: a code and percent, with the net base and
 * the tax value.
 */
namespace VFDAPIFIRSSignProcess
{
    public class Tax
    {
        public string tax_code { get; set; }
        public decimal tax_percent { get; set; }
        public decimal tax_net { get; set; }
        public decimal tax_value { get; set; }
    }
}
