/*
 * Holds eight tax percentages, one per tax slot, as decimals behind plain get/set properties.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class TaxPercent
    {
        #region private members

        /// <summary>
        /// Left at the decimal default of 0 until set, so an unassigned slot reads as a zero rate.
        /// </summary>
        private decimal taxPercent1;
        private decimal taxPercent2;
        private decimal taxPercent3;
        private decimal taxPercent4;
        private decimal taxPercent5;
        private decimal taxPercent6;
        private decimal taxPercent7;
        private decimal taxPercent8;
        #endregion

        /// <summary>
        /// The setter takes any decimal without a range check, so negative values or values above
        /// 100 are stored as given.
        /// </summary>
        public decimal TaxPercent1
        {
            set { taxPercent1 = value; }
            get { return taxPercent1; }
        }
        public decimal TaxPercent2
        {
            set { taxPercent2 = value; }
            get { return taxPercent2; }
        }
        public decimal TaxPercent3
        {
            set { taxPercent3 = value; }
            get { return taxPercent3; }
        }
        public decimal TaxPercent4
        {
            set { taxPercent4 = value; }
            get { return taxPercent4; }
        }
        public decimal TaxPercent5
        {
            set { taxPercent5 = value; }
            get { return taxPercent5; }
        }
        public decimal TaxPercent6
        {
            set { taxPercent6 = value; }
            get { return taxPercent6; }
        }
        public decimal TaxPercent7
        {
            set { taxPercent7 = value; }
            get { return taxPercent7; }
        }
        public decimal TaxPercent8
        {
            set { taxPercent8 = value; }
            get { return taxPercent8; }
        }
    }
}
