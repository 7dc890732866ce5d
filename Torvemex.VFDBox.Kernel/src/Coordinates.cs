/*
 * Holds a pair of integer X and Y values with plain get and set, and both start at zero.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class Coordinates
    {
        private int corX;

        public int CorX
        {
            get { return corX; }
            set { corX = value; }
        }

        private int corY;

        public int CorY
        {
            get { return corY; }
            set { corY = value; }
        }
    }
}
