/*
 * Carries one dispatched message: its kind plus whichever payload that kind uses. The payload can
 * be text, a print-file, execute, restart or server-response message, or a sign request with its
 * mode, incoming type and either extra text or extra file names. Each constructor fills only the
 * fields its payload needs, and the rest keep their defaults.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.TcpIp;

public sealed partial class MessageEventArgs : EventArgs
{
    private MessageKind _kind;
    private string _text;
    /// <summary>
    /// Starts empty, so constructors that take no extra text leave it as an empty string rather
    /// than null.
    /// </summary>
    private string _extraText = string.Empty;
    private List<string> _additionalFiles;
    private MessagePrintFile _printFileMessage;
    private MessageExecuteApplication _executeApplicationMessage;
    private ServerResponse _serverResponse;
    private MessageRestartTcpServer _restartMessage;
    /// <summary>
    /// Stays 0 for every constructor that takes no mode; for sign requests from OnClientAccepted it
    /// is 1 for a model request and 0 otherwise.
    /// </summary>
    private int _mode;
    private SignRequestIncomingType _incomingType;

    public MessageEventArgs(MessageKind kind, string text)
    {
        _kind = kind;
        _text = text;
        _printFileMessage = null;
        _mode = 0;
    }

    public MessageEventArgs(MessageKind kind, MessagePrintFile printFileMessage)
    {
        _kind = kind;
        _text = null;
        _printFileMessage = printFileMessage;
        _mode = 0;
    }

    public MessageEventArgs(MessageKind kind, ServerResponse serverResponse)
    {
        _kind = kind;
        _serverResponse = serverResponse;
    }

    public MessageEventArgs(MessageKind kind, MessageRestartTcpServer restartMessage)
    {
        _kind = kind;
        _restartMessage = restartMessage;
    }

    public MessageEventArgs(MessageKind kind, MessageExecuteApplication executeApplicationMessage)
    {
        _kind = kind;
        _text = null;
        _executeApplicationMessage = executeApplicationMessage;
        _mode = 0;
    }

    public MessageEventArgs(MessageKind kind, string text, int mode)
    {
        _kind = kind;
        _text = text;
        _printFileMessage = null;
        _mode = mode;
    }

    /// <summary>
    /// Sign-request form that carries one extra text string, which defaults to an empty string.
    /// </summary>
    public MessageEventArgs(MessageKind kind, string text, int mode, SignRequestIncomingType incomingType, string extraText = "")
    {
        _kind = kind;
        _text = text;
        _extraText = extraText;
        _printFileMessage = null;
        _mode = mode;
        SetIncomingType(incomingType);
    }

    public MessageEventArgs(MessageKind kind, string text, int mode, SignRequestIncomingType incomingType, List<string> additionalFiles = null)
    {
        _kind = kind;
        _text = text;
        if (additionalFiles != null)
        {
            // Copied so later changes to the caller's list do not reach this event; a null
            // argument leaves the field null.
            _additionalFiles = new List<string>(additionalFiles);
        }
        _printFileMessage = null;
        _mode = mode;
        SetIncomingType(incomingType);
    }
}
