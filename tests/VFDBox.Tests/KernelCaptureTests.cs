/*
 * Kernel (Torvemex.VFDBox.Kernel) jobs: capture a receipt's fields with a layout model (from rendered text, and from
 * a PDF's positioned words through the Docotic stand-in), validate them into the record to sign,
 * reject a bad TIN and a duplicate, read an item grid and save a trained token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Kernel;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;
using GuiRulesType = Torvemex.VFDBox.Kernel.GuiRulesType;
using SignedData = Torvemex.SignProcess.Core.CapturedData;

public class KernelCaptureTests
{
    /// <summary>
    /// The TIN sits at index 1, invoice number at 2, date at 3, item header at 4, items at 5 and 6,
    /// and totals at 7 to 10. The model tags below use these indexes as line numbers.
    /// </summary>
    static readonly string[] Receipt =
    {
        "ACME STORES",
        "TIN: 12345678-0001",
        "Invoice No: INV-1001",
        "Date: 15/03/2024",
        "Description Qty Price Amount",
        "Bread 2 1.50 3.00",
        "Milk 1 2.00 2.00",
        "Subtotal 5.00",
        "Taxable 5.00",
        "VAT 0.38",
        "Grand Total 5.38",
    };
    static readonly string[] TinFormats = { @"^\d{8}-\d{4}$" };
    /// <summary>
    /// Splits an item line such as Bread 2 1.50 3.00 into description, quantity, unit price and
    /// amount.
    /// </summary>
    const string ItemRegex = @"^(\D+) (\d+) ([\d.]+) ([\d.]+)$";
    /// <summary>
    /// The numeric values of four tag types, comma-separated, in the order of the regex's groups.
    /// </summary>
    static readonly string ItemOrder = string.Join(",", new[] { ModelTagType.DESC, ModelTagType.QUANTITY, ModelTagType.LINETOTAL, ModelTagType.AMOUNT }.Select(t => ((int)t).ToString()));

    /// <summary>
    /// The label sits at x 40 on the given line, and the value area starts at x with width 120 and
    /// height 10; the line number serves as the y coordinate of both.
    /// </summary>
    static InvoiceTagTableEntry Tag(ModelTagType type, string label, string sample, int line, ModelSearchType search = ModelSearchType.Pattern_Match, int vat = 0, double x = 0)
    {
        InvoiceTagTableEntry tag = new InvoiceTagTableEntry { Type = type, Text = label, SearchType = search, Vat_type = vat };
        TwcRect rect = new TwcRect();
        rect.Text = label;
        rect.TextRect.CoorY = line;
        rect.GraphicRect.CoorX = 40;
        rect.GraphicRect.CoorY = line;
        rect.ValueRect.Text = sample;
        rect.ValueRect.StartGraphicRect = new TwcGraphicRect { CoorX = x, CoorY = line, Width = 120, Height = 10 };
        rect.ValueRect.EndGraphicRect = new TwcGraphicRect { CoorX = x, CoorY = line, Width = 120, Height = 10 };
        tag.RectItemList.Add(rect);
        return tag;
    }

    // Built in memory as the designer holds it: the model reader selects the tag table by a
    // hidden path that the writer's hidden element names do not form, so tags do not read back.
    static Model NewModel(params InvoiceTagTableEntry[] tags)
    {
        Model model = new Model();
        model.TagTableList.AddRange(tags);
        return model;
    }

    /// <summary>
    /// valueX moves every header and total value area. The text test keeps 0, and the PDF test uses
    /// 195 to cover words drawn at x 200. The item grid tag keeps x 0.
    /// </summary>
    static Model ReceiptModel(double valueX = 0)
    {
        return NewModel(
            Tag(ModelTagType.Vendor_TIN, "TIN:", "12345678-0001", 1, ModelSearchType.Pattern_Match, 0, valueX),
            Tag(ModelTagType.Invoice_Number, "Invoice No:", "INV-1001", 2, ModelSearchType.Pattern_Match, 0, valueX),
            Tag(ModelTagType.InvoiceDate, "Date:", "15/03/2024", 3, ModelSearchType.Pattern_Match, 0, valueX),
            Tag(ModelTagType.ITEM_DESC, "Description", "Bread", 4, ModelSearchType.ItemGrid),
            Tag(ModelTagType.Subtotal, "Subtotal", "5.00", 7, ModelSearchType.Pattern_Match, 0, valueX),
            Tag(ModelTagType.NetTax, "Taxable", "5.00", 8, ModelSearchType.Pattern_Match, 1, valueX),
            Tag(ModelTagType.VatVal, "VAT", "0.38", 9, ModelSearchType.Pattern_Match, 1, valueX),
            Tag(ModelTagType.Total, "Grand Total", "5.38", 10, ModelSearchType.Pattern_Match, 0, valueX));
    }

    static CapturedDataTags Capture(string text, Model model, string pdf = "")
    {
        List<string> logs = new List<string>();
        // The last argument is true only when a PDF path is given, which makes the capture also
        // use that file.
        CapturedDataTags tags = new DataCapturing(text, "", ".", false)
            .CaptureData("dd/MM/yyyy", "", TinFormats, ref logs, model, 1, ItemRegex, ItemOrder, pdf, pdf != "");
        // Logs collected during capture become the failure message when capture returns null.
        Assert.True(tags != null, string.Join("\n", logs));
        return tags;
    }

    // The service classifies each item (HSN, tax type and rate) from its masters before validation.
    static void Classify(CapturedDataTags tags)
    {
        foreach (Item item in tags.InvoiceItems)
        {
            // Type direct and rate 7.5 match the single tax entry Validate passes.
            item.HSN = "1001";
            item.ItemTaxType = "direct";
            item.ItemTaxRate = "7.5";
        }
    }

    static bool Validate(CapturedDataTags tags, out long error, out SignedData signed, bool mapped = true)
    {
        decimal[] nets, values;
        string message;
        bool netCalculated;
        signed = new SignedData();
        // 5.00 taxable at 7.5% gives 0.375, which is 0.38 at two places, as on the receipt.
        List<TaxDetails> rates = new List<TaxDetails> { new TaxDetails { TaxType = "direct", TaxRate = 7.5m, TaxId = "1", TaxName = "VAT" } };
        List<CurrencyDetails> currencies = new List<CurrencyDetails> { new CurrencyDetails { CurrencyCode = "NGN", ExcRate = 1, IBC = 1, Identifiers = new List<string> { "NGN" } } };
        // When mapped is false, an empty token mapping list is passed; otherwise tax token 1 maps
        // to type direct.
        return new Validation(true, "").ValidateCapturedData(tags, false, false, new VFDProperties { bVatEnable = true, TokenMappingList = mapped ? new List<TokenMapping> { new TokenMapping { TaxToken = 1, TaxType = "direct" } } : new List<TokenMapping>() }, rates, currencies,
            TinFormats, "dd/MM/yyyy", "", 1, out nets, out values, out error, ref signed, out message, out netCalculated,
            false, false, new Dictionary<int, string> { { 0, "NGN" } });
    }

    [Fact]
    public void CapturesAndValidatesReceiptText()
    {
        // Each line is padded to 40 characters, so the text has fixed-width rows.
        CapturedDataTags tags = Capture(string.Join("\n", Receipt.Select(l => l.PadRight(40))), ReceiptModel());
        Assert.Equal(new[] { "12345678-0001", "INV-1001", "15/03/2024", "5.00", "5.38" },
            new[] { tags.VendorTIN, tags.InvoiceNumber, tags.InvoiceDate, tags.SubTotal, tags.Total });
        // The VAT tag, with vat type 1, fills the first tax entry.
        Assert.Equal("0.38", tags.Taxes[0].TaxVal);
        Assert.Equal(new[] { "Bread", "Milk" }, tags.InvoiceItems.Select(i => i.ItemDesc));
        Assert.Equal("3.00", tags.InvoiceItems[0].Amount);

        long error;
        SignedData signed;
        Classify(tags);
        Assert.True(Validate(tags, out error, out signed), "error " + error);
        // 5.00 subtotal plus 0.38 VAT gives the signed total 5.38.
        Assert.Equal(5.38m, signed.Total);
        // A device with no tax token mappings signs the same receipt from its calculated figures.
        Assert.True(Validate(tags, out error, out signed, false), "error " + error);
        // A reprint of it parses.
        string note;
        Assert.True(new Validation(true, "").ParseDuplicateReceipt(tags, 1, false, new List<CurrencyDetails>(), out signed, out error, out note), "error " + error);
    }

    // A one-page PDF of the receipt: labels at x 40, the amounts and numbers of header lines at
    // x 200 (as the model's value areas say), item lines as they stand.
    static string MakePdf()
    {
        PdfDocumentBuilder builder = new PdfDocumentBuilder();
        PdfPageBuilder page = builder.AddPage(PageSize.A4);
        PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
        for (int i = 0; i < Receipt.Length; i++)
        {
            // Lines run down the page 20 points apart from y 800, so index 10 lands at y 600.
            double y = 800 - 20 * i;
            int cut = Receipt[i].LastIndexOf(' ');
            // Indexes 1 to 3 and 7 to 10 are split at their last space, with the label at x 40 and
            // the value at x 200. The shop name, item header and item lines stay whole at x 40.
            bool split = i > 0 && i < 4 || i > 6;
            page.AddText(split ? Receipt[i].Substring(0, cut) : Receipt[i], 10, new PdfPoint(40, y), font);
            if (split)
                page.AddText(Receipt[i].Substring(cut + 1), 10, new PdfPoint(200, y), font);
        }
        // A fixed file name in the temp folder, overwritten on each run.
        string path = Path.Combine(Path.GetTempPath(), "kernel-receipt.pdf");
        File.WriteAllBytes(path, builder.Build());
        return path;
    }

    [Fact]
    public void CapturesFieldsFromPdfWords()
    {
        string pdf = MakePdf();
        string text;
        // The page text comes from the PDF library's extractor, and the path is passed as well so
        // capture can read positioned words.
        using (BitMiracle.Docotic.Pdf.PdfDocument doc = new BitMiracle.Docotic.Pdf.PdfDocument(pdf))
            text = doc.Pages[0].GetText(new BitMiracle.Docotic.Pdf.PdfTextExtractionOptions());
        // Value areas starting at x 195 with width 120 cover the values drawn at x 200.
        CapturedDataTags tags = Capture(text, ReceiptModel(195), pdf);
        Assert.Equal(new[] { "12345678-0001", "INV-1001", "15/03/2024", "5.00", "0.38", "5.38" },
            new[] { tags.VendorTIN, tags.InvoiceNumber, tags.InvoiceDate, tags.SubTotal, tags.Taxes[0].TaxVal, tags.Total });
        Assert.Equal(new[] { "Bread", "Milk" }, tags.InvoiceItems.Select(i => i.ItemDesc));
    }

    static string[] With(int line, string text)
    {
        // Cloning keeps the shared Receipt array unchanged for the other tests.
        string[] receipt = (string[])Receipt.Clone();
        receipt[line] = text;
        return receipt;
    }

    static bool CaptureAndValidate(string[] receipt, out long error, out SignedData signed)
    {
        CapturedDataTags tags = Capture(string.Join("\n", receipt.Select(l => l.PadRight(40))), ReceiptModel());
        Classify(tags);
        return Validate(tags, out error, out signed);
    }

    [Fact]
    public void RejectsBadTinAndDuplicateInvoice()
    {
        long error;
        SignedData signed, again, other;
        // A four-digit TIN does not match the TinFormats pattern, and validation fails with -420.
        Assert.False(CaptureAndValidate(With(1, "TIN: 1234"), out error, out signed));
        Assert.Equal(-420, error);

        Assert.True(CaptureAndValidate(Receipt, out error, out signed));
        Assert.True(CaptureAndValidate(Receipt, out error, out again));
        // Two captures of the same receipt count as duplicates. Changing only the date makes them
        // differ, with error 30100.
        Assert.True(new Validation().ValidateDuplicateInvoice(signed, again, out error));
        Assert.True(CaptureAndValidate(With(3, "Date: 16/03/2024"), out error, out other));
        Assert.False(new Validation().ValidateDuplicateInvoice(signed, other, out error));
        Assert.Equal(30100, error);
    }

    static TokenTag Selection(string text, int x, int y)
    {
        // One word rectangle at (x, y) holding the whole selected text.
        return new TokenTag { SelectedText = text, RectList = new List<WordRect> { new WordRect { CorX = x, CorY = y, Text = text } } };
    }

    /// <summary>
    /// Both invoice rows build the same line, Invoice No: INV-1001, with the colon either in the
    /// label selection or in the gap. 15/13 fails dd/MM/yyyy because of month 13, and an
    /// eight-digit TIN fails the pattern.
    /// </summary>
    [Theory]
    [InlineData("Invoice No", "INV-1001", 2, GuiRulesType.RULE_INVOICE_NO, 0L)]
    [InlineData("Invoice No:", "INV-1001", 2, GuiRulesType.RULE_INVOICE_NO, 0L, " ")]
    [InlineData("Date", "15/13/2024", 3, GuiRulesType.RULE_INVOICE_DATE, (long)VFDErrors.Errors.ERR_DATE_NOT_ACCORDING_TO_FORMAT)]
    [InlineData("TIN", "12345678", 1, GuiRulesType.RULE_VENDOR_TIN, (long)VFDErrors.Errors.ERR_TIN_FORMAT_NOT_MATCHING)]
    public void TrainingSavesTokenOrRejectsValue(string label, string value, int line, GuiRulesType rule, long expected, string gap = ": ")
    {
        string[] receipt = With(line, label + gap + value);
        long error;
        List<string> logs;
        // The value selection starts at the label length plus the gap length, where the value
        // begins on that line; y is the line index.
        InvoiceTag tag = new Training(string.Join("\n", receipt), TinFormats, "dd/MM/yyyy", new List<CurrencyDetails>(), 1, "", ".")
            .SaveToken(Selection(label, 0, line), Selection(value, label.Length + gap.Length, line), rule, true, out error, out logs);
        Assert.Equal(expected, error);
        // A saved token carries the selected value; a rejected one gives null or a different
        // value.
        Assert.Equal(expected == 0, tag != null && tag.TokenValue.Value == value);
    }

    // The grid reader splits a row on a hidden-string separator; its stand-in token (the same
    // for the same id) joins the columns here, as the renderer that writes with it would.
    [Fact]
    public void ItemGridReadsRowsBetweenLines()
    {
        string sep = "s" + unchecked((uint)-342810714).ToString("X8");
        string[] lines = { "Code Description Price Qty", string.Join(sep, "A1", "Bread", "x", "1.50", "2", "PCS", "0.00", "3.00"),
            string.Join(sep, "B2", "Milk", "x", "2.00", "1", "L", "0.00", "2.00"), "Subtotal 5.00" };
        // Bounds 1 and 3 select the two item rows at indexes 1 and 2, leaving out the header and
        // the subtotal line.
        List<ITEM> items = new ItemGridCapturing(lines).GetItems(null, 1, 3);
        // The x column and the 0.00 column appear in none of the fields joined here.
        Assert.Equal(new[] { "A1 1.50 2 PCS 3.00", "B2 2.00 1 L 2.00" },
            items.Select(i => string.Join(" ", i.code, i.price, i.quantity, i.quantityunit, i.finalamount)));
        // The description is only checked to contain Bread, not to equal it.
        Assert.Contains("Bread", items[0].description);
    }
}
