/*
 * Defines small serializable messages derived from BaseMessage: a status code, a worker start
 * request and its reply, and a request to start a GUI with files to open. The constructors set
 * defaults: Status 0, Enable and Started true, empty file names, Model false and the DEFAULT
 * incoming sign-request type.
 */
using System;
using System.Net.Sockets;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Common;

using System.Runtime.Serialization.Formatters.Binary;
using Torvemex.VFDBox.Common.Fmu;



namespace Torvemex.VFDBox.Common.TcpIp
{
#region Proxy Client
    /// <summary>
    ///		Class defying base employeed by the client entity, such as GUI 
    /// </summary>
    [Serializable]
    public class MessageStatus : BaseMessage
    {
        public Int32 Status;
        public MessageStatus() : base()
        {
            Status = 0;
        }
    }

    [Serializable]
    public class MessageStartWorker : BaseMessage
    {
        public Boolean Enable;
        public MessageStartWorker() : base()
        {
            Enable = true;
        }
    }
    [Serializable]
    public class MessageStartWorkerResponse : BaseMessage
    {
        public Boolean Started;
        public MessageStartWorkerResponse()
            : base()
        {
            Started = true;
        }
    }

    [Serializable]
    public class MessageStartDrvAGui : BaseMessage
    {
        public String TwcFileToOpen;
        public Boolean Model;
        public Torvemex.VFDBox.Common.SignRequestIncomingType objSignRequestIncomingType;
        public String AdditionalFileToOpen;
        /// <summary>
        /// Not assigned in the constructor, so it starts null while the other file names start
        /// empty.
        /// </summary>
        public String PDFFileForModel;
        public MessageStartDrvAGui()
            : base()
        {
            TwcFileToOpen = String.Empty;
            Model = false;
            objSignRequestIncomingType = SignRequestIncomingType.DEFAULT;
            AdditionalFileToOpen = String.Empty;
        }

    }

#endregion
}
