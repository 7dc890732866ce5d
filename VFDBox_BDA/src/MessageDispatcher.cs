/*
 * Turns local TCP messages into events. StartListening opens a server on the loopback address and
 * registers callbacks. For each accepted connection, OnClientAccepted reads one message, logs it,
 * raises the matching event to subscribed handlers, answers the sender and closes the socket.
 * Handlers are added and removed under a lock and invoked synchronously on the thread that raises
 * the event. A busy flag, set on each received message and changeable through SetBusy, decides
 * whether the sender gets an ACK or a NACK. Server errors reach subscribers as Info events with a
 * localized text.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.TcpIp;
using Torvemex.VFDBox.Core.Logging;

public sealed class MessageDispatcher
{
    private MessageTcpServer _tcpServer;
    /// <summary>
    /// Set to true by OnClientAccepted after each received message; if it is false when the reply
    /// is chosen, the sender gets a NACK instead of an ACK.
    /// </summary>
    private bool _busy;
    /// <summary>
    /// Multicast delegate of subscribers, read and changed only under _handlerLock.
    /// </summary>
    private MessageEventHandler _messageReceived;
    private readonly object _handlerLock = new object();

    public MessageDispatcher()
    {
    }

    public bool IsBusy()
    {
        return _busy;
    }

    public void SetBusy(bool busy)
    {
        _busy = busy;
    }

    public void RaiseInfo(MessageInfo message)
    {
        RaiseMessage(new MessageEventArgs(MessageEventArgs.MessageKind.Info, message.Info));
    }

    public void RaiseServerResponse(ServerResponse response)
    {
        RaiseMessage(new MessageEventArgs(MessageEventArgs.MessageKind.ServerResponse, response));
    }

    public void RaisePrintFile(MessagePrintFile message)
    {
        RaiseMessage(new MessageEventArgs(MessageEventArgs.MessageKind.PrintFile, message));
    }

    public void RaiseRestart(MessageRestartTcpServer message)
    {
        RaiseMessage(new MessageEventArgs(MessageEventArgs.MessageKind.RestartTcpServer, message));
    }

    public void RaiseExecute(MessageExecuteApplication message)
    {
        RaiseMessage(new MessageEventArgs(MessageEventArgs.MessageKind.ExecuteApplication, message));
    }

    public void RaiseSignRequest(string fileName, int mode, SignRequestIncomingType incomingType, string extraText)
    {
        RaiseMessage(new MessageEventArgs(MessageEventArgs.MessageKind.SignRequest, fileName, mode, incomingType, extraText));
    }

    /// <summary>
    /// Chosen whenever the argument is typed as List&lt;string&gt;, even when it is null, as in
    /// OnClientAccepted; MessageEventArgs copies a non-null list.
    /// </summary>
    public void RaiseSignRequest(string fileName, int mode, SignRequestIncomingType incomingType, List<string> additionalFiles)
    {
        RaiseMessage(new MessageEventArgs(MessageEventArgs.MessageKind.SignRequest, fileName, mode, incomingType, additionalFiles));
    }

    private void OnServerException(CustomException exception)
    {
        VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482700384), exception.Error_code, exception.Error_description));
        // A port conflict gets its own text, and every other error code falls back to the generic
        // connection-error text; either text is raised as an Info event so subscribers show it
        // like other info.
        string text = exception.Error_code == CustomExceptionCode.PortAlreadyInUse
            ? TextCatalog.GetText(TextId.PortInUse)
            : TextCatalog.GetText(TextId.ConnectionError);
        RaiseMessage(new MessageEventArgs(MessageEventArgs.MessageKind.Info, text));
    }

    private void OnServerExit()
    {
        VFDLogger.LogDebugMessage(EncodedStrings.Get(-482700690));
    }

    private void OnClientAccepted(Socket socket)
    {
        MessageSocketClient client = new MessageSocketClient(socket);
        try
        {
        bool answered = false;
        // Set before the first receive so that reading this connection's message uses this
        // timeout.
        client.ReceiveAllTimeout = 1000000;
        BaseMessage message = client.ReceiveMsg();
        // Marked busy before dispatch; a handler that calls SetBusy(false) while handling the
        // event turns the reply below into a NACK.
        _busy = true;

        if (message is MessageInfo)
        {
            MessageInfo info = message as MessageInfo;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482700793), info.Info));
            RaiseInfo(info);
        }
        else if (message is ServerResponse)
        {
            ServerResponse response = message as ServerResponse;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482700744), response.ErrorCode));
            RaiseServerResponse(response);
        }
        else if (message is MessagePrintFile)
        {
            MessagePrintFile printFile = message as MessagePrintFile;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482700582), printFile.Printer));
            RaisePrintFile(printFile);
        }
        else if (message is MessageExecuteApplication)
        {
            MessageExecuteApplication execute = message as MessageExecuteApplication;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482700570), execute.FileName));
            RaiseExecute(execute);
        }
        else if (message is MessageStartDrvAGui)
        {
            MessageStartDrvAGui start = message as MessageStartDrvAGui;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482700663), start.TwcFileToOpen, start.Model));
            // A true Model flag maps to mode 1 and a false one to mode 0.
            int mode = start.Model ? 1 : 0;
            List<string> additionalFiles = null;
            // Extra files are passed only when AdditionalFileToOpen is non-empty, as a two-item
            // list with that file first and PDFFileForModel second, the latter added even if
            // empty; otherwise the list stays null.
            if (!string.IsNullOrEmpty(start.AdditionalFileToOpen))
            {
                additionalFiles = new List<string>();
                additionalFiles.Add(start.AdditionalFileToOpen);
                additionalFiles.Add(start.PDFFileForModel);
            }
            RaiseSignRequest(start.TwcFileToOpen, mode, start.objSignRequestIncomingType, additionalFiles);
        }
        else if (message is MessageDisplayMsgBox)
        {
            MessageDisplayMsgBox request = message as MessageDisplayMsgBox;
            MessageDisplayMsgBoxResponse reply = new MessageDisplayMsgBoxResponse();
            reply.Text = request.Text;
            reply.Caption = request.Caption;
            reply.YesNoButtons = request.YesNoButtons;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482700981), request.Text, request.Caption));
            // The box blocks this connection until the user closes it, and DefaultDesktopOnly
            // shows it without an owner window. With Yes/No buttons the choice goes back in
            // ResponseYes; with OK, ResponseYes keeps its default.
            if (request.YesNoButtons)
            {
                DialogResult result = MessageBox.Show(request.Text, request.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                reply.ResponseYes = result == DialogResult.Yes;
            }
            else
            {
                MessageBox.Show(request.Text, request.Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            client.SendMsg(reply);
            // This reply takes the place of the generic ACK or NACK sent below.
            answered = true;
        }
        else if (message is MessageACK)
        {
            // ACK and NACK messages from the peer are only logged, with the same format string,
            // and raise no event.
            MessageACK ack = message as MessageACK;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482701054), ack.Info));
        }
        else if (message is MessageNACK)
        {
            MessageNACK nack = message as MessageNACK;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482701054), nack.Info));
        }
        else if (message is MessageRestartTcpServer)
        {
            MessageRestartTcpServer restart = message as MessageRestartTcpServer;
            VFDLogger.LogDebugMessage(string.Format(EncodedStrings.Get(-482701011), restart.NewPort));
            RaiseRestart(restart);
        }
        else if (message is CloseDaemon)
        {
            // Only requests shutdown: the code below still sends the ACK, and the finally block
            // closes the socket.
            Application.Exit();
        }

        if (!answered)
        {
            if (_busy)
            {
                client.SendMsg(new MessageACK());
            }
            else
            {
                MessageNACK refusal = new MessageNACK();
                refusal.Info = string.Empty;
                client.SendMsg(refusal);
            }
        }
        }
        finally
        {
            // Closes the connection in every case, including when receiving, a handler or a send
            // throws.
            client.Close();
        }
    }

    public void StartListening(int port)
    {
        // Bound to the loopback address, so only processes on this machine can connect.
        _tcpServer = new MessageTcpServer(port, IPAddress.Loopback);
        // The callbacks are registered before the listener thread starts, so no connection is
        // accepted before they exist.
        _tcpServer.SetAcceptCallback(new TcpServerAcceptCallback(OnClientAccepted));
        _tcpServer.SetExceptionCallback(new TcpServerExceptionCallback(OnServerException));
        _tcpServer.SetExitCallback(new TcpServerExitCallback(OnServerExit));
        _tcpServer.StartListenerThread();
    }

    public void StopListening(bool wait)
    {
        // Does nothing when StartListening was never called.
        if (_tcpServer != null)
        {
            _tcpServer.StopListenerThread(wait);
        }
    }

    public void AddHandler(MessageEventHandler handler)
    {
        lock (_handlerLock)
        {
            _messageReceived += handler;
        }
    }

    public void RemoveHandler(MessageEventHandler handler)
    {
        lock (_handlerLock)
        {
            _messageReceived -= handler;
        }
    }

    protected void RaiseMessage(MessageEventArgs args)
    {
        MessageEventHandler handler;
        lock (_handlerLock)
        {
            // The delegate is copied under the lock and called outside it. A handler can therefore
            // add or remove handlers without deadlock, and a concurrent removal cannot null the
            // delegate between the check and the call.
            handler = _messageReceived;
        }
        if (handler != null)
        {
            handler(this, args);
        }
    }
}
