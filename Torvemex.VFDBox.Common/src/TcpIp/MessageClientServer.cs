using System;
using System.Linq;

namespace Torvemex.VFDBox.Common.TcpIp
{
    using System.Net.Sockets;
    using Torvemex.VFDBox.Core.Logging;

    public class MessageClientServer
    {
        /// <summary>
        /// Configure a socket for maximum reliability.
        /// Based on best practices guidelines by Microsoft:
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/dn529166(v=vs.85).aspx
        /// </summary>
        /// <param name="tcpSocket">The socket to configure.</param>
        protected void ConfigureTcpSocket(Socket tcpSocket)
        {
            tcpSocket.ExclusiveAddressUse = true;
            tcpSocket.LingerState = new LingerOption(true, 1);
            tcpSocket.NoDelay = true;
            tcpSocket.ReceiveBufferSize = 8192;
            tcpSocket.ReceiveTimeout = _receiveTimeout1;
            tcpSocket.SendBufferSize = 8192;
            tcpSocket.SendTimeout = _sendTimeout1;
            tcpSocket.Ttl = 42;
        }

        /// <summary>
        /// Configure a socket timeouts alone (for client sockets that are allowed to
        /// time out during send and receive operations. With such sockets, no data loss
        /// should occur as there is always enough time between individual messages
        /// (e.g. when a customer is entering data in a PoS application).
        /// </summary>
        /// <param name="tcpSocket">The socket to configure.</param>
        protected void ConfigureTimeoutTcpSocket(Socket tcpSocket)
        {
            tcpSocket.ReceiveTimeout = _receiveTimeout1;
            tcpSocket.SendTimeout = _sendTimeout1;
        }

        private int SendData(Socket _socket, byte[] buffer)// throws OperationCanceledException
        {
            int err = 0;
            try
            {
                err = _socket.Send(buffer);
            }
            catch (SocketException ex)
            {
                if (ex.ErrorCode == 10060) //Connection timed out. A connection attempt failed because the connected party 
                //did not properly respond after a period of time, or established 
                //connection failed because connected host has failed to respond
                {
                    err = 0;
                    VFDLogger.LogErrorMessage("WSAETIMEDOUT occurred: " + ex.Message);
                }
                else
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Unknown exception occurred: " + ex.Message);
                throw ex;
            }

            return err;
        }

        /// <summary>
        /// Send a message.
        /// </summary>
        /// <param name="sender">The sender socket.</param>
        /// <param name="baseMsg">The message to send.</param>
        public int SendMessage(Socket sender, BaseMessage baseMsg)
        {
            byte[] btsSend = baseMsg.Serialize();
            int take1 = 0;
            Header header = new Header();
            header.InitHeaderToSend(btsSend.Length, baseMsg.type);

            byte[] headerSerialized = header.GetSerializedHeader();

            take1 = SendData(sender, headerSerialized);
            if (take1 != headerSerialized.Length)
            {
                return take1;
            }

            return SendData(sender, btsSend) + take1;
        }

        /// <summary>
        /// Receive data
        /// </summary>
        /// <param name="_socket"> Socket to receive Data from</param>
        /// <param name="buffer"> Data to Update</param>
        /// <param name="size"> Length of Buffer</param>
        /// <returns> Number of bytes received, or -1 if fewer than size were received</returns>

        private int specialReceiveFunction(Socket _socket, ref byte[] buffer, int size)
        {
            bool timedOut = false;

            int maxNumRetries = 0;
            int receivedData;

            byte[] aux;

            aux = new byte[size];
            maxNumRetries = 0;
            int last_rtv = _socket.ReceiveTimeout;

            if ((_receiveAllTimeout > 0) && (_socket.ReceiveTimeout > _receiveAllTimeout))
            {
                _socket.ReceiveTimeout = _receiveAllTimeout;
            }

            DateTime dtBeforeRec = DateTime.Now;

            while (!timedOut && ((DateTime.Now.Subtract(dtBeforeRec).TotalMilliseconds < _receiveAllTimeout) && maxNumRetries < (size)))
            {
                try
                {
                    _socket.Blocking = true;

                    receivedData = _socket.Receive(aux, size - maxNumRetries, System.Net.Sockets.SocketFlags.None);

                    if (receivedData == 0)
                    {
                        break; // Devuelve cero si ha terminado la conexión
                    }
                }
                catch (SocketException ex)
                {
                    // Mono reports the receive timeout as 10035 (would block) where Windows gives 10060.
                    if (ex.ErrorCode == 10060 || ex.ErrorCode == 10035) //Connection timed out. A connection attempt failed because the connected party 
                    //did not properly respond after a period of time, or established 
                    //connection failed because connected host has failed to respond
                    {
                        receivedData = 0;
                    }
                    else
                    {
                        if (_socket.ReceiveTimeout != last_rtv)
                        {
                            _socket.ReceiveTimeout = last_rtv;
                        }
                        throw ex;
                    }
                }
                catch (Exception)
                {
                    if (_socket.ReceiveTimeout != last_rtv)
                    {
                        _socket.ReceiveTimeout = last_rtv;
                    }
                    throw;
                }

                if (receivedData > 0)
                {
                    Array.Copy(aux, 0, buffer, maxNumRetries, receivedData);
                }

                maxNumRetries += receivedData;
            }

            if (maxNumRetries < size)
            {
                maxNumRetries = -1;
            }

            if (_socket.ReceiveTimeout != last_rtv)
            {
                _socket.ReceiveTimeout = last_rtv;
            }

            return maxNumRetries;
        }

        /// <summary>
        /// Receive a message.
        /// </summary>
        /// <param name="handler">The incoming socket to check.</param>
        /// <returns>
        /// The message.
        /// </returns>
        public BaseMessage ReceiveMessage(Socket handler)
        {
            BaseMessage oMsg = null;

            Header hdr = new Header();
            byte[] tmp = new byte[hdr.Size];

            int readed = specialReceiveFunction(handler, ref tmp, hdr.Size);
            if (readed != hdr.Size)
            {
                return null;
            }

            VFDLogger.LogDebugMessage("Received data..");

            if (hdr.InitHeaderReceived(tmp))
            {
                if (hdr.CheckHeaderValid())
                {
                    byte[] sBuffer;

                    sBuffer = new byte[hdr.LengthValue];
                    if (specialReceiveFunction(handler, ref sBuffer, hdr.LengthValue) != hdr.LengthValue)
                    {
                        return null;
                    }
                    oMsg = (BaseMessage)BaseMessage.DeserializeMessage(sBuffer);

                    VFDLogger.LogDebugMessage("ReceiveMessage recv: " + oMsg.GetType().ToString());
                }

            }
            return oMsg;
        }

        private bool GetMessageAlignedToHeader(Socket _socket, ref byte[] buffer)
        {
            bool rtv = false;
            //First check in the current buffer, to speed up this method in specific positions.

            byte[] tmp = new byte[16];
            Header hdr = new Header();

            hdr.InitHeaderReceived(buffer);

            if (hdr.CheckHeaderValid())
            {
                return true;
            }

            byte[] aux_buffer = new byte[buffer.Length];

            DateTime dtBeforeRec = DateTime.Now;


            while (DateTime.Now.Subtract(dtBeforeRec).TotalMilliseconds < _receiveAllTimeout)
            {
                if (specialReceiveFunction(_socket, ref tmp, 1) != 1)
                {
                    break;
                }


                Array.Copy(buffer, 1, aux_buffer, 0, buffer.Length - 1);
                aux_buffer[buffer.Length - 1] = tmp[0];
                aux_buffer.CopyTo(buffer, 0);

                hdr.InitHeaderReceived(buffer);

                if (hdr.CheckHeaderValid())
                {
                    rtv = true;
                    break;
                }

            }

            return rtv;
        }

        public BaseMessage ReceiveMessageAlignToHeader(Socket handler)
        {
            BaseMessage oMsg = null;

            Header hdr = new Header();
            byte[] tmp = new byte[hdr.Size];

            int readed = specialReceiveFunction(handler, ref tmp, hdr.Size);

            if (readed != hdr.Size)
            {
                return null;
            }

            VFDLogger.LogDebugMessage("Received data..");

            if (!GetMessageAlignedToHeader(handler, ref tmp))
                return oMsg;

            if (hdr.InitHeaderReceived(tmp))
            {
                if (hdr.CheckHeaderValid())
                {
                    byte[] sBuffer;

                    sBuffer = new byte[hdr.LengthValue];
                    if (specialReceiveFunction(handler, ref sBuffer, hdr.LengthValue) != hdr.LengthValue)
                    {
                        return null;
                    }
                    oMsg = (BaseMessage)BaseMessage.DeserializeMessage(sBuffer);

                    VFDLogger.LogDebugMessage("ReceiveMessage recv: " + oMsg.GetType().ToString());
                }

            }
            return oMsg;
        }

        public int SendAllTimeout
        {
            get { return _sendAllTimeout; }
            set { _sendAllTimeout = value; }
        }

        public int ReceiveAllTimeout
        {
            get { return _receiveAllTimeout; }
            set { _receiveAllTimeout = value; }
        }

        public int ReceiveTimeout1
        {
            get { return _receiveTimeout1; }
            set { _receiveTimeout1 = value; }
        }

        public int SendTimeout1
        {
            get { return _sendTimeout1; }
            set { _sendTimeout1 = value; }
        }

        int _sendTimeout1 = 10000;
        int _receiveTimeout1 = 5000;

        int _receiveAllTimeout = 30000;
        int _sendAllTimeout = 30000;


    }
}
