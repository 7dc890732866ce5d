/*
 * Describes one captured area of a page: its page number, the text found there, an integer text
 * position, double-based graphic rectangles, and a value position with its own extraction
 * settings. Init fills every nested part with a new object, so on a new instance ToString(true),
 * equality and hashing can read them without null checks. Equality and hashing look only at page,
 * text, text position and the main graphic rectangle.
 */
using System;

namespace Torvemex.VFDBox.Common.Xml {
    public partial class TwcRect {
        private int page;
        private string text;
        private TwcTextRect textRect;
        private TwcGraphicRect graphicRect;
        private TwcGraphicRect startGraphicRect;
        private TwcValueRect valueRect;
        private double pageWidth;

        public TwcRect() {
            Init();
        }

        public int Page {
            get { return page; }
            set { page = value; }
        }

        public double PageWidth {
            get { return pageWidth; }
            set { pageWidth = value; }
        }

        public string Text {
            get { return Convert.ToString(text); }
            set { text = value; }
        }

        public TwcTextRect TextRect {
            get { return textRect; }
            set { textRect = value; }
        }

        public TwcGraphicRect GraphicRect {
            get { return graphicRect; }
            set { graphicRect = value; }
        }

        public TwcGraphicRect StartGraphicRect {
            get { return startGraphicRect; }
            set { startGraphicRect = value; }
        }

        public TwcValueRect ValueRect {
            get { return valueRect; }
            set { valueRect = value; }
        }

        private void Init() {
            TextRect = new TwcTextRect();
            GraphicRect = new TwcGraphicRect();
            ValueRect = new TwcValueRect();
            StartGraphicRect = new TwcGraphicRect();
            Page = 0;
            text = string.Empty;
        }

        public override string ToString() {
            return text;
        }

        /// <summary>
        /// With fullInfo false this returns the text alone; with true it shows lower-case x and y
        /// for the text position, then upper-case X and Y plus width x height for the graphic
        /// rectangle.
        /// </summary>
        public string ToString(bool fullInfo) {
            if (!fullInfo) return this.ToString();
            else return string.Format("x:{0} y:{1} | X:{2} Y:{3} [{4}x{5}]", textRect.CoorX, textRect.CoorY, graphicRect.CoorX, graphicRect.CoorY, graphicRect.Width, graphicRect.Height);
        }

        /// <summary>
        /// PageWidth, StartGraphicRect and ValueRect take no part in this check, so two rects that
        /// differ only there count as equal.
        /// </summary>
        private bool EqualsHelper(TwcRect rect) {
            return (
                Page == rect.Page
                && text == rect.text
                && textRect.CoorX == rect.textRect.CoorX
                && textRect.CoorY == rect.textRect.CoorY
                && graphicRect.CoorX == rect.graphicRect.CoorX
                && graphicRect.CoorY == rect.graphicRect.CoorY
                && graphicRect.Width == rect.graphicRect.Width
                && graphicRect.Height == rect.graphicRect.Height
            );
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            TwcRect rect = obj as TwcRect;
            if (rect == null) {
                return false;
            }
            else {
                return this.EqualsHelper(rect);
            }
        }

        /// <summary>
        /// XORs the compared coordinates, truncating the doubles to int, so a graphic X of 10.7
        /// contributes 10. Page and text are left out, and equal rects still get equal hash codes.
        /// </summary>
        public override int GetHashCode() {
            return (textRect.CoorX ^ textRect.CoorY ^ (int)graphicRect.CoorX ^ (int)graphicRect.CoorY ^ (int)graphicRect.Width ^ (int)graphicRect.Height);
        }

        /// <summary>
        /// Typed overload that takes the same path as Equals(object) but skips the cast.
        /// </summary>
        public bool Equals(TwcRect rect) {
            if (rect == null) {
                return false;
            }
            else {
                return this.EqualsHelper(rect);
            }
        }
    }
}
