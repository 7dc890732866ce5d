/*
 * Prints what a MessagePrintFile asks for: the raw receipt bytes to a serial or parallel port, or
 * the pages of the PDF, each rendered to an image through Docotic, to the named (or the default)
 * Windows printer. Print returns false, after logging why, when nothing could be printed, for
 * instance when there is no such printer.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using BitMiracle.Docotic.Pdf;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.TcpIp;
using Torvemex.VFDBox.Core.Logging;

internal sealed partial class PrintJob
{
    private const double DefaultResolution = 200;

    public bool Print(MessagePrintFile message)
    {
        _messagePrinter = message;
        try
        {
            if (message.bIsPortPrinting && message.arrPortData != null)
            {
                if (message.IsSerialPortPrinting == 1)
                {
                    Torvemex.VFDBox.Common.Xml._SerialPort port = message.SerialPortPrinterProperties;
                    return Global.PrintToPort(message.arrPortData, port.Name, port.BaudRate, port.DataBits, port.Parity, port.StopBits);
                }
                return Global.PrintLPT(message.LPTPortName, message.arrPortData);
            }
            string printer = message.IsStandardPrinting == 1 ? message.StandardPrinterName : message.Printer;
            PrintDocument document = new PrintDocument();
            if (!string.IsNullOrEmpty(printer))
            {
                document.PrinterSettings.PrinterName = printer;
            }
            if (!document.PrinterSettings.IsValid)
            {
                VFDLogger.LogErrorMessage("No printer to print " + message.FileToPrint + " on: " + document.PrinterSettings.PrinterName);
                return false;
            }
            if (message.Copies > 0)
            {
                document.PrinterSettings.Copies = (short)message.Copies;
            }
            _pdfDocument = new PdfDocument(message.FileToPrint);
            _currentPDFPage = message.StartPage > 0 ? message.StartPage - 1 : 0;
            document.DocumentName = Path.GetFileName(message.FileToPrint);
            document.PrintPage += new PrintPageEventHandler(OnPrintPage);
            document.Print();
            VFDLogger.LogDebugMessage(string.Format("Printed {0} page(s) of {1}", _currentPage, message.FileToPrint));
            return true;
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("Unable to print " + message.FileToPrint + ": " + ex.Message);
            return false;
        }
        finally
        {
            if (_pdfDocument != null)
            {
                _pdfDocument.Dispose();
                _pdfDocument = null;
            }
        }
    }

    private void OnPrintPage(object sender, PrintPageEventArgs e)
    {
        PdfDrawOptions options = PdfDrawOptions.Create();
        options.HorizontalResolution = _messagePrinter.Resolution > 0 ? _messagePrinter.Resolution : DefaultResolution;
        options.VerticalResolution = options.HorizontalResolution;
        using (MemoryStream stream = new MemoryStream())
        {
            _pdfDocument.Pages[_currentPDFPage].Save(stream, options);
            stream.Position = 0;
            _imagePageVisor = Image.FromStream(stream);
        }
        Rectangle bounds = e.PageBounds;
        float scale = Math.Min(bounds.Width / (float)_imagePageVisor.Width, bounds.Height / (float)_imagePageVisor.Height);
        e.Graphics.DrawImage(_imagePageVisor, bounds.X, bounds.Y, _imagePageVisor.Width * scale, _imagePageVisor.Height * scale);
        _imagePageVisor.Dispose();
        _currentPage++;
        _currentPDFPage++;
        int lastPage = _messagePrinter.EndPage > 0 ? Math.Min(_messagePrinter.EndPage, _pdfDocument.PageCount) : _pdfDocument.PageCount;
        e.HasMorePages = _currentPDFPage < lastPage;
    }
}
