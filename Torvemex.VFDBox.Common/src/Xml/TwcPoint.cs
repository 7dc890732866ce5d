/*
 * Holds an integer X, Y point that starts at 0, 0; TwcTextRect and TwcValueRect build on it to
 * mark positions on a page.
 */
namespace Torvemex.VFDBox.Common.Xml {
    public class TwcPoint {
        private int coorX;
        private int coorY;

        public TwcPoint() {
            Init();
        }

        public int CoorX {
            get { return coorX; }
            set { coorX = value; }
        }

        public int CoorY {
            get { return coorY; }
            set { coorY = value; }
        }

        private void Init() {
            CoorX = 0;
            CoorY = 0;
        }
    }
}
