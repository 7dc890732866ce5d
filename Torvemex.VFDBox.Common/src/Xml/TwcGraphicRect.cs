/*
 * Holds one rectangle in double coordinates: a position (CoorX, CoorY) and a size (Width, Height),
 * with plain get and set access.
 */
namespace Torvemex.VFDBox.Common.Xml {
    public class TwcGraphicRect {
        private double width;
        private double height;
        private double coorX;
        private double coorY;

        public TwcGraphicRect() {
            Init();
        }

        public double Width {
            get { return width; }
            set { width = value; }
        }

        public double Height {
            get { return height; }
            set { height = value; }
        }


        public double CoorY {
			get { return coorY; }
			set { coorY = value; }
		}
		public double CoorX {
			get { return coorX; }
			set { coorX = value; }
		}

		/// <summary>
		/// Sets only the size; the coordinate fields keep the language default of 0, so a new
		/// rectangle sits at 0, 0 with zero size.
		/// </summary>
		private void Init() {
			Width = 0;
			Height = 0;
		}

        public override string ToString() {
            return string.Format("X:{0} Y:{1} [{2}] X{3}", CoorX, CoorY, Width, Height);
        }
    }
}
