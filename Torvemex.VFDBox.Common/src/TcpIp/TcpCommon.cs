/*
 * Three callback signatures for a TCP server: an accepted socket, a CustomException, and a bare
 * exit.
 */
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Torvemex.VFDBox.Common.TcpIp
{
    public delegate void TcpServerAcceptCallback(Socket handle);

    public delegate void TcpServerExceptionCallback(CustomException ce);

    public delegate void TcpServerExitCallback();
}
