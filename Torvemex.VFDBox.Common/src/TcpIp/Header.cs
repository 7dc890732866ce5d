using System;
using System.Linq;

namespace Torvemex.VFDBox.Common.TcpIp
{
    /// <summary>
    /// Header to send to define the lenght of the message
    /// </summary>  
    public class Header
    {
        public Header()
        {
            //Init the 4 marker bytes expected at the start
            //of a header to be recognized.
            _checkBytes = new Byte[4];

            _checkBytes[0] = 0xAA;
            _checkBytes[1] = 0xBB;
            _checkBytes[2] = 0xCC;
            _checkBytes[3] = 0xDD;

            _iniBytes = new Byte[4];
        }

        public int Size
        {
            set
            {
                _headerSize = value;
            }
            get
            {
                return _headerSize;
            }
        }

        public int LengthValue
        {
            set
            {
                _lengthValue = value;
            }
            get
            {
                return _lengthValue;
            }
        }

        public int TypeValue
        {
            set
            {
                _typeValue = value;
            }
            get
            {
                return _typeValue;
            }
        }

        /// <summary>
        /// Initiliaze a header structure from a length byte Array.
        /// This is used just after sending the header to serialize the data.
        /// </summary>
        public void InitHeaderToSend(int msgLength, int msgType = 0)
        {
            _typeValue = msgType;
            _lengthValue = msgLength;
            _iniBytes = _checkBytes;
            _lengthBytes = BitConverter.GetBytes(_lengthValue);
            _typeBytes = BitConverter.GetBytes(_typeValue);
        }

        /// <summary>
        /// Initialize a header structure from a received byte array.
        /// </summary>
        public bool InitHeaderReceived(byte[] msg)
        {
            bool returnValue = false;

            if (msg.Length != _headerSize)
            {
                return returnValue;
            }

            for (int n = 0; n < 4; n++)
            {
                _iniBytes[n] = msg[n];
            }

            _lengthValue = BitConverter.ToInt32(msg, 4);
            _typeValue = BitConverter.ToInt32(msg, 8);

            return true;
        }

        /// <summary>
        /// Check if the header is correct
        /// </summary>
        /// <returns>
        /// True if the header is correct, False otherwise
        /// </returns>
        public bool CheckHeaderValid()
        {
            return _iniBytes.SequenceEqual(_checkBytes);
        }

        /// <summary>
        /// GetSerializedHeader
        /// </summary>
        /// <returns>
        /// A byte array containing the header structure serialized.
        /// Contains the whole header, with the initial bytes, length bytes and the Header Size
        /// </returns>
        public byte[] GetSerializedHeader()
        {
            byte[] returnValue = new byte[_headerSize];
            _iniBytes.CopyTo(returnValue, 0);
            _lengthBytes.CopyTo(returnValue, 4);
            _typeBytes.CopyTo(returnValue, 8);
            return returnValue;
        }

        byte[] _iniBytes;
        byte[] _lengthBytes;
        byte[] _typeBytes;
        byte[] _checkBytes;

        int _lengthValue;
        int _typeValue;

        //_iniBytes (4) + _lengthBytes (4) + _typeBytes (4)
        int _headerSize = 12;
    }
}
