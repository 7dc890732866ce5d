/*
 * One day counter value, tagged with a counter type, tax ID and rate, and a money type.
 */
namespace Torvemex.VFDProcess.Core
{
    public class DayCounter
    {
        private int _CounterType;
        private int _TaxId;
        /// <summary>
        /// CounterType and MoneyType are plain ints with no meaning attached in this class, and all
        /// members start at zero. Unlike FiscalDayCounter, this class has no currency code or tax
        /// name.
        /// </summary>
        private float _TaxPercent;
        private int _MoneyType;
        private float _Value;

        public DayCounter() { }

        public int CounterType 
        {
            get { return _CounterType; }
            set { _CounterType = value; }
        }

        public int TaxId 
        {
            get { return _TaxId; }
            set { _TaxId = value; }
        }
        public float TaxPercent 
        {
            get { return _TaxPercent; }
            set { _TaxPercent = value; }
        }

        public int MoneyType 
        {
            get { return _MoneyType; }
            set { _MoneyType = value; }
        }

        public float Value 
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }
}
