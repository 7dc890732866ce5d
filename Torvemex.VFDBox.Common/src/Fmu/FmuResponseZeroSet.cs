/*
 * Holds one zero-set response: day, slip and total-slip numbers, the receive time, the digest and
 * the serial number, all as serializable strings.
 */
namespace Torvemex.VFDBox.Common.Fmu
{
    using System;

    [Serializable]
    public class FmuResponseZeroSet
    {
        /// <summary>
        /// There is no constructor, so every field starts null. DayNumber, RxDateTime, RxDigest and
        /// SerialNumber share names with FmuResponseSendInvoice, but the two types have no common
        /// base, so code cannot treat one as the other.
        /// </summary>
        private string dayNumber;
        private string rxDateTime;
        private string rxDigest;
        private string serialNumber;
        private string slipNumber;
        private string totalSlipsNumber;

        public string DayNumber
        {
            get { return dayNumber; }
            set { dayNumber = value; }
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

        public string SlipNumber
        {
            get { return slipNumber; }
            set { slipNumber = value; }
        }

        public string TotalSlipsNumber
        {
            get { return totalSlipsNumber; }
            set { totalSlipsNumber = value; }
        }
    }
}
