/*
 * Holds one item code entry with its name, level, tax type and two int usage values, on top of
 * whatever CustomFields provides. Each property stores and returns its own field without checks,
 * so the ints start at 0 and the strings at null until set.
 */
namespace Torvemex.VFDBox.Common
{
    public class ItemCode : CustomFields
    {
        private string _Code;
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
            }
        }

        private string _Name;
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// An int with no range check; nothing here links it to Code.
        /// </summary>
        private int _Level;
        public int Level
        {
            get
            {
                return this._Level;
            }
            set
            {
                this._Level = value;
            }
        }
        private string _TaxType;
        public string TaxType
        {
            get
            {
                return this._TaxType;
            }
            set
            {
                this._TaxType = value;
            }
        }
        private int _UseFrequently;
        public int UseFrequently
        {
            get
            {
                return this._UseFrequently;
            }
            set
            {
                this._UseFrequently = value;
            }
        }

        /// <summary>
        /// Use is separate from UseFrequently; setting one leaves the other unchanged.
        /// </summary>
        private int _Use;
        public int Use
        {
            get
            {
                return this._Use;
            }
            set
            {
                this._Use = value;
            }
        }
        
    }
}
