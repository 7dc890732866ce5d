/*
 * Holds a piece of tag text with its integer X and Y coordinates; the properties only store and
 * return values.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class TagText
    {
         #region private members

        private string text;
        private int tagtextXCoOrdinate;
        private int tagtextYCoOrdinate;
        #endregion
        public string Text
        {
            set { text = value; }
            get { return text; }
        }
        /// <summary>
        /// No range check is made, so negative coordinates are kept as given.
        /// </summary>
        public int TagtextXCoOrdinate
        {
            set { tagtextXCoOrdinate = value; }
            get { return tagtextXCoOrdinate; }
        }
        public int TagtextYCoOrdinate
        {
            set { tagtextYCoOrdinate = value; }
            get { return tagtextYCoOrdinate; }
        }

    }
}
