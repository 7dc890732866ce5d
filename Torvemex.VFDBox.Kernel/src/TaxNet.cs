/*
 * Holds eight Net amounts and eight WR amounts, one of each per tax slot, all as decimals with
 * plain properties and no logic.
 */
namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Each of the eight tax slots has a Net and a WR value, paired only by the number in their
    /// names; nothing in the code links a slot's two values.
    /// </summary>
    public class TaxNet
    {
        #region Private members

        /// <summary>
        /// Every slot starts at zero, so a slot that was never assigned reads as 0 and can't be
        /// told apart from one set to 0.
        /// </summary>
        private decimal tax1Net = 0;
        private decimal tax2Net = 0;
        private decimal tax3Net = 0;
        private decimal tax4Net = 0;
        private decimal tax5Net = 0;
        private decimal tax6Net = 0;
        private decimal tax7Net = 0;
        private decimal tax8Net = 0;
      
        /// <summary>
        /// WR totals in the same eight slots as the Net fields, also starting at zero.
        /// </summary>
        private decimal tax1NetWR = 0;
        private decimal tax2NetWR = 0;
        private decimal tax3NetWR = 0;
        private decimal tax4NetWR = 0;
        private decimal tax5NetWR = 0;
        private decimal tax6NetWR = 0;
        private decimal tax7NetWR = 0;
        private decimal tax8NetWR = 0;
        #endregion

        /// <summary>
        /// The setter stores the value unchanged, with no rounding and no sign check, and the
        /// getter returns it as stored.
        /// </summary>
        public decimal TAX1Net
        {
            set { tax1Net = value; }
            get { return tax1Net; }
        }

        public decimal TAX2Net
        {
            set { tax2Net = value; }
            get { return tax2Net; }
        }
        public decimal TAX3Net
        {
            set { tax3Net = value; }
            get { return tax3Net; }
        }
        public decimal TAX4Net
        {
            set { tax4Net = value; }
            get { return tax4Net; }
        }
        public decimal TAX5Net
        {
            set { tax5Net = value; }
            get { return tax5Net; }
        }
        public decimal TAX6Net
        {
            set { tax6Net = value; }
            get { return tax6Net; }
        }
        public decimal TAX7Net
        {
            set { tax7Net = value; }
            get { return tax7Net; }
        }
        public decimal TAX8Net
        {
            set { tax8Net = value; }
            get { return tax8Net; }
        }
     
        /// <summary>
        /// Same plain store and return as the Net properties, for the WR value of slot 1.
        /// </summary>
        public decimal TAX1NetWR
        {
            set { tax1NetWR = value; }
            get { return tax1NetWR; }
        }

        public decimal TAX2NetWR
        {
            set { tax2NetWR = value; }
            get { return tax2NetWR; }
        }
        public decimal TAX3NetWR
        {
            set { tax3NetWR = value; }
            get { return tax3NetWR; }
        }
        public decimal TAX4NetWR
        {
            set { tax4NetWR = value; }
            get { return tax4NetWR; }
        }
        public decimal TAX5NetWR
        {
            set { tax5NetWR = value; }
            get { return tax5NetWR; }
        }
        public decimal TAX6NetWR
        {
            set { tax6NetWR = value; }
            get { return tax6NetWR; }
        }
        public decimal TAX7NetWR
        {
            set { tax7NetWR = value; }
            get { return tax7NetWR; }
        }
        public decimal TAX8NetWR
        {
            set { tax8NetWR = value; }
            get { return tax8NetWR; }
        }
    }
}
