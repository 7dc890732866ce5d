/*
 * The kinds of daemon message the tray raises, the readers of a MessageEventArgs, and the handler
 * that MessageDispatcher calls for each raised message.
 */
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.TcpIp;

public delegate void MessageEventHandler(object sender, MessageEventArgs e);

public sealed partial class MessageEventArgs
{
    public enum MessageKind
    {
        Info,
        ServerResponse,
        PrintFile,
        RestartTcpServer,
        ExecuteApplication,
        SignRequest
    }

    public void SetIncomingType(SignRequestIncomingType incomingType)
    {
        _incomingType = incomingType;
    }

    public MessageKind GetKind() { return _kind; }

    public string GetText() { return _text; }

    public List<string> GetAdditionalFiles() { return _additionalFiles; }

    public MessagePrintFile GetPrintFileMessage() { return _printFileMessage; }

    public MessageExecuteApplication GetExecuteApplicationMessage() { return _executeApplicationMessage; }

    public ServerResponse GetServerResponse() { return _serverResponse; }

    public MessageRestartTcpServer GetRestartMessage() { return _restartMessage; }
}
