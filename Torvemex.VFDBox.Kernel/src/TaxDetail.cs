/*
 * Keeps a tax's net and value as unparsed strings, so any numeric conversion is left to whoever
 * reads them.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class TaxDetail
    {
        #region private members

        private string taxNet;
        private string taxVal;

        #endregion

        public string TaxNet
        {
            set { taxNet = value; }
            get { return taxNet; }
        }

        public string TaxVal
        {
            set { taxVal = value; }
            get { return taxVal; }
        }
    }
}
