/*
 * Holds one invoice response: counters, day and closure numbers, the data buffer, the receive
 * time, the digest and the serial number, all as strings, plus a digest check flag.
 */
namespace Torvemex.VFDBox.Common.Fmu
{
    using System;

    [Serializable]
    public class FmuResponseSendInvoice
    {
        /// <summary>
        /// The number fields are strings, so their values are kept exactly as received and are
        /// never parsed or range-checked here.
        /// </summary>
        private string ascendingNumber;
        private string closureNumber;
        private string dataBuffer;
        /// <summary>
        /// Starts true, so a response counts as having a correct digest until code sets this to
        /// false. An object that is never checked still reports true.
        /// </summary>
        private bool digestCorrect = true;
        private string dayNumber;
        private string rxDateTime;
        private string rxDigest;
        private string serialNumber;

        public string AscendingNumber
        {
            get { return ascendingNumber; }
            set { ascendingNumber = value; }
        }

        public string ClosureNumber
        {
            get { return closureNumber; }
            set { closureNumber = value; }
        }

        public string DataBuffer
        {
            get { return dataBuffer; }
            set { dataBuffer = value; }
        }

        public string DayNumber
        {
            get { return dayNumber; }
            set { dayNumber = value; }
        }

        public bool DigestCorrect
        {
            get { return digestCorrect; }
            set { digestCorrect = value; }
        }

        public string RxDateTime
        {
            get { return rxDateTime; }
            set { rxDateTime = value; }
        }

        public string RxDigest
        {
            get { return rxDigest; }
            set { rxDigest = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
    }
}
