/*
 * Groups the receipts of one numbered batch with the raw reply received for that batch.
 */
using System.Collections.Generic;

namespace Torvemex.SignProcess.Core
{
    public class SingleBatchResponse
    {
        private List<ReceiptDetail> _ReceiptList;
        /// <summary>
        /// This is typed as object, so readers must cast it to whatever type the sender stored; the
        /// receipt list is null until assigned.
        /// </summary>
        private object _ResponseData;
        private int _BatchNumber;

        public SingleBatchResponse() { }

        public List<ReceiptDetail> ReceiptList 
        {
            get { return _ReceiptList; }
            set { _ReceiptList = value; }
        }

        public object ResponseData
        {
            get { return _ResponseData; }
            set { _ResponseData = value; }
        }

        public int BatchNumber
        {
            get { return _BatchNumber; }
            set { _BatchNumber = value; }
        }
    }
}
