/*
 * Marks where a text area sits as an integer point and prints it as X and Y.
 */
namespace Torvemex.VFDBox.Common.Xml {
    public class TwcTextRect : TwcPoint {
        public TwcTextRect() {
        }

        public override string ToString() {
            return string.Format("X:{0} Y:{1}", CoorX, CoorY);
        }
    }//End TwcTextRect Class
}
