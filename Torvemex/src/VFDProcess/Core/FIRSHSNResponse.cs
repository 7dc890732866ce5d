/*
 * Extends the tariff-code record with a heading number, a tariff category, tariff text and a
 * VAT-exemption flag. It derives from HSN rather than BaseResponse, so it carries no status code
 * or error message.
 */
namespace Torvemex.VFDProcess.Core
{
    public class FIRSHSNResponse : HSN
    {
        private string HeadingNo;
        private string TariffCat;
        private string strTariff;
        /// <summary>
        /// Defaults to false, so a record whose exemption was never set reads as not exempt.
        /// </summary>
        private bool booVatExempt;
        
        public string HeadingNumber
        {
            get
            {
                return HeadingNo;
            }
            set
            {
                HeadingNo = value;
            }
        }
        public string TariffCategory
        {
            get
            {
                return TariffCat;
            }
            set
            {
                TariffCat = value;
            }
        }
        public string Tariff
        {
            get
            {
                return strTariff;
            }
            set
            {
                strTariff = value;
            }
        }
        public bool IsVatExempt
        {
            get
            {
                return booVatExempt;
            }
            set
            {
                booVatExempt = value;
            }
        }
    }
}
