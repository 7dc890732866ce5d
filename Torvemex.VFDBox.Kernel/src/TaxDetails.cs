/*
 * Describes one tax by its type, rate, identifier and name, using plain get/set properties.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class TaxDetails
    {
        #region private members

        private string taxType;
        private decimal taxRate;
        private string taxId;
        private string taxName;
        #endregion

        public string TaxType
        {
            set { taxType = value; }
            get { return taxType; }
        }
        /// <summary>
        /// The rate is a decimal stored as given; nothing here says whether it is a percent or a
        /// fraction, and no range is enforced.
        /// </summary>
        public decimal TaxRate
        {
            set { taxRate = value; }
            get { return taxRate; }
        }
        public string TaxId
        {
            set { taxId = value; }
            get { return taxId; }
        }
        public string TaxName
        {
            set { taxName = value; }
            get { return taxName; }
        }

    }
}
