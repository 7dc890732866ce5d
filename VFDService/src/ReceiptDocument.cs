/*
 * One invoice as the service handles it. A document is built from a PDF or text file path or from
 * the bytes of a port invoice; its text and word boxes go into a Twc. MatchModel picks the first
 * layout model whose detection rule (InvoiceMatcher) accepts it, CaptureData2 reads the tags with
 * the kernel's DataCapturing, and the Render/Append methods write the signed copies: the input
 * with the signature label and QR text added, as PDF (PdfPig) or TIFF (System.Drawing), or, for a
 * port invoice, the ESC/POS bytes with the label appended. A PDF input is read through a working
 * copy in the driver's InvoicesIn\Processing folder (AlternatePath).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using BitMiracle.Docotic.Pdf;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.EscPOS;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.VFDService;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Pig = UglyToad.PdfPig;

internal sealed class ReceiptDocument
{
    public string StatusText = string.Empty;
    private Twc twc = new Twc();
    private Model selectedModel;
    private CapturedDataTags capturedTags;
    private string documentPath = string.Empty;
    private string alternatePath = string.Empty;
    private string inputPath = string.Empty;
    private string sanitizedText = string.Empty;
    private bool isPdfInput;
    private bool isStreamInput;
    private byte[] rawBytes;

    public ReceiptDocument()
    {
    }

    /// <summary>
    /// A .pdf is read through its working copy; any other file is taken as text.
    /// </summary>
    public ReceiptDocument(string path, bool isStream)
    {
        inputPath = documentPath = path;
        isStreamInput = isStream;
        StatusText = Path.GetFileNameWithoutExtension(path);
        isPdfInput = string.Equals(Path.GetExtension(path), ".pdf", StringComparison.OrdinalIgnoreCase);
        if (isPdfInput)
        {
            string folder = Config().DirPathDbInvoicesInTemp;
            Directory.CreateDirectory(folder);
            alternatePath = Path.Combine(folder, Path.GetFileName(path));
            File.Copy(path, alternatePath, true);
            ReadPdf(alternatePath);
        }
        else
        {
            rawBytes = File.ReadAllBytes(path);
            twc.RenderedText = File.ReadAllText(path);
            PlaceWords();
        }
    }

    /// <summary>
    /// A port invoice: the bytes are the ESC/POS print stream, its text is what is printable in it.
    /// </summary>
    public ReceiptDocument(byte[] data, string identifier, bool isPdf, string outputPath, bool isRendered, bool isSilent, Model model, string printerName, bool isDuplicate)
    {
        isStreamInput = true;
        rawBytes = data;
        inputPath = documentPath = identifier;
        StatusText = Path.GetFileNameWithoutExtension(identifier);
        selectedModel = model;
        twc.RenderedText = Global.GetString(new EscapeCommandList().ConvertStreamToText(data));
        PlaceWords();
    }

    private static DriverAFileConfiguration Config()
    {
        return PdfProcessControl.DriverConfiguration ?? new DriverAFileConfiguration();
    }

    /// <summary>
    /// Words in Docotic's top-left coordinates, one TwcRect each; the text is the page laid out as
    /// text (WithFormatting, as the kernel asks for it: words at their columns, lines padded).
    /// </summary>
    private void ReadPdf(string path)
    {
        StringBuilder text = new StringBuilder();
        twc.RectItemList = new List<TwcRect>();
        using (PdfDocument pdf = new PdfDocument(path))
        {
            twc.NumPages = pdf.PageCount;
            for (int i = 0; i < pdf.PageCount; i++)
            {
                PdfPage page = pdf.Pages[i];
                foreach (PdfTextData word in page.GetWords())
                {
                    TwcRect rect = new TwcRect();
                    rect.Page = i + 1;
                    rect.PageWidth = page.Width;
                    rect.Text = word.GetText(null);
                    rect.GraphicRect.CoorX = word.Bounds.X;
                    rect.GraphicRect.CoorY = word.Bounds.Y;
                    rect.GraphicRect.Width = word.Bounds.Width;
                    rect.GraphicRect.Height = word.Bounds.Height;
                    twc.RectItemList.Add(rect);
                }
                text.AppendLine(page.GetText(new PdfTextExtractionOptions { WithFormatting = true }));
            }
        }
        twc.RenderedText = text.ToString();
        PlaceWords();
    }

    /// <summary>
    /// Gives each word its column and line in RenderedText (split on '\n', as the designer and
    /// TextCapture read it), searched in reading order. A text or port invoice has no word boxes:
    /// each word of its lines becomes one, on page 1.
    /// </summary>
    private void PlaceWords()
    {
        string[] lines = TextCapture.GetTwcTextAsLines(twc.RenderedText ?? string.Empty);
        if (twc.RectItemList.Count == 0)
        {
            twc.NumPages = 1;
            for (int y = 0; y < lines.Length; y++)
                foreach (string word in lines[y].Split(new[] { ' ', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                    twc.RectItemList.Add(new TwcRect { Page = 1, Text = word });
        }
        int line = 0, column = 0;
        foreach (TwcRect rect in twc.RectItemList)
        {
            for (int y = line; y < lines.Length; y++)
            {
                int x = lines[y].IndexOf(rect.Text, y == line ? column : 0, StringComparison.Ordinal);
                if (x >= 0)
                {
                    rect.TextRect.CoorX = x;
                    rect.TextRect.CoorY = line = y;
                    column = x + rect.Text.Length;
                    break;
                }
            }
        }
    }

    public Twc TwcDocument() { return twc; }
    public void TwcDocument(Twc value) { twc = value; }
    public string RenderedText() { return twc.RenderedText; }
    public string DocumentPath() { return documentPath; }
    public string AlternatePath() { return alternatePath; }
    public string InputPath() { return inputPath; }
    public bool IsPdfInput() { return isPdfInput; }
    public bool IsStreamInput() { return isStreamInput; }
    public bool IsRendered() { return !string.IsNullOrEmpty(twc.RenderedText); }
    public byte[] RawBytes() { return rawBytes; }
    public void RawBytes(byte[] value) { rawBytes = value; }
    public string SanitizedText() { return sanitizedText; }
    public void SanitizedText(string value) { sanitizedText = value; }
    public Model SelectedModel() { return selectedModel; }
    public bool MatchFound() { return selectedModel != null; }
    public string MatchedModelPath() { return selectedModel == null ? string.Empty : selectedModel.ModelFileName; }
    public CapturedDataTags CapturedTags() { return capturedTags; }

    /// <summary>
    /// The capture text as the log reads it: the rendered lines joined by a literal \n.
    /// </summary>
    public string CaptureOutput()
    {
        return string.Join(@"\n", (twc.RenderedText ?? string.Empty).Replace("\r", string.Empty).Split('\n'));
    }

    /// <summary>
    /// Every layout model in DB\Models; ModelFileName is set to the file it came from when the file
    /// does not name it.
    /// </summary>
    public List<Model> ListModels()
    {
        List<Model> list = new List<Model>();
        XmlModelParser parser = new XmlModelParser();
        foreach (string file in Directory.GetFiles(Config().DirPathDbModels, "*.xml"))
        {
            try
            {
                Model model = parser.ReadFromXml(file);
                if (model != null)
                {
                    if (string.IsNullOrEmpty(model.ModelFileName))
                    {
                        model.ModelFileName = file;
                    }
                    list.Add(model);
                }
            }
            catch (Exception ex)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage("Model " + file + " not read: " + ex.Message);
            }
        }
        return list;
    }

    public void LoadModels(List<Model> list)
    {
        MatchModel(list);
    }

    public void MatchModel(List<Model> list)
    {
        selectedModel = list == null ? null : list.FirstOrDefault(m => new InvoiceMatcher(m).MatchesTemplate(twc));
    }

    public bool IsValidInvoice(List<Model> list)
    {
        MatchModel(list);
        return MatchFound();
    }

    public void SaveTwcToXml(string fileName)
    {
        new XmlTwcParser().WriteToXml(Path.Combine(Config().DirPathTemp, fileName), twc);
    }

    /// <summary>
    /// Writes the text beside the Twc as Temp\name.txt, the file the print cleanup removes.
    /// </summary>
    public void SyncRenderedText()
    {
        string name = Path.GetFileNameWithoutExtension(isStreamInput && !string.IsNullOrEmpty(sanitizedText) ? sanitizedText : documentPath);
        File.WriteAllText(Path.Combine(Config().DirPathTemp, name + FileExtensions.TxtExtension), twc.RenderedText ?? string.Empty);
    }

    /// <summary>
    /// Captures the tags of the selected model from the text (from the word boxes of the PDF when
    /// graphic capturing is on).
    /// </summary>
    public void CaptureData2(out DisplayConfig displayConfig, out AddressInfo addressInfo, bool isBatch, out Torvemex.SignProcess.Core.CapturedData capturedData)
    {
        ConfigDrvA cfg = Config().Config;
        List<string> oldTins = new List<string>();
        DataCapturing capturing = new DataCapturing(twc.RenderedText, cfg.CharToIgnore, cfg.DecimalSymbol, true);
        capturedTags = capturing.CaptureData(cfg.DateFormat, cfg.TimeFormat, Global.GetTINFormats(), ref oldTins, selectedModel,
            cfg.AmountFormat, cfg.ItemGridRegex, cfg.ItemGridOrder, isPdfInput ? alternatePath : documentPath, isPdfInput && cfg.GraphicBasedCapturing == 1);
        displayConfig = new DisplayConfig();
        addressInfo = new AddressInfo();
        addressInfo.SetPrimaryLabel(capturedTags.CustName);
        addressInfo.SetSecondaryLabel(capturedTags.CustomerAddress);
        addressInfo.SetTertiaryLabel(capturedTags.CustomerCity);
        capturedData = new Torvemex.SignProcess.Core.CapturedData();
        capturedData.InvoiceNumber = capturedTags.InvoiceNumber;
        capturedData.ReceiptContents = twc.RenderedText;
    }

    /// <summary>
    /// The port invoice's bytes with the label and QR text printed after them, right-aligned when
    /// plotting, before the paper cut (GS V) when the stream has one.
    /// </summary>
    public byte[] BuildEscPosBytes(byte[] stream, string signText, bool isPlotting, bool feed, string qrText, bool isDuplicate)
    {
        List<byte> bytes = new List<byte>(stream ?? new byte[0]);
        int cut = bytes.Count;
        for (int i = bytes.Count - 2; i >= 0; i--)
        {
            if (bytes[i] == 0x1D && bytes[i + 1] == (byte)'V')
            {
                cut = i;
                break;
            }
        }
        List<byte> label = new List<byte> { 0x1B, (byte)'a', (byte)(isPlotting ? 2 : 0) };
        label.AddRange(Global.GetBytes((feed ? "\n" : string.Empty) + signText + "\n" + qrText + "\n"));
        label.AddRange(new byte[] { 0x1B, (byte)'a', 0 });
        bytes.InsertRange(cut, label);
        byte[] result = bytes.ToArray();
        return isDuplicate ? new EscapeCommandList().PrependOrAppendText(result, Global.DuplicateInvoiceIdentifier) : result;
    }

    public void RenderPdfToPdf(int copy, string label, string outFile, bool plot, bool cashDrawer, string qrText, bool staticPrint, int offset, bool alternate, bool classic)
    {
        WritePdf(outFile, SignLines(label, qrText));
    }

    public void RenderPdfToTiff(int copy, string label, string outFile, bool plot, bool cashDrawer, string qrText, bool staticPrint, int offset, bool alternate, bool classic)
    {
        WriteTiff(outFile, SignLines(label, qrText));
    }

    /// <summary>
    /// The PDF input with the header (sign identifier and text) on top of its first page; a .tif
    /// target gets it as an image.
    /// </summary>
    public void AppendHeaderToFile(string text, string outFile, string signIdentifier, bool isDuplicate, int offset)
    {
        List<string> header = SignLines(signIdentifier + text, null);
        if (isDuplicate)
        {
            header.Insert(0, Global.DuplicateInvoiceIdentifier);
        }
        if (outFile.EndsWith(".tif", StringComparison.OrdinalIgnoreCase) || outFile.EndsWith(".tiff", StringComparison.OrdinalIgnoreCase))
        {
            WriteTiff(outFile, header);
        }
        else
        {
            WritePdf(outFile, header);
        }
    }

    private static List<string> SignLines(string label, string qrText)
    {
        List<string> lines = new List<string>((label ?? string.Empty).Replace("\r", string.Empty).Split('\n'));
        if (!string.IsNullOrEmpty(qrText))
        {
            lines.Add(qrText);
        }
        return lines;
    }

    private static void CreateFolderOf(string file)
    {
        string folder = Path.GetDirectoryName(file);
        if (!string.IsNullOrEmpty(folder))
        {
            Directory.CreateDirectory(folder);
        }
    }

    /// <summary>
    /// PDF input: its pages copied, the lines written at the top of page 1. Other input: its text,
    /// then the lines, on A4 pages.
    /// </summary>
    private void WritePdf(string outFile, List<string> lines)
    {
        PdfDocumentBuilder builder = new PdfDocumentBuilder();
        PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Courier);
        if (isPdfInput && File.Exists(alternatePath))
        {
            using (Pig.PdfDocument source = Pig.PdfDocument.Open(alternatePath))
            {
                for (int p = 1; p <= source.NumberOfPages; p++)
                {
                    PdfPageBuilder page = builder.AddPage(source, p);
                    if (p == 1)
                    {
                        double top = source.GetPage(1).Height - 12;
                        for (int i = 0; i < lines.Count; i++)
                        {
                            page.AddText(lines[i], 8, new PdfPoint(10, top - 10 * i), font);
                        }
                    }
                }
            }
        }
        else
        {
            List<string> all = (twc.RenderedText ?? string.Empty).Replace("\r", string.Empty).Split('\n').Concat(lines).ToList();
            for (int start = 0; start < all.Count; start += 70)
            {
                PdfPageBuilder page = builder.AddPage(PageSize.A4);
                for (int i = start; i < Math.Min(all.Count, start + 70); i++)
                {
                    page.AddText(all[i].Replace("\t", "    "), 9, new PdfPoint(30, 810 - 11 * (i - start)), font);
                }
            }
        }
        CreateFolderOf(outFile);
        File.WriteAllBytes(outFile, builder.Build());
    }

    /// <summary>
    /// The text of the input, then the lines, drawn on a white page and saved as TIFF.
    /// </summary>
    private void WriteTiff(string outFile, List<string> lines)
    {
        List<string> all = (twc.RenderedText ?? string.Empty).Replace("\r", string.Empty).Split('\n').Concat(lines).ToList();
        using (Bitmap bitmap = new Bitmap(1240, Math.Max(400, 20 * all.Count + 40)))
        using (Graphics g = Graphics.FromImage(bitmap))
        using (Font font = new Font(FontFamily.GenericMonospace, 10))
        {
            g.Clear(Color.White);
            for (int i = 0; i < all.Count; i++)
            {
                g.DrawString(all[i], font, Brushes.Black, 20, 20 + 20 * i);
            }
            CreateFolderOf(outFile);
            bitmap.Save(outFile, ImageFormat.Tiff);
        }
    }
}
