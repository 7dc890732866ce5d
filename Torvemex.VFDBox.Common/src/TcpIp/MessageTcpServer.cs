/*
 * Accepts TCP connections on a background thread and hands each connected socket to a replaceable
 * accept callback. StartListenerThread runs ListenerThreadProc. That method checks that the port
 * is free, binds to ip and port, listens with the backlog and loops on Accept until ready_to_die
 * is set. Failures are wrapped in CustomException and passed to the exception callback unless
 * shutdown is under way. The exit callback runs whenever the thread ends, including an early
 * return. StopListenerThread sets ready_to_die and closes the listening socket, which is what
 * releases a blocked Accept.
 */
using System;
using System.Linq;
using Torvemex.VFDBox.Core.Logging;

#region tcp/ip
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
#endregion
namespace Torvemex.VFDBox.Common.TcpIp
{
	/// <summary>
	/// The MessageServer class is derived from MessageClientServer and serves as a message queue server.
	/// </summary>
	public class MessageTcpServer : MessageClientServer
	{


		/// <summary>
		/// port and ip are read only when the listener thread builds its endpoint, so changing them
		/// after StartListenerThread does not move a running listener.
		/// </summary>
		private int        port;
		private IPAddress  ip;
		private Socket     sock;
		private Thread     listen_thread;

		private TcpServerAcceptCallback  accept_callback;
		private TcpServerExceptionCallback  exception_callback;
		private TcpServerExitCallback   exit_callback;

		/// <summary>
		/// StopListenerThread writes this on the caller's thread and the listener thread reads it;
		/// volatile makes the new value visible there without locking. It is checked only between
		/// accepts, so it cannot end an Accept that is already waiting.
		/// </summary>
		private volatile bool ready_to_die;

        public bool IsAckRequired = false;
        /// <summary>
        /// Passed to Socket.Listen as the length of the pending-connection queue; it must be set
        /// before StartListenerThread to have any effect.
        /// </summary>
        private int iBackLog = 10;

		public MessageTcpServer(int in_port)
		{
			ip   = IPAddress.Any;
			port = in_port;
			SetAcceptCallback(DefaultAcceptCallback);
			SetExceptionCallback(DefaultExceptionCallback);
			SetExitCallback(DefaultExitCallback);
		}

        public MessageTcpServer(int in_port,bool Acreq)
        {
            ip = IPAddress.Any;
            port = in_port;
            IsAckRequired = Acreq;
            SetAcceptCallback(DefaultAcceptCallback);
            SetExceptionCallback(DefaultExceptionCallback);
            SetExitCallback(DefaultExitCallback);
        }

		/// <summary>
		/// The chained constructor first sets ip to IPAddress.Any and installs the default
		/// callbacks; this body then replaces ip with the given address.
		/// </summary>
		public MessageTcpServer(int in_port, IPAddress in_ipAddress) : this(in_port)
		{
			ip = in_ipAddress;
		}

		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}

		public IPAddress IpAddress
		{
			get
			{
				return ip;
			}
			set
			{
				ip = value;
			}
		}

        public int Backlog
        {
            get
            {
                return iBackLog;
            }
            set
            {
                iBackLog = value;
            }
        }

		/// <summary>
		/// Null until the listener thread has created its socket, and refers to a closed socket
		/// after StopListenerThread.
		/// </summary>
		public Socket ListenSock
		{
			get
			{
				return sock;
			}
		}

		public Thread ListenThread
		{
			get
			{
				return listen_thread;
			}
			set
			{
				listen_thread = value;
			}
		}

		/// <summary>
		/// Installed by the constructors; it ends every connection at once, so a server that never
		/// calls SetAcceptCallback accepts clients and then drops them.
		/// </summary>
		void DefaultAcceptCallback(Socket c)
		{
            VFDLogger.LogDebugMessage("SetAcceptCallback.CallBackFunction Called");
			c.Shutdown(SocketShutdown.Both);
			c.Close();
		}

		void DefaultExceptionCallback(CustomException c)
		{
            VFDLogger.LogDebugMessage("SetExceptionCallback.CallBackFunction Called");
		}

		void DefaultExitCallback()
		{
            VFDLogger.LogDebugMessage("SetExitCallback.CallBackFunction Called");
		}

		/// <summary>
		/// During shutdown, a socket that Accept still returned is shut down and closed here
		/// instead of reaching the accept callback.
		/// </summary>
		void OnAccept(Socket c)
		{
			if(ready_to_die)
			{
				if(c != null)
				{
					c.Shutdown(SocketShutdown.Both);
					c.Close();
				}
			}
			else
			{
				accept_callback(c);
			}
        }

        /// <summary>
        /// Errors raised while ready_to_die is set are dropped without calling the exception
        /// callback.
        /// </summary>
        void OnException(CustomException c)
		{
			if(!ready_to_die)
			{
				exception_callback(c);
			}
		}


		void OnExit()
		{
			exit_callback();
		}

        void ListenerThreadProc()
        {
            IPEndPoint c;
            IPEndPoint e = new IPEndPoint(ip, port);

            Socket v = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Stored in sock before Bind and Accept so that StopListenerThread, running on another
            // thread, can close this same socket and end a blocked Accept.
            sock = v;

            VFDLogger.LogErrorMessage("Creating Listener on " + IPAddress.Parse(e.Address.ToString()) + " :" + e.Port.ToString());

            try
            {

                Tuple<bool, IPInformation> isPortInUse = null;

                // If the port check itself throws, the port is treated as free and binding is
                // still attempted.
                try
                {
                    VFDLogger.LogErrorMessage("checking if port is in use :" + port.ToString());
                    isPortInUse = new LocalMachInfo().CheckIfPortInUse(port);
                }
                catch (Exception ex)
                {
                    VFDLogger.LogErrorMessage("Exception occcured Checking if Port is in Use :"+ex.Message);
                    VFDLogger.HandleExceptions(ex);
                    if (isPortInUse == null)
                        isPortInUse = new Tuple<bool, IPInformation>(false,null);
                }

                // When the port is reported in use, the thread returns without binding; the
                // finally block still calls OnExit.
                if (isPortInUse.Item1)
                {
                    VFDLogger.LogErrorMessage("Error: Backend is not working, Please restart Check port ("+port.ToString()+ ") is in use or not.. ");
                    VFDLogger.LogErrorMessage("Received local IPs available enable sockets are as below: ");
                    VFDLogger.LogErrorMessage("Host Name - "+ isPortInUse.Item2.HostName+", Description - "+ isPortInUse.Item2.Description+" ,Physical Address - "+ isPortInUse.Item2.PhysicalAddress);
                    return;
                }
                else
                {
                    VFDLogger.LogDebugMessage("calling Socket.Bind");
                    v.Bind(e);
                    VFDLogger.LogDebugMessage("Socket.Bind is Done");

                    v.Listen(iBackLog);
                    VFDLogger.LogDebugMessage("Socket.Listen is Done");
                    while (!ready_to_die)
                    {

                        VFDLogger.LogDebugMessage("Entering while");
                        // Blocks until a client connects or the socket is closed. A close by
                        // StopListenerThread makes Accept throw, and that exception leaves the
                        // loop through the outer catch blocks.
                        Socket s = v.Accept();
                        c = (IPEndPoint)s.RemoteEndPoint;
                        VFDLogger.LogErrorMessage("Call From IP " + IPAddress.Parse(c.Address.ToString()) + " :" + c.Port.ToString());
                        try
                        {
                            // Any exception from the accept callback is caught per client. The
                            // client socket is closed if it is still connected and the loop goes
                            // on to the next Accept, so one failing client does not stop the
                            // listener.
                            OnAccept(s);
                        }
                        catch (CustomException e1)
                        {
                            VFDLogger.LogErrorMessage("Custom Exception: " + e1.Message);
                            OnException(e1);
                            if (s.Connected)
                            {
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                        }
                        catch (SocketException se)
                        {
                            CustomException ce = new CustomException("VFD framework encountered an unexpected exception", se, CustomExceptionCode.CUSTOM_EX_SOCKET_GENERIC);
                            VFDLogger.LogErrorMessage("Socket Exception: " + se.Message);
                            OnException(ce);
                            if (s.Connected)
                            {
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                        }
                        catch (Exception e1)
                        {
                            CustomException ce = new CustomException("VFD framework encountered an unexpected exception", e1, CustomExceptionCode.CUSTOM_EX_GENERIC);
                            VFDLogger.LogErrorMessage("Exception: " + e1.Message);
                            OnException(ce);
                            if (s.Connected)
                            {
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                        }
                    }
                }
            }
            catch (CustomException e2)
            {
                OnException(e2);
            }
            catch (SocketException e3)
            {
                // Outside shutdown, or with another error code, the socket failure ends the
                // listener and is logged, passed to HandleExceptions and reported.
                if (ready_to_die && e3.ErrorCode == 10004) // 10004= blocking sockets are cancelled when socket is closed.
                {
                    /* do nothing */
                }
                else
                {
                    CustomException ce = new CustomException("VFD framework encountered an unexpected exception", e3, CustomExceptionCode.CUSTOM_EX_SOCKET_GENERIC);
                    VFDLogger.LogErrorMessage("VFD framework encountered an unexpected exception" + e3.Message);
                    VFDLogger.HandleExceptions(ce);
                    OnException(ce);
                }

            }
            catch (Exception e2)
            {
                CustomException ce = new CustomException("VFD framework encountered an unexpected exception", e2, CustomExceptionCode.CUSTOM_EX_GENERIC);
                VFDLogger.LogErrorMessage("VFD framework encountered an unexpected exception" + e2.Message);
                OnException(ce);
            }
            finally
            {
                // Runs on every exit path, so the exit callback fires once per listener thread.
                v.Close();
                OnExit();
            }
        }



		public void StartListenerThread()
		{
			listen_thread = new Thread(ListenerThreadProc);
			listen_thread.Start();
		}

		/// <summary>
		/// With isCalledFromUI true the Join is skipped, so the call may return before the listener
		/// thread has run its exit callback.
		/// </summary>
		public void StopListenerThread(bool isCalledFromUI = false)
		{
			ready_to_die = true;
			
			if(sock != null)
			{
				sock.Close();
			}

			if (!isCalledFromUI)
			{
				listen_thread.Join();
			}
		}

		/// <summary>
		/// All three callbacks are invoked on the listener thread; a replacement set while it runs
		/// applies from the next call.
		/// </summary>
		public void SetAcceptCallback(TcpServerAcceptCallback del)
		{
			accept_callback = del;
		}

		public void SetExceptionCallback(TcpServerExceptionCallback del)
		{
			exception_callback = del;
		}

		public void SetExitCallback(TcpServerExitCallback del)
		{
			exit_callback = del;
		}
	}
}
