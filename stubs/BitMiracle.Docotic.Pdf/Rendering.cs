/*
 * STAND-IN, added for the tray's printing (VFDBox_BDA PrintJob): Docotic's page rendering, which PdfPig
 * does not give. No served package renders PDF pages here, so a page is drawn as its words, each in
 * a sans-serif font of the word's height at its place, black on white; images and vector graphics
 * are left out.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BitMiracle.Docotic.Pdf
{
    public class PdfDrawOptions
    {
        public static PdfDrawOptions Create()
        {
            return new PdfDrawOptions { HorizontalResolution = 72, VerticalResolution = 72 };
        }

        public double HorizontalResolution { get; set; }
        public double VerticalResolution { get; set; }
    }

    public partial class PdfPage
    {
        /// <summary>
        /// Writes the page as a PNG image at the options' resolution (dots per inch).
        /// </summary>
        public void Save(Stream stream, PdfDrawOptions options)
        {
            double sx = options.HorizontalResolution / 72, sy = options.VerticalResolution / 72;
            using (Bitmap bitmap = new Bitmap(Math.Max(1, (int)(page.Width * sx)), Math.Max(1, (int)(page.Height * sy))))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                foreach (PdfTextData word in GetWords())
                {
                    float height = (float)(word.Bounds.Height * sy);
                    if (height <= 0)
                        continue;
                    using (Font font = new Font(FontFamily.GenericSansSerif, height, GraphicsUnit.Pixel))
                        graphics.DrawString(word.GetText(null), font, Brushes.Black, (float)(word.Bounds.X * sx), (float)(word.Bounds.Y * sy));
                }
                bitmap.Save(stream, ImageFormat.Png);
            }
        }
    }
}
