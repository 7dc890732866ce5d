/*
 * Adds the fiscal day number, its opening as text, and a receipt batch size to the shared ZIMRA
 * parameters.
 */
namespace Torvemex.VFDProcess.Core
{
    public class ZimraBatchUploadOfflineReceiptsRequestParams : ZimraRequestParameter
    {
        public ZimraBatchUploadOfflineReceiptsRequestParams()
        {
        }

        public int FiscalDayNo { get; set; }

        public string FiscalDayOpened { get; set; }

        public int ReceiptBatchSize { get; set; }
    }
}
