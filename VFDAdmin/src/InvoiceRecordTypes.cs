/*
 * What InvoiceRecord and InvoiceListForm use beside the receipt rows: the batch report that the
 * daily export writes as XML (period and the invoices of it), the response code of a signed
 * receipt, the backup kind of Config.xml (IsBackupEnable, 1 by default: the backed-up file can be
 * opened on demand), the receipt kinds of RectType, and the texts of the open/print links.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Torvemex.VFDBox.Common;

namespace Torvemex.VFDBox.UI
{
    [XmlRoot("BatchResult")]
    public sealed class BatchResult
    {
        public string BatchStartDate { get; set; }
        public string BatchEndDate { get; set; }
        [XmlElement("Invoice")]
        public List<Invoice> Invoice { get; set; }
    }

    public enum StatusMessages
    {
        Success0 = 0
    }

    public enum BackupType
    {
        None = 0,
        Demand = 1
    }

    public enum Receipt
    {
        Sale = 1,
        Return = 2,
        BuyerIssuedReceipt = 3
    }

    public static class Resource
    {
        public static string GetPdfText()
        {
            return "PDF";
        }

        public static string GetTiffText()
        {
            return "TIFF";
        }
    }
}
