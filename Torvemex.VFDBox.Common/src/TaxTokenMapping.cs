/*
 * Holds one tax token mapping as plain properties, each reading and writing its own private field
 * with no validation.
 */
namespace Torvemex.VFDBox.Common
{
    #region Tax Token Mapping Entity Class

    public class TaxTokenMapping
    {
        /// <summary>
        /// DeleteText starts as "Delete" so each new mapping has that text without a caller setting
        /// it; every other field keeps its default, 0 or null.
        /// </summary>
        public TaxTokenMapping()
        {
            _deleteText = "Delete";
        }

        #region Properties

        private long _id;

        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }


        private int _taxToken;

        public int TaxToken
        {
            get { return _taxToken; }
            set { _taxToken = value; }
        }

        private string _taxtokenName;

        public string TaxTokenName
        {
            get { return _taxtokenName; }
            set { _taxtokenName = value; }
        }

        private string _deleteText;
        public string DeleteText
        {
            get { return _deleteText; }
            set { _deleteText = value; }
        }
        
        private string _taxType;

        public string TaxType
        {
            get { return _taxType; }
            set { _taxType = value; }
        }
        private string _taxName;

        public string TaxName
        {
            get { return _taxName; }
            set { _taxName = value; }
        }
        /// <summary>
        /// TaxPercentage is a decimal with no range check, so any value, negative or above 100, is
        /// stored as given.
        /// </summary>
        private decimal _taxPercentage;

        public decimal TaxPercentage
        {
            get { return _taxPercentage; }
            set { _taxPercentage = value; }
        }




      #endregion

    }


    #endregion
}
