/*
 * Defines a request whose Cmd is preset to "GETEXTENDEDSTATUS" and a response subclass that adds
 * the result data and a Connected flag, both empty or false until filled.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageServBAskForExtendedStatus : BaseMessage
    {
        public MessageServBAskForExtendedStatus()
        {
            Cmd = "GETEXTENDEDSTATUS";
        }

        public string Cmd;
    }

    [Serializable()]
    public class MessageServBAskForExtenedStatusResponse : MessageServBAskForExtendedStatus
    {
        public MessageServBAskForExtenedStatusResponse()
        {
            Response = null;
            Connected = false;
        }


        public Torvemex.VFDBox.Common.Fmu.FmuResponseData Response;
        public bool Connected;

        /// <summary>
        /// Formatting is handed to MessageServButils.ExtendedStatusToString, which receives
        /// Response even while it is still null.
        /// </summary>
        public override string ToMsgString(bool val = true, object obj = null)
        {
            return MessageServButils.ExtendedStatusToString(val, Response);
        }
    }
}
