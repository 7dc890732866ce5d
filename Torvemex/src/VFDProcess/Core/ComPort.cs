/*
 * Serial port settings: port name, baud rate, data bits, parity and stop bits.
 */
namespace Torvemex.VFDProcess.Core
{
    public class ComPort
    {
        private string _Name;
        private int _BaudRate;
        private int _DataBits;
        /// <summary>
        /// Parity and stop bits are plain ints and are not converted to any enum here, so their
        /// meaning depends on the code that opens the port; all settings start at 0 or null.
        /// </summary>
        private int _Parity;
        private int _StopBits;

        public ComPort() { }

        public string Name 
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int BaudRate 
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }

        public int DataBits 
        {
            get { return _DataBits; }
            set { _DataBits = value; }
        }

        public int Parity
        {
            get { return _Parity; }
            set { _Parity = value; }
        }

        public int StopBits
        {
            get { return _StopBits; }
            set { _StopBits = value; }
        }
    }
}
