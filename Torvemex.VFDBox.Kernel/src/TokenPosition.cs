/*
 * Holds an integer X and Y position pair with plain get/set properties and no range checks.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class TokenPosition
    {
        #region private members

        private int x;
        private int y;
        #endregion

        public int X
        {
            set { x = value; }
            get { return x; }
        }

        public int Y
        {
            set { y = value; }
            get { return y; }
        }
    }
}
