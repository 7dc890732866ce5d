/*
 * Stores a start and an end X coordinate as integers through plain properties, with no check that
 * start comes before end.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class TagCoorX
    {
        #region private members

        private int startX;
        private int endX;

        #endregion

        public int StartX
        {
            set { startX = value; }
            get { return startX; }
        }

        public int EndX
        {
            set { endX = value; }
            get { return endX; }
        }
    }
}
