/*
 * Adds a fiscal day number, zero until set, to the shared ZIMRA parameters through a plain
 * property over a private field.
 */
namespace Torvemex.VFDProcess.Core
{
    public class ZimraGetUploadedBatchStatusRequestParams : ZimraRequestParameter
    {
        public ZimraGetUploadedBatchStatusRequestParams()
        {
        }

        private int fiscalDayNo;

        public int FiscalDayNo
        {
            get { return fiscalDayNo; }
            set { fiscalDayNo = value; }
        }
    }
}
