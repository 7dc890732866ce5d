/*
 * Holds an extra text line to print on a receipt copy: the text, the copy number it belongs to and
 * its font size, plus the position data inherited from TextPosition. Initialize first sets the
 * base defaults, then zeroes the copy number and font size and empties the text. Equality and
 * hashing combine these three values with the base class result, so two instances are equal only
 * when both their own fields and their TextPosition parts match.
 */
namespace Torvemex.VFDBox.Common.Xml
{
    /// <summary>
    /// Additional Text
    /// </summary>
    public class ExtraLineText : TextPosition
    {
        #region private members

        private int iCopyNum;
        private string strText;
        private int iFontSize;

        #endregion private members

        #region public members
        /// <summary>
        /// Default constructor
        /// </summary>
        public ExtraLineText()
        {
            this.Initialize();
        }

        #region methods

        /// <summary>
        /// Gets or sets text value of additional text
        /// </summary>
        public string Text
        {
            get { return this.strText; }
            set { this.strText = value; }
        }

        /// <summary>
        /// Copy number to print text
        /// </summary>
        public int CopyNum
        {
            get { return this.iCopyNum; }
            set { this.iCopyNum = value; }
        }

        /// <summary>
        /// Gets or sets font size
        /// </summary>
        public int FontSize
        {
            get { return this.iFontSize; }
            set { this.iFontSize = value; }
        }

        #endregion methods

        #endregion public members

        private void Initialize()
        {
            this.SetDefaultValues();
            this.iCopyNum = 0;
            this.strText = string.Empty;
            this.iFontSize = 0;
        }

        #region IEquatable interface

        private bool InternalEquals(ExtraLineText obj)
        {
            // Text is compared by value with ==, so two separate strings with the same characters
            // count as equal, and two null texts also match.
            return ((this.iCopyNum == obj.CopyNum)
                  && (this.strText == obj.Text)
                  && (this.iFontSize == obj.FontSize) && (base.Equals(obj as TextPosition)));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ExtraLineText objItem = obj as ExtraLineText;
            if (objItem == null)
            {
                return false;
            }

            return this.InternalEquals(objItem);
        }

        public override int GetHashCode()
        {
            // Uses the same fields as InternalEquals, so equal objects give equal hashes. A null
            // Text contributes zero to the hash.
            return this.iCopyNum ^ this.iFontSize ^ (this.strText == null ? 0 : this.strText.GetHashCode()) ^ (base.GetHashCode());
        }

        public bool Equals(ExtraLineText cls_obj)
        {
            if (cls_obj == null)
            {
                return false;
            }

            return this.InternalEquals(cls_obj);
        }
        #endregion IEquatable interface
    }
}
