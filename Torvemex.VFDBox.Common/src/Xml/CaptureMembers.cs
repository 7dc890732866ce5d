/*
 * Members the capture kernel (Torvemex.VFDBox.Kernel) reads on the layout model, all taken from what the model
 * already holds: a tag's first rectangle gives its rendered-text line and column (TagIndex,
 * StartY, StartX, Position) and its place on the PDF page (GraphicRect, Pos); Name is the label's
 * text. A rectangle's row and page, and the line break the kernel joins description lines with.
 */
using System;

namespace Torvemex.VFDBox.Common.Xml
{
    public partial class Model
    {
        public static readonly string NewLine = Environment.NewLine;
    }

    public partial class TwcRect
    {
        public int CoordY { get { return TextRect.CoorY; } }

        public int PageNo { get { return Page; } }
    }

    /// <summary>
    /// An X and Y position; XMin is the left edge.
    /// </summary>
    public class TagPosition
    {
        public TagPosition(double x, double y)
        {
            Xpos = x;
            Ypos = y;
        }

        public double Xpos { get; private set; }
        public double Ypos { get; private set; }
        public double XMin { get { return Xpos; } }
    }

    public partial class InvoiceTagTableEntry
    {
        private TwcRect FirstRect { get { return RectItemList != null && RectItemList.Count > 0 ? RectItemList[0] : null; } }

        public int TagIndex { get { return FirstRect == null ? 0 : FirstRect.TextRect.CoorY; } }

        public int Index { get { return TagIndex; } }

        public int StartY { get { return TagIndex; } }

        public int StartX { get { return FirstRect == null ? 0 : FirstRect.TextRect.CoorX; } }

        public string Name { get { return Text; } }

        public TwcGraphicRect GraphicRect { get { return FirstRect == null ? new TwcGraphicRect() : FirstRect.GraphicRect; } }

        public TagPosition Pos { get { return new TagPosition(GraphicRect.CoorX, GraphicRect.CoorY); } }

        public TagPosition Position { get { return new TagPosition(StartX, StartY); } }
    }
}
