/*
 * Holds up to eight tax slots for a receipt, each a pair of decimal nett base and tax amount, all
 * defaulting to 0m.
 */
namespace Torvemex.VFDBox.Common.VFDZero
{
    public class tax
    {
        public tax() { }
        /// <summary>
        /// Slot numbers are fixed by property name, with no collection or index; nothing here maps
        /// an item's taxCode to a slot.
        /// </summary>
        decimal _tax1Nett;
        public decimal tax1Nett
        {
            get { return _tax1Nett; }
            set { _tax1Nett = value; }
        }

        /// <summary>
        /// The amount is stored, not computed from nett: with tax1Nett 100, tax1Amount stays 0m
        /// until a caller sets it.
        /// </summary>
        decimal _tax1Amount;
        public decimal tax1Amount
        {
            get { return _tax1Amount; }
            set { _tax1Amount = value; }
        }

        decimal _tax2Nett;
        public decimal tax2Nett
        {
            get { return _tax2Nett; }
            set { _tax2Nett = value; }
        }

        decimal _tax2Amount;
        public decimal tax2Amount
        {
            get { return _tax2Amount; }
            set { _tax2Amount = value; }
        }

        decimal _tax3Nett;
        public decimal tax3Nett
        {
            get { return _tax3Nett; }
            set { _tax3Nett = value; }
        }

        decimal _tax3Amount;
        public decimal tax3Amount
        {
            get { return _tax3Amount; }
            set { _tax3Amount = value; }
        }

        decimal _tax4Nett;
        public decimal tax4Nett
        {
            get { return _tax4Nett; }
            set { _tax4Nett = value; }
        }

        decimal _tax4Amount;
        public decimal tax4Amount
        {
            get { return _tax4Amount; }
            set { _tax4Amount = value; }
        }


        /// <summary>
        /// An unused slot reads 0m, so a slot with no sales looks the same as one whose tax really
        /// is zero.
        /// </summary>
        decimal _tax5Nett;
        public decimal tax5Nett
        {
            get { return _tax5Nett; }
            set { _tax5Nett = value; }
        }

        decimal _tax5Amount;
        public decimal tax5Amount
        {
            get { return _tax5Amount; }
            set { _tax5Amount = value; }
        }

        decimal _tax6Nett;
        public decimal tax6Nett
        {
            get { return _tax6Nett; }
            set { _tax6Nett = value; }
        }

        decimal _tax6Amount;
        public decimal tax6Amount
        {
            get { return _tax6Amount; }
            set { _tax6Amount = value; }
        }

        decimal _tax7Nett;
        public decimal tax7Nett
        {
            get { return _tax7Nett; }
            set { _tax7Nett = value; }
        }

        decimal _tax7Amount;
        public decimal tax7Amount
        {
            get { return _tax7Amount; }
            set { _tax7Amount = value; }
        }

        /// <summary>
        /// No total across slots is kept; summing tax1Amount through tax8Amount is left to whoever
        /// reads this object.
        /// </summary>
        decimal _tax8Nett;
        public decimal tax8Nett
        {
            get { return _tax8Nett; }
            set { _tax8Nett = value; }
        }

        decimal _tax8Amount;
        public decimal tax8Amount
        {
            get { return _tax8Amount; }
            set { _tax8Amount = value; }
        }


    }
}
