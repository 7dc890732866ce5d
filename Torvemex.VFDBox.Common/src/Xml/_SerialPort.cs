/*
 * Holds serial port settings as a [Serializable] object whose constructor fills defaults, so a
 * fresh instance already has a baud rate, data bits, parity and stop bits.
 */
namespace Torvemex.VFDBox.Common.Xml
{
    [System.Serializable]
    public class _SerialPort
    {
        /// <summary>
        /// Name starts empty rather than null, so reading it before assignment never returns null.
        /// Every numeric setting is a plain int with no range check, so any baud rate or parity
        /// value is accepted.
        /// </summary>
        public _SerialPort()
        {
            Name = string.Empty;
            BaudRate = 9600;
            DataBits = 8;
            Parity = 0;
            StopBits = 1;
        }

        /// <summary>
        /// Get or sets the port for communications, 
        /// including but not limited to all available COM ports.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Gets/sets the serial baud rate.
        /// </summary>
        public int BaudRate { get; set; }

        /// <summary>
        /// Gets/sets the data bits for the serial port.
        /// </summary>
        public int DataBits { get; set; }

        /// <summary>
        /// Gets/sets the parity-checking protocol.
        /// </summary>
        public int Parity { get; set; }

        /// <summary>
        /// Gets or sets the standard number of stopbits per byte.
        /// </summary>
        public int StopBits { get; set; }


    }
}
