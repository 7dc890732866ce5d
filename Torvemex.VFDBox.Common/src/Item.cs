/*
 * Holds one receipt line as four strings: quantity, description, a second description ItemDescAr,
 * and amount. Qty and Amount are strings, so nothing here parses, checks or totals them, and an
 * empty or non-numeric value is stored as given.
 */
namespace Torvemex.VFDBox.Common
{
    public class Item
    {
        private string _Qty;
        public string Qty
        {
            get
            {
                return this._Qty;
            }
            set
            {
                this._Qty = value;
            }
        }

        private string _ItemDesc;
        public string ItemDesc
        {
            get
            {
                return this._ItemDesc;
            }
            set
            {
                this._ItemDesc = value;
            }
        }

        /// <summary>
        /// Separate from ItemDesc; setting one leaves the other unchanged.
        /// </summary>
        private string _ItemDescAr;
        public string ItemDescAr
        {
            get
            {
                return this._ItemDescAr;
            }
            set
            {
                this._ItemDescAr = value;
            }
        }

        private string _Amount;
        public string Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this._Amount = value;
            }
        }
    }
}
