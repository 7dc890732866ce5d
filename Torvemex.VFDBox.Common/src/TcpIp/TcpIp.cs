/*
 * Provides a TCP client that connects to a set address and port and exchanges BaseMessage objects
 * over the socket. MessageTcpClient passes a null socket to its base, and Connect later creates,
 * configures and connects a socket and stores it in the Sock property of MessageSocketClient,
 * which wraps the inherited SendMessage and ReceiveMessageAlignToHeader calls. Connect has to come
 * before any send or receive, since those return -1 or null when there is no socket, and Close
 * clears Sock so Connect can run again. Failures while connecting, closing, sending or receiving
 * are rethrown as CustomException with a matching code.
 */
using System;
using System.Net.Sockets;
using System.Net;

using System.Runtime.Serialization.Formatters.Binary;
using Torvemex.VFDBox.Common.Fmu;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.Common.TcpIp
{
    /// <summary>
    ///		Class defying TCP client / server interface
    /// </summary>
    public class MessageTcpClient : MessageSocketClient
    {
        #region Private members
        private int iport;
        private IPAddress ipAddress;
        #endregion
        #region Constructor
        /// <summary>
        /// Passes null to the base, so the timeout setup there is skipped and Sock stays null until
        /// Connect.
        /// </summary>
        public MessageTcpClient(IPAddress in_ipAddress, int in_port):base (null)
        {
            ipAddress = in_ipAddress;
            iport = in_port;
        }
        public MessageTcpClient(string ipAdd, int in_port):base (null)
        {
            // IPAddress.Parse throws FormatException for text that is not an IP address, so a bad
            // string fails here rather than in Connect.
            ipAddress = IPAddress.Parse(ipAdd);
            iport = in_port;
        }
        #endregion
        #region Public Properties
        public int Port
        {
            get { return (iport); }
            set { iport = value; }
        }
        public IPAddress IpAddress
        {
            get { return (ipAddress); }
            set { ipAddress = value; }
        }
        /// <summary>
        /// True whenever a socket object is stored, without checking whether the remote end is
        /// still reachable; Close sets it back to false.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (Sock == null)
                    return false;
                return true;
            }
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Verifica che i parametri di comunicazione siano settati correttamente quando di vuole instaurare
        /// un canale di comunicazione con il device remoto
        /// </summary>
        /// <returns></returns>
        private bool CheckParam()
        {
            try
            {
                // Only the port is checked: zero or a negative value fails, and the address is not
                // inspected.
                if (iport <= 0)
                    return (false);
            }
            catch
            {
                return (false);
            }
            return (true);
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Instaura un canale TCP per client
        /// </summary>
        /// <returns></returns>
        public int Connect()
        {
            int status = -1;
            // An existing socket makes Connect return -1 without touching it, so Close must run
            // first before reconnecting.
            if (Sock != null)
                return (-1);
            
            try
            {
                IPEndPoint ipEndPoint = new IPEndPoint(ipAddress, iport);
                // Creates an IPv4 stream socket, so ipAddress is expected to be an IPv4 address.
                Socket socket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
                try
                {
                    // The socket is configured before connecting; on any failure here it is closed
                    // and the exception rethrown to the handlers below, so Sock stays null and no
                    // half-made socket is kept.
                    ConfigureTcpSocket(socket);
                    socket.Connect(ipEndPoint);
                }
                catch
                {
                    socket.Close();
                    throw;
                }
                // Sock is set only after a successful connect, which is what turns Connected true.
                Sock = socket;
                status = 0;
            }
            catch (ArgumentNullException e)
            {
                throw new CustomException("Argument null", e, CustomExceptionCode.CUSTOM_EX_ARGUMENT_NULL);
            }
            catch (SocketException e)
            {
                status = -1;
                CustomException ce;
                // Aborted and refused connections get their own codes, and any other socket error
                // maps to CUSTOM_EX_SOCKET_GENERIC; Close, SendMsg and ReceiveMsg do not single
                // out a refused connection.
                if (e.ErrorCode == (int)SocketError.ConnectionAborted)
                    ce = new CustomException("Socket connection aborted", e, CustomExceptionCode.CUSTOM_EX_SOCKET_CONNECTION_ABORTED);
                else if (e.ErrorCode == (int)SocketError.ConnectionRefused)
                    ce = new CustomException("Socket connection refused", e, CustomExceptionCode.CUSTOM_EX_SOCKET_CONNECTION_REFUSED);
                else
                    ce = new CustomException("Socket error", e, CustomExceptionCode.CUSTOM_EX_SOCKET_GENERIC);
                throw (ce);
            }
            catch (Exception e)
            {
                throw new CustomException("Generic error", e, CustomExceptionCode.CUSTOM_EX_GENERIC);
            }
            return (status);
        }

        /// <summary>
        /// Sends first and sets ReceiveAllTimeout only afterwards, so the timeout governs the
        /// receive; with no socket SendMsg returns -1 and ReceiveMsg returns null, leaving
        /// msgReturned null without an exception.
        /// </summary>
        public void SendReceiveMessage(BaseMessage msgToSend, int tmoMillisec, out BaseMessage msgReturned)
        {
            msgReturned = null;
            try
            {
                SendMsg(msgToSend);
                ReceiveAllTimeout = tmoMillisec;
                msgReturned = ReceiveMsg();
            }
            catch (CustomException e)
            {
                throw e;
            }
        }

        #endregion

    }
    /// <summary>
    /// Client che invia e riceve messaggi su una socket
    /// </summary>
    public class MessageSocketClient : MessageClientServer
    {
        #region Private members
        private Socket sock;
        #endregion
        #region Constructor
      

        /// <summary>
        /// Timeout setup runs only for a non-null socket; a null socket is stored as it is.
        /// </summary>
        public MessageSocketClient(Socket socket)
        {
            if (socket != null)
            {
                ConfigureTimeoutTcpSocket(socket);
            }   
            sock = socket;
        }
        #endregion

        #region Public Properties
        public Socket Sock
        {
            get { return (sock); }
            set { sock = value; }
        }
        #endregion


        #region Public methods

        /// <summary>
        /// Close del socket
        /// </summary>
        /// <returns></returns>
        public int Close()
        {
            int status = -1;
            if (sock == null)
            {
                return status;
            }
            try
            {
                try
                {
                    // Shutdown can throw, so closing the socket and clearing the field sit in
                    // finally: the field is reset even when the shutdown fails, and the error is
                    // then mapped below.
                    sock.Shutdown(SocketShutdown.Both);
                }
                finally
                {
                    sock.Close();
                    sock = null;
                }
                status = 0;
            }
            catch (ArgumentNullException e)
            {
                throw new CustomException("Argument null", e, CustomExceptionCode.CUSTOM_EX_ARGUMENT_NULL);
            }
            catch (SocketException e)
            {
                status = -1;
                CustomException ce;
                if (e.ErrorCode == (int)SocketError.ConnectionAborted)
                    ce = new CustomException("Socket connection aborted", e, CustomExceptionCode.CUSTOM_EX_SOCKET_CONNECTION_ABORTED);
                else
                    ce = new CustomException("Socket error", e, CustomExceptionCode.CUSTOM_EX_SOCKET_GENERIC);
                throw (ce);
            }
            catch (Exception e)
            {
                throw new CustomException("Generic error", e, CustomExceptionCode.CUSTOM_EX_GENERIC);
            }
            return (status);
        }
        /// <summary>
        /// Invia un messaggio al server sock.
        /// </summary>
        /// <param name="msg">Messaggio da serializzare</param>
        /// <returns></returns>
        public int SendMsg(BaseMessage msg)
        {
            // Returns -1 without sending when there is no socket; otherwise it passes back the
            // result of SendMessage.
            int status = -1;
            if (sock == null)
            {
                return status;
            }
            try
            {
                status = SendMessage(sock, msg);
            }
            catch (ArgumentNullException e)
            {
                throw new CustomException("Argument null", e, CustomExceptionCode.CUSTOM_EX_ARGUMENT_NULL);
            }
            catch (SocketException e)
            {
                status = -1;
                // Only the send path logs the socket error before wrapping it.
                VFDLogger.LogErrorMessage("SendMsg: " + e.Message);
                CustomException ce;
                if (e.ErrorCode == (int)SocketError.ConnectionAborted)
                    ce = new CustomException("Socket connection aborted", e, CustomExceptionCode.CUSTOM_EX_SOCKET_CONNECTION_ABORTED);
                else
                    ce = new CustomException("Socket error", e, CustomExceptionCode.CUSTOM_EX_SOCKET_GENERIC);
                throw (ce);
            }
            catch (Exception e)
            {
                throw new CustomException("Generic error", e, CustomExceptionCode.CUSTOM_EX_GENERIC);
            }
            return (status);
        }

        /// <summary>
        /// Riceve un messaggio dal server sock
        /// </summary>
        /// <returns></returns>
        public BaseMessage ReceiveMsg()
        {
            BaseMessage msg = null;
            // Returns null when there is no socket, so a null result does not by itself mean a
            // failed read.
            if (sock == null)
            {
                return msg;
            }
            try
            {
                msg = ReceiveMessageAlignToHeader(sock);
            }
            catch (ArgumentNullException e)
            {
                throw new CustomException("Argument null", e, CustomExceptionCode.CUSTOM_EX_ARGUMENT_NULL);
            }
            catch (SocketException e)
            {
                msg = null;
                CustomException ce;
                if (e.ErrorCode == (int)SocketError.ConnectionAborted)
                    ce = new CustomException("Socket connection aborted", e, CustomExceptionCode.CUSTOM_EX_SOCKET_CONNECTION_ABORTED);
                else
                    ce = new CustomException("Socket error", e, CustomExceptionCode.CUSTOM_EX_SOCKET_GENERIC);
                throw (ce);
            }
            catch (Exception e)
            {
                throw new CustomException("Generic error", e, CustomExceptionCode.CUSTOM_EX_GENERIC);
            }
            return (msg);
        }

        public BaseMessage SendMsgReceiveResp(BaseMessage msg)
        {
            BaseMessage msgResp = null;
            if (sock == null)
            {
                return msgResp;
            }
            try
            {
                // The reply is read only when SendMessage returns a positive value; otherwise null
                // is returned without reading.
                if (SendMessage(sock, msg) > 0)
                {
                    msgResp = ReceiveMessageAlignToHeader(sock);
                }
            }
            catch (ArgumentNullException e)
            {
                throw new CustomException("Argument null", e, CustomExceptionCode.CUSTOM_EX_ARGUMENT_NULL);
            }
            catch (SocketException e)
            {
                msg = null;
                CustomException ce;
                if (e.ErrorCode == (int)SocketError.ConnectionAborted)
                    ce = new CustomException("Socket connection aborted", e, CustomExceptionCode.CUSTOM_EX_SOCKET_CONNECTION_ABORTED);
                else
                    ce = new CustomException("Socket error", e, CustomExceptionCode.CUSTOM_EX_SOCKET_GENERIC);
                throw (ce);
            }
            catch (Exception e)
            {
                throw new CustomException("Generic error", e, CustomExceptionCode.CUSTOM_EX_GENERIC);
            }
            return (msgResp);
        }

        #endregion
    }
}
