/*
 * Holds the state of one print job: a PDF document, a page image, two page counters, a JPEG
 * encoder, print data, an image contrast and a temp-file hash.
 */
using System.Drawing;
using System.Drawing.Imaging;
using BitMiracle.Docotic.Pdf;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.TcpIp;

internal sealed partial class PrintJob
{
    private PdfDocument _pdfDocument = null;
    private Image _imagePageVisor;
    private MessagePrintFile _messagePrinter;
    private int _currentPage;
    private int _currentPDFPage;
    private ImageCodecInfo _jpgEncoder;
    private PrintingData _printData;
    private float _imageContrast;
    private string _strTempFileHash = string.Empty;

    public PrintJob()
    {
        // Only _currentPage is set here; _currentPDFPage keeps the int default, which is also
        // zero.
        _currentPage = 0;
    }
}
