/*
 * Defines a request whose Cmd is preset to "GETSTATUS" and a response subclass adding the status
 * data and a Connected flag.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageServBAskForStatus : BaseMessage
    {
        public MessageServBAskForStatus()
        {
            Cmd = "GETSTATUS";
        }

        public string Cmd;
    }

    [Serializable()]
    public class MessageServBAskForStatusResponse : MessageServBAskForStatus
    {
        public MessageServBAskForStatusResponse()
        {
            Response = null;
            Connected = false;
        }


        public Torvemex.VFDBox.Common.Fmu.FmuResponseData Response;
        public bool Connected;

        /// <summary>
        /// Text is built by MessageServButils.StatusToString from the flag and Response, which may
        /// still be null.
        /// </summary>
        public override string ToMsgString(bool val = true, object obj = null)
        {
            return MessageServButils.StatusToString(val, Response);
        }
    }
}
