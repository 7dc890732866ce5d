using System;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.Common.TcpIp
{

    [Serializable()]
    public class MessagePrintFile : BaseMessage
    {
        public MessagePrintFile()
        {
            FileToPrint = string.Empty;
            Printer = string.Empty;
            Title = string.Empty;
            Paper_size = -1;
            Paper_length = -1;
            Paper_width = -1;
            Copies = -1;
            Print_quality = -1;
            Color = -1;
            Duplex = -1;
            Collate = -1;
            Default_source = -1;
            Media_type = -1;
            Orientation = -1;
            StartPage = -1;
            EndPage = -1;
            PageScaling = 0;
            AutoRotateCenter = 0;// 0 "Auto-Rotate;Align center
            bIsPortPrinting = false;// flag for LPT printing.
            arrPortData = null;
            StandardPrinterName = string.Empty;
            LPTPortName = string.Empty;
            SerialPortPrinterProperties = new Torvemex.VFDBox.Common.Xml._SerialPort();
        }
        /// <summary>
        /// The resource to be passed to ShellExecute as a file to print, o null
        /// if is the default printer property.
        /// </summary>
        public string FileToPrint;

        /// <summary>
        /// The name of the printer in Windows. May be null or empty in which cause
        /// the default printer is taken.
        /// </summary>
        public string Printer;

        /// <summary>
        /// The title of the document when printing. null will default to the document
        /// name, otherwise it will be the title in printing job descriptions.
        /// </summary>
        public string Title;

        /// <summary>
        /// Specify the start page of the print job. If PRINT_WHOLE then the complete document
        /// is printed.
        /// </summary>
        public int StartPage;

        /// <summary>
        /// Specify the end page of the print job. if PRINT_WHOLE is specified
        /// then the complete document is printed.
        /// </summary>
        public int EndPage;

        /// <summary>
        /// One of the DMPAPER_ constants
        /// </summary>
        public int Paper_size;

        /// <summary>
        /// Specify the paper size for the advanced paper size selection.
        /// Only used if Paper_size is DMPAPER_USER.
        /// The length and width is in 1/10 of a millimeter. 
        /// If the length and width are not included the driver
        /// will be using the default settings for the specified
        /// paper size. This setting can affect the number of pages printed for a document.
        /// </summary>
        public int Paper_length;

        /// <summary>
        /// Specify the paper size for the advanced paper size selection.
        /// Only used if Paper_size is DMPAPER_USER.
        /// The length and width is in 1/10 of a millimeter. 
        /// If the length and width are not included the driver
        /// will be using the default settings for the specified
        /// paper size. This setting can affect the number of pages printed for a document.
        /// </summary>
        public int Paper_width;

        /// <summary>
        /// The number of copies to print for the printing job.
        /// </summary>
        public int Copies;

        /// <summary>
        /// If 1 then print as if DMRES_HIGH is specified. If 0 then
        /// print as if DMRES_DRAFT is specified.
        /// </summary>
        public int Print_quality;

        /// <summary>
        /// If 1 then color printing should be used. If 0 then color
        /// printing should not be used. Color printout for a document
        /// only is possible if a color printer is selected and
        /// depends on the fields value. When Color is 0 then print
        /// without color, otherwise should have color.
        /// </summary>
        public int Color;

        /// <summary>
        /// One of the DMDUP_ constants. Duplex specifies the print orientation
        /// for printers capable of duplex printing. Not all printers
        /// are capable of duplex printing.
        /// </summary>
        public int Duplex;

        /// <summary>
        /// If 0 collated copies will not be enabled, if 1 it will be enabled
        /// for the print job if supported. When collated copies are
        /// enabled, the entire document is printed a complete time before
        /// another copy of the document is printed. When collated copies
        /// are not enabled each page is printed at the number of copies
        /// specified for that page.
        /// </summary>
        public int Collate;

        /// <summary>
        /// Specify one of the DMBIN_ constants. If not set or set to
        /// 0 then the default bin setting for the printer is used.
        /// 
        /// </summary>
        public int Default_source;

        /// <summary>
        /// This fields is ignored.
        /// </summary>
        public int Media_type;

        /// <summary>
        /// Specify one of the printing orientation constants. May be one of
        /// the DM constants.
        /// </summary>
        public int Orientation;

        /// <summary>
        /// One of the PRINT_FILE_PAGESCALING_XXX modes.
        /// </summary>
        public int PageScaling;

        /// <summary>
        /// One or the constants:
        /// PRINT_FILE_AUTOROTATE_CENTER
        /// PRINT_FILE_AUTOROTATE
        /// PRINT_FILE_ALIGN_CENTER
        /// </summary>
        public int AutoRotateCenter;

        /// <summary>
        /// Additional print settings signature: used to select the proper
        /// print settings record, as a backup when and XML tag is lost on corruption.
        /// </summary>
        public string Signature;

        /// <summary>
        /// Port printing parameters
        /// </summary>
        public bool bIsPortPrinting;
        public byte[] arrPortData;
        public double Resolution;
        public double Height;
        public double Width;

        /// <summary>
        /// Specifies what a user want to print Standard or Port.
        /// </summary>
        public int IsDeFaultPrinting;
        public int IsStandardPrinting;

        /// <summary>
        /// Specifies the Standard printer name
        /// </summary>
        public string StandardPrinterName;

        public int IsLPTPrinter;
        public string LPTPortName;

        /// <summary>
        /// Specifies the Port printer port properties.
        /// </summary>
        public int IsSerialPortPrinting;
        public _SerialPort SerialPortPrinterProperties;
    }
}
