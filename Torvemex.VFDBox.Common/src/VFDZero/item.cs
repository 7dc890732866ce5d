/*
 * Describes one receipt line: identifiers, text, quantity, unit price, a stored total, a tax code
 * and a discount, each a plain get/set field.
 */
namespace Torvemex.VFDBox.Common.VFDZero
{
    public class item
    {

        public item() { }
        string _code;
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        string _hs;
        public string HS
        {
            get { return _hs; }
            set { _hs = value; }
        }

        string _ean;
        public string EAN
        {
            get { return _ean; }
            set { _ean = value; }
        }


        string _description;
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }


        /// <summary>
        /// qty, price, total and discount are decimals that default to 0m. total is not computed,
        /// so with qty 2 and price 5 it stays 0 until a caller sets 10 or another figure.
        /// </summary>
        decimal _qty;
        public decimal qty
        {
            get { return _qty; }
            set { _qty = value; }
        }

        decimal _price;
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }

        decimal _total;
        public decimal total
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// Stored as a string; nothing here links it to a slot of tax.
        /// </summary>
        string _taxCode;
        public string taxCode
        {
            get { return _taxCode; }
            set { _taxCode = value; }
        }


        decimal _discount;
        public decimal discount
        {
            get { return _discount; }
            set { _discount = value; }
        }


    }
}
