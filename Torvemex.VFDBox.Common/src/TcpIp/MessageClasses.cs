/*
 * Defines serializable request and response message pairs for the TCP channel, each derived from
 * BaseMessage and tagged with a Cmd string. A response carries the same Cmd text as its request,
 * either by setting it itself or by deriving from the request class and inheriting the value set
 * in the base constructor. Requests carry parameters such as an enable flag, a digest number, time
 * text, header lines, a slip range or an invoice buffer, and responses carry a flag or an FMU
 * response object. Responses that override ToMsgString hand the connection flag, their payload and
 * an optional FmuResponseData to MessageServButils, which builds a ';'-separated status line.
 */
using System;
using Torvemex.VFDBox.Common.Fmu;
using System.Net.Sockets;
using System.ServiceProcess;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable]
    public class MessageServBDummyCmd : BaseMessage
    {
        public string Cmd;

        public MessageServBDummyCmd() : base()
        {
            // Left empty, so this message carries no command tag unless a caller sets one.
            Cmd = String.Empty;
        }
    }
    
    [Serializable]
    public class MessageServBEnable : BaseMessage
    {

        public string Cmd;
        public bool Enable;


        public MessageServBEnable() : base()
        {
            Cmd = "MsgServBEnable";
            Enable = true;
        }

    }
    [Serializable]
    public class MessageServBEnableResponse : BaseMessage
    {
        public string Cmd;
        public bool Enabled;

        public MessageServBEnableResponse(): base()
        {
            // Uses the same Cmd text as MessageServBEnable so a reply can be matched to its
            // request; Enabled starts false until the responder sets it.
            Cmd = "MsgServBEnable";
            Enabled = false;
        }
    }

    [Serializable]
    public class MessageServBDoZeroset : BaseMessage
    {
        public string Cmd;

        public MessageServBDoZeroset()
            : base()
        {
            Cmd = "MsgServBDoZeroset";
        }
    }
    /// <summary>
    /// Derives from the request class, so the base constructor sets Cmd to the zero-set command
    /// text and the reply needs no Cmd field of its own.
    /// </summary>
    [Serializable]
    public class MessageServBDoZerosetResponse : MessageServBDoZeroset
    {
        /// <summary>
        /// Stays null until filled in; ZeroSetMsgToString reports "Connection: KO" for a null
        /// response even when connected.
        /// </summary>
        public FmuResponseZeroSet Response;
        public MessageServBDoZerosetResponse()
            : base()
        {
            Response = null;
        }

        public override string ToMsgString(bool val = true, object obj = null)
        {            
            // val is passed on as the connected flag, and obj is used only when it is an
            // FmuResponseData.
            return MessageServButils.ZeroSetMsgToString(Response, val, obj);
        }
    }

    [Serializable]
    public class MessageServBDoRecover : BaseMessage
    {
        public string Cmd;
        public bool AllAndEvery;

        public MessageServBDoRecover()
            : base()
        {
            Cmd = "MsgServBDoRecover";
            AllAndEvery = false;
        }
    }
    [Serializable]
    public class MessageServBDoRecoverResponse : MessageServBDoRecover
    {
        public FmuResponseRecover Response;
        public MessageServBDoRecoverResponse()
            : base()
        {
            Response = null;
        }
    }

    [Serializable]
    public class MessageServBDoFMUGetZerosetDigest : BaseMessage
    {
        public string Cmd;
        public int NumDigest;

        /// <summary>
        /// digest defaults to 0, and the response subclass passes 0 explicitly, so a reply starts
        /// with NumDigest 0 until it is set.
        /// </summary>
        public MessageServBDoFMUGetZerosetDigest(int digest = 0)
            : base()
        {
            Cmd = "MsgServBDoFmuGetZerosetDigest";
            NumDigest = digest;
        }
    }

    [Serializable]
    public class MessageServBDoFMUGetZerosetDigestResponse : MessageServBDoFMUGetZerosetDigest
    {
        public FmuResponseZeroSet Response;
        public MessageServBDoFMUGetZerosetDigestResponse() : base(0)
        {
            Response = null;
        }

        public override string ToMsgString(bool val = true, object obj = null)
        {
            return MessageServButils.ZeroSetMsgToString(Response, val, obj);
        }
    }

    [Serializable]
    public class MessageServBDoFMUSetDateTime : BaseMessage
    {
        public string Cmd;
        public string FmuTime;

        public MessageServBDoFMUSetDateTime(string time = null)
            : base()
        {
            Cmd = "MsgServBDoFmuSetTime";
            FmuTime = time;
        }
    }
    [Serializable]
    public class MessageServBDoFMUSetDateTimeResponse : BaseMessage
    {
        public string Cmd;
        public bool Response;

        public MessageServBDoFMUSetDateTimeResponse()
            : base()
        {
            Cmd = "MsgServBDoFmuSetTime";
            Response = false;
        }
        /// <summary>
        /// Builds the text from val and obj only, so the Response flag of this message does not
        /// change the result, and an obj that is not an FmuResponseData is treated as absent.
        /// </summary>
        public override string ToMsgString(bool val = true, object obj = null)
        {

            FmuResponseData data = null;
            if (obj != null && (obj is FmuResponseData))
            {
                data = obj as FmuResponseData;
            }
            return MessageServButils.StatusToString(val, data);
        }
    }


    [Serializable]
    public class MessageServBDoSetHeaders : BaseMessage
    {
        public string Cmd;
        public string[] HeaderArray;

        public MessageServBDoSetHeaders(string[] headers = null)
            : base()
        {
            Cmd = "MsgSrvBDoSetHeaders";
            // HeaderArray has six slots whatever the length of headers.
            HeaderArray = new string[6];
            for (int i = 0; i < 6; i++)
            {
                HeaderArray[i] = null;
            }
            if (headers != null)
            {
                // Copies at most six entries: eight headers keep only the first six, while two
                // headers fill slots 0 and 1 and leave slots 2 to 5 null.
                int len = headers.Length < 6 ? headers.Length : 6;

                for (int i = 0; i < len; i++)
                {
                    HeaderArray[i] = headers[i];
                }

            }
        }
    }
    [Serializable]
    public class MessageServBDoSetHeadersResponse : BaseMessage
    {
        public string Cmd;
        public bool Response;

        public MessageServBDoSetHeadersResponse() : base()
        {
            Cmd = "MsgSrvBDoSetHeaders";
            Response = false;
        }
        public override string ToMsgString(bool val = true, object obj = null)
        {
            FmuResponseData data = null;
            if (obj != null && (obj is FmuResponseData))
            {
                data = obj as FmuResponseData;
            }
            return MessageServButils.StatusToString(val, data);
        }
    }

    [Serializable]
    public class MessageServBInfo : BaseMessage
    {
        public string Info;

        public MessageServBInfo()
            : base()
        {
            Info = String.Empty;
        }

    }

    [Serializable]
    public class MessageServBSlipSignaturesDailySummary : BaseMessage
    {
        public string Cmd;
        public int StartSlip;
        public int EndSlip;

        /// <summary>
        /// Both bounds default to 0, and the response subclass calls this constructor with those
        /// defaults, so its StartSlip and EndSlip start at 0 and its Cmd is inherited.
        /// </summary>
        public MessageServBSlipSignaturesDailySummary(Int32 start = 0, Int32 end = 0)
            : base()
        {
            StartSlip = start;
            EndSlip = end;
            Cmd = "MsgSrvBDoSlipSignaturesSummary";
        }
    }

    [Serializable]
    public class MessageServBSlipSignaturesDailySummaryResponse : MessageServBSlipSignaturesDailySummary
    {
        public FmuResponseData Response;
        public MessageServBSlipSignaturesDailySummaryResponse()
            : base()
        {
            Response = null;
        }
        public override string ToMsgString(bool val = true, object obj = null)
        {
            // Uses this message's own Response as the FMU data, so obj is not consulted here.
            return MessageServButils.StatusToString(val, Response);
        }
    }

    [Serializable]
    public class MessageServBDoRefeed : BaseMessage
    {
        public string Cmd;

        public MessageServBDoRefeed()
            : base()
        {
            Cmd = "MsgServBdoRefeed";
        }
    }
    
    [Serializable]
    public class MessageServBDoRefeedResponse : MessageServBDoRefeed
    {
        public FmuResponseRefeed Response;
        public MessageServBDoRefeedResponse()
            : base()
        {
            Response = null;
        }
        public override string ToMsgString(bool val = true, object obj = null)
        {
            // RefeedMsgToString reports OK only when Response and its ZeroSet are both non-null.
            return MessageServButils.RefeedMsgToString(Response, val, obj);
        }
    }

    [Serializable]
    public class MessageServBDoSendInvoiceBuffer : BaseMessage
    {
        public string Cmd;
        public string Buffer;

        public MessageServBDoSendInvoiceBuffer(string buf = null)
            : base()
        {
            Cmd = "MsgServBdoSendBuffer";
            // buf defaults to null, leaving Buffer null when no invoice text is given.
            Buffer = buf;
        }
    }

    [Serializable]
    public class MessageServBDoSendInvoiceBufferResponse : BaseMessage
    {
        public string Cmd;
        public FmuResponseSendInvoice Response;
        public MessageServBDoSendInvoiceBufferResponse()
            : base()
        {
            Cmd = "MsgServBdoSendBuffer";
            Response = null;
        }
        public override string ToMsgString(bool val = true, object obj = null)
        {
            // The status part depends on Response.DigestCorrect, and a null Response reports
            // "Connection: KO".
            return MessageServButils.InvoiceBufferMsgToString(Response, val, obj);
        }
    }
}
