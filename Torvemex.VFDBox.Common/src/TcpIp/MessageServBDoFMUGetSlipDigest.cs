/*
 * Defines a request whose Cmd is preset to "SENDINVOICE" with a NumDigest count, and a response
 * subclass that adds the send-invoice result.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageServBDoFMUGetSlipDigest : BaseMessage
    {
        public MessageServBDoFMUGetSlipDigest(int digest = 0)
        {
            Cmd = "SENDINVOICE";
            NumDigest = digest;
        }

        public string Cmd;
        public int NumDigest;
    }

    [Serializable()]
    public class MessageServBDoFMUGetSlipDigestResponse : MessageServBDoFMUGetSlipDigest
    {
        /// <summary>
        /// Passes 0 to the base constructor, so a response starts with NumDigest 0 and the same Cmd
        /// as the request.
        /// </summary>
        public MessageServBDoFMUGetSlipDigestResponse() : base(0)
        {
            Response = null;
        }

        public Torvemex.VFDBox.Common.Fmu.FmuResponseSendInvoice Response;

        /// <summary>
        /// Hands Response, the flag and the extra object to
        /// MessageServButils.InvoiceBufferMsgToString in that order.
        /// </summary>
        public override string ToMsgString(bool val = true, object obj = null)
        {
            bool valCopy = val;

            return MessageServButils.InvoiceBufferMsgToString(Response, valCopy, obj);
        }
    }
}
