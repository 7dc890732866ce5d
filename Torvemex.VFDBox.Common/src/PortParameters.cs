/*
 * Read-only bundle of serial port settings, filled once through the six-argument constructor and
 * exposed through getters only, so changing a setting needs a new instance.
 */
using System;
using System.IO.Ports;

namespace Torvemex.VFDBox.Common
{
    public class PortParameters
    {
        private string _portName;
        private Int32 _baudRate;
        private System.IO.Ports.Parity _parity;
        private Int32 _dataBits;
        private System.IO.Ports.StopBits _stopBits;
        private System.IO.Ports.Handshake _handShake;

        /// <summary>
        /// Every setting keeps its default: a null port name, zero baud rate and data bits, and the
        /// zero value of each enum (Parity.None, StopBits.None, Handshake.None).
        /// </summary>
        public PortParameters()
        {
        }

        /// <summary>
        /// Values are stored as given, with no range or name checks.
        /// </summary>
        public PortParameters(string PortName, Int32 BaudRate, System.IO.Ports.Parity ParityValue, Int32 DataBits, System.IO.Ports.StopBits StopBitsValue, System.IO.Ports.Handshake HandshakeValue)
        {
            _portName = PortName;
            _baudRate = BaudRate;
            _parity = ParityValue;
            _dataBits = DataBits;
            _stopBits = StopBitsValue;
            _handShake = HandshakeValue;
        }

        public string PortName
        {
            get
            {
                return _portName;
            }
        }

        public int BaudRate
        {
            get
            {
                return _baudRate;
            }
        }

        public System.IO.Ports.Parity ParityValue
        {
            get
            {
                return _parity;
            }
        }

        public int DataBits
        {
            get
            {
                return _dataBits;
            }
        }

        public System.IO.Ports.StopBits StopBitsValue
        {
            get
            {
                return _stopBits;
            }
        }

        public System.IO.Ports.Handshake HandShakeValue
        {
            get
            {
                return _handShake;
            }
        }
    }
}
