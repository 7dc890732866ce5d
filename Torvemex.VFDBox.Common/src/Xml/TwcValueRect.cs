/*
 * Extends the integer point with settings for pulling a value out of a page: alignment, start
 * index, column number, raw and filtered text, text to discard, and start and end graphic
 * rectangles.
 */
namespace Torvemex.VFDBox.Common.Xml {
    public class TwcValueRect : TwcPoint {
        /// <summary>
        /// Both graphic rectangles are created here, so neither is null on a new instance; the
        /// string properties start as null.
        /// </summary>
        public TwcValueRect() {
            StartGraphicRect = new TwcGraphicRect();
            EndGraphicRect = new TwcGraphicRect();
        }

        public ValueTextAlign TextAlignment {
            get;
            set;
        }

        public int StartIndex {
            get;
            set;
        }

        public int ColumnNo {
            get;
            set;
        }

        public string Text {
            get;
            set;
        }

        public string FilteredText {
            get;
            set;
        }

        public string TextTobeDiscarded {
            get;
            set;
        }

        public override string ToString() {
            return string.Format("X:{0} Y:{1} T{2} | A:{3} C:{4} | V:{5} FT:{6}", CoorX, CoorY, StartIndex, TextAlignment, ColumnNo, Text, FilteredText);
        }

        public TwcGraphicRect StartGraphicRect { get; set; }
        public TwcGraphicRect EndGraphicRect { get; set; }
    }//End TwcValueRect Class
}
