/*
 * Holds one tax rate's figures as decimals: the rate, net amount and tax value, each freely
 * settable, plus a read-only TurnOver computed on every read. As a struct it is copied on
 * assignment, so changing a copy leaves the original untouched.
 */
namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// VatValues is a struct which used to store tax type value and send it
    /// to REST backend
    /// </summary>
    public struct VatValues
    {
        private decimal _rate;
        private decimal _net;
        private decimal _value;

        public decimal Rate
        {
            get
            {
                return _rate;
            }
            set
            {
                _rate = value;
            }
        }

        public decimal Net
        {
            get
            {
                return _net;
            }
            set
            {
                _net = value;
            }
        }

        public decimal Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Net 100.00 and Value 15.00 give 115.00; Rate is not used.
        /// </summary>
        public decimal TurnOver
        {
            get
            {
                return (Net + Value);
            }
        }
    }
}
