/*
 * Pairs a receipt number with its ReceiptIdentifier so that one receipt can be passed around as a
 * single value, for example in the receipt list of a batch response.
 */
using Torvemex.VFDProcess.Core;

namespace Torvemex.SignProcess.Core
{
    public class ReceiptDetail
    {
        /// <summary>
        /// This is the only constructor and it takes both values, so there is no parameterless way
        /// to create the object.
        /// </summary>
        public ReceiptDetail(string _ReceiptNumber, ReceiptIdentifier _ReceiptType)
        {
            this.ReceiptNumber = _ReceiptNumber;
            this.ReceiptType = _ReceiptType;
        }


        private string _receiptNumber;

        public string ReceiptNumber
        {
            get { return _receiptNumber; }
            set { _receiptNumber = value; }
        }

        private ReceiptIdentifier _ReceiptType;

        public ReceiptIdentifier ReceiptType
        {
            get { return _ReceiptType; }
            set { _ReceiptType = value; }
        }
    }
}
