/*
 * STAND-IN for BitMiracle.Docotic.Pdf (not served): only the members the tree calls, reading the
 * PDF with PdfPig. Coordinates follow Docotic: origin at the page's top-left, Y growing down, and
 * GetWords gives the words ordered by Y, then X. LicenseManager takes the data and checks nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pig = UglyToad.PdfPig;

namespace BitMiracle.Docotic
{
    public static class LicenseManager
    {
        public static void AddLicenseData(string data)
        {
        }
    }
}

namespace BitMiracle.Docotic.Pdf
{
    public class PdfRectangle
    {
        public PdfRectangle(double x, double y, double width, double height)
        {
            X = x; Y = y; Width = width; Height = height;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }
    }

    public class PdfTextConversionOptions
    {
        public bool UseBidi { get; set; }
        public bool NormalizePresentationForms { get; set; }
    }

    public class PdfTextExtractionOptions : PdfTextConversionOptions
    {
        public PdfRectangle Rectangle { get; set; }
        public bool WithFormatting { get; set; }
        public bool SkipInvisibleText { get; set; }
    }

    public class PdfCollection<T> : IEnumerable<T>
    {
        private readonly List<T> items;

        internal PdfCollection(IEnumerable<T> items)
        {
            this.items = items.ToList();
        }

        public int Count { get { return items.Count; } }

        public T this[int index] { get { return items[index]; } }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class PdfTextData
    {
        private readonly string text;

        internal PdfTextData(string text, PdfRectangle bounds)
        {
            this.text = text;
            Bounds = bounds;
        }

        public PdfRectangle Bounds { get; private set; }

        public string GetText(PdfTextConversionOptions options)
        {
            return text;
        }
    }

    public partial class PdfPage
    {
        private readonly Pig.Content.Page page;

        internal PdfPage(Pig.Content.Page page)
        {
            this.page = page;
        }

        public double Width { get { return page.Width; } }

        public PdfCollection<PdfTextData> GetWords()
        {
            // A word's box is its line box, from the baseline up by the font size, so the words of
            // one line share Y and height as they do in Docotic.
            return new PdfCollection<PdfTextData>(page.GetWords()
                .Select(w => new PdfTextData(w.Text, new PdfRectangle(w.BoundingBox.Left,
                    page.Height - w.Letters[0].StartBaseLine.Y - w.Letters[0].PointSize, w.BoundingBox.Width, w.Letters[0].PointSize)))
                .OrderBy(w => Math.Round(w.Bounds.Y, 2)).ThenBy(w => w.Bounds.X));
        }

        /// <summary>
        /// The words whose centre lies in options.Rectangle (the whole page when it is null), one
        /// line per row of words. Plain text (Docotic's default, also for null options: WithFormatting
        /// is false) joins a line's words by a space; WithFormatting lays the text out as seen: each
        /// word at the column its X gives from the leftmost word, by the page's average character
        /// width, each line padded with spaces to the rectangle's (page's) right edge.
        /// </summary>
        public string GetText(PdfTextExtractionOptions options)
        {
            PdfRectangle r = options == null ? null : options.Rectangle;
            List<PdfTextData> all = GetWords().ToList();
            double charWidth = all.Sum(w => w.Bounds.Width) / Math.Max(1, all.Sum(w => w.GetText(null).Length));
            List<PdfTextData> words = all.Where(w =>
            {
                double cx = w.Bounds.X + w.Bounds.Width / 2, cy = w.Bounds.Y + w.Bounds.Height / 2;
                return r == null || (cx >= r.X && cx <= r.X + r.Width && cy >= r.Y && cy <= r.Y + r.Height);
            }).ToList();
            if (words.Count == 0)
                return string.Empty;
            bool formatted = options != null && options.WithFormatting;
            double left = words.Min(w => w.Bounds.X);
            int columns = formatted ? (int)Math.Round(((r == null ? Width : r.X + r.Width) - left) / charWidth) : 0;
            StringBuilder sb = new StringBuilder(), line = new StringBuilder();
            double lineY = words[0].Bounds.Y;
            foreach (PdfTextData w in words)
            {
                if (Math.Abs(w.Bounds.Y - lineY) >= w.Bounds.Height / 2)
                {
                    sb.Append(line.ToString().PadRight(columns)).Append(Environment.NewLine);
                    line.Clear();
                }
                else if (line.Length > 0)
                    line.Append(' ');
                lineY = w.Bounds.Y;
                if (formatted)
                    line.Append(' ', Math.Max(0, (int)Math.Round((w.Bounds.X - left) / charWidth) - line.Length));
                line.Append(w.GetText(null));
            }
            return sb.Append(line.ToString().PadRight(columns)).ToString();
        }
    }

    public class PdfDocument : IDisposable
    {
        private readonly Pig.PdfDocument document;

        public PdfDocument(string path)
        {
            document = Pig.PdfDocument.Open(path);
            Pages = new PdfCollection<PdfPage>(document.GetPages().Select(p => new PdfPage(p)));
        }

        public PdfCollection<PdfPage> Pages { get; private set; }

        public int PageCount { get { return Pages.Count; } }

        public void Dispose()
        {
            document.Dispose();
        }
    }
}
