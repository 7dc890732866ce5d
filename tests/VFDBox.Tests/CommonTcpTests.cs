/*
 * Runs one framed message round trip over loopback TCP. Each accepted socket is wrapped in a
 * message client, which reads one info message, answers with an acknowledgement and closes. The
 * test side connects, sends, and waits for that reply. It then checks that deserializing a body
 * whose type lies outside the library raises the library's exception.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.TcpIp;
using Xunit;

namespace VFDBox.Tests
{
    public class CommonTcpTests
    {
        /// <summary>
        /// Binding to port 0 lets the OS choose an unused port. The listener is stopped at once so
        /// the server can bind that port, though another process could take it in between.
        /// </summary>
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void ServerReceivesFramedMessageAndClientGetsTheReply()
        {
            int port = FreePort();
            MessageTcpServer server = new MessageTcpServer(port, IPAddress.Loopback);
            string received = null;
            // This runs on the server's listener thread. It sets received before it sends the
            // acknowledgement, so the test thread reads it only after the reply has arrived.
            server.SetAcceptCallback(sock =>
            {
                MessageSocketClient peer = new MessageSocketClient(sock);
                MessageInfo info = (MessageInfo)peer.ReceiveMsg();
                received = info.Info;
                peer.SendMsg(new MessageACK());
                peer.Close();
            });
            server.StartListenerThread();
            try
            {
                BaseMessage reply = null;
                // Up to 50 attempts about 100 ms apart give the listener thread time to start
                // accepting; the loop stops as soon as a reply is set.
                for (int i = 0; i < 50 && reply == null; i++)
                {
                    MessageTcpClient client = new MessageTcpClient(IPAddress.Loopback, port);
                    try { client.Connect(); }
                    catch (CustomException) { Thread.Sleep(100); continue; }
                    // Sends the info message and waits for one reply, with 5000 passed as the
                    // wait.
                    client.SendReceiveMessage(new MessageInfo { Info = "invoice signed" }, 5000, out reply);
                    client.Close();
                }
                Assert.IsType<MessageACK>(reply);
                Assert.Equal("invoice signed", received);
            }
            finally
            {
                // Stopped in finally so a failing assertion does not leave the listener thread
                // holding the port.
                server.StopListenerThread();
            }
            // A body naming a type from outside the library is refused, not built.
            Assert.Throws<CustomException>(() => BaseMessage.DeserializeMessage(BaseMessage.SerializeMessage(new System.Collections.ArrayList())));
        }
    }
}
