/*
 * Holds a horizontal span as a double start position and a width, recording width where TagCoorX
 * records an end coordinate.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class TargetX
    {
        #region private members

        private double startX;
        private double width;

        #endregion

        public double StartX
        {
            set { startX = value; }
            get { return startX; }
        }

        public double Width
        {
            set { width = value; }
            get { return width; }
        }
    }
}
