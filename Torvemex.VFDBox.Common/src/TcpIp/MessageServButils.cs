/*
 * Turns FMU responses into ';'-separated status strings, and several of these back the ToMsgString
 * overrides of the message classes. The formatters check the connection flag where they take one,
 * then the FMU reply: when disconnected, or when the reply is missing, lacks Msg or is not an ACK,
 * the text falls back to "Connection: KO" and "FMU Comm: KO". A valid ACK adds a version-style
 * triplet built from Msg[1], Msg[2] and Msg[3], each padded to three digits. The extended
 * formatters also convert Msg to bytes with GetByteFromResponse and cut fixed ASCII fields out of
 * it, while the invoice, zero-set and refeed formatters append fields of their own response
 * object.
 */
using System;
using System.Text;
using Torvemex.VFDBox.Common.Fmu;


namespace Torvemex.VFDBox.Common.TcpIp
{
    public class MessageServButils
    {
        /// <summary>
        /// Convert array of int to array of bytes
        /// </summary>
        /// <param name="resp"></param>
        /// <returns></returns>
        public static byte[] GetByteFromResponse(int[] resp)
        {
            // Each int must fit a byte (0 to 255); Convert.ToByte throws OverflowException for any
            // other value, and the method then returns null rather than a partial array, so {1,
            // 300} gives null while {1, 2} gives {1, 2}.
            byte[] cmd_echo = new byte[resp.Length];
            for (int i = 0; i < resp.Length; i++)
            {
                try
                {
                    cmd_echo[i] = System.Convert.ToByte(resp[i]);
                }
                catch
                {
                    return null;
                }
            }
            return cmd_echo;
        }

        /// <summary>
        /// Returns "Connection: KO;FMU Comm: KO" both when disconnected and when the reply is not a
        /// usable ACK, so the text alone does not tell these two cases apart. When the reply is an
        /// ACK, Msg must hold at least four entries.
        /// </summary>
        public static string StatusToString(bool connected, FmuResponseData response)
        {
            string strResponse;
            if (connected == false)
            {
                strResponse = "Connection: KO";
                strResponse += ";";
                strResponse += "FMU Comm: KO";
            }
            else
            {
                if (response != null && response.Msg != null && response.Type == SerialResponseType.ACK)
                {
                    strResponse = "Connection: OK";
                    strResponse += ";";
                    // Example: Msg[1]=1, Msg[2]=2 and Msg[3]=15 give "Connection: OK;001.002.015",
                    // and Msg[0] is not used. PadLeft only widens, so a value such as 1234 stays
                    // four digits.
                    strResponse += response.Msg[1].ToString().PadLeft(3, '0') + "." +
                                   response.Msg[2].ToString().PadLeft(3, '0') + "." +
                                   response.Msg[3].ToString().PadLeft(3, '0');

                }
                else
                {
                    strResponse = "Connection: KO";
                    strResponse += ";";
                    strResponse += "FMU Comm: KO";                
                }
            }

            return strResponse;
        }
        /// <summary>
        /// Takes no connection flag and returns an empty string, not a KO text, when the reply is
        /// missing, is not an ACK or holds a value that does not fit a byte.
        /// </summary>
        public static string ExtendedStatusToVerboseString(FmuResponseData response)
        {
            string strResponse = String.Empty;
            if (response != null && response.Msg != null && response.Type == SerialResponseType.ACK && GetByteFromResponse(response.Msg) != null)
            {
                byte[] data = GetByteFromResponse(response.Msg);
                strResponse += "FMU Version: " + response.Msg[1].ToString().PadLeft(3, '0') + "." +
                                   response.Msg[2].ToString().PadLeft(3, '0') + "." +
                                   response.Msg[3].ToString().PadLeft(3, '0') + ";";

                // Fields are read at fixed offsets of the byte copy: 4 bytes at 4, 4 at 8, 10 at
                // 12, 11 at 22, 9 at 33, 1 at 42, 8 at 43 and 2 at 51, so Msg needs at least 53
                // entries or Encoding.ASCII.GetString throws ArgumentOutOfRangeException.
                strResponse += "Last Signed Slip: " + Encoding.ASCII.GetString(data, 4, 4) + ";";
                strResponse += "Inner Status Reg: " + Encoding.ASCII.GetString(data, 8, 4) + ";";
                strResponse += "Status Time: " + Encoding.ASCII.GetString(data, 12, 10) + ";";
                strResponse += "Status Date: " + Encoding.ASCII.GetString(data, 22, 11) + ";";
                strResponse += "Company Code: " + Encoding.ASCII.GetString(data, 33, 9) + ";";
                strResponse += "Version: " + Encoding.ASCII.GetString(data, 42, 1) + ";";
                strResponse += "Double Dec Point: " + Encoding.ASCII.GetString(data, 43, 8) + ";";
                strResponse += "Lost Feeds: " + Encoding.ASCII.GetString(data, 51, 2);
            }
            return strResponse;
        }

        /// <summary>
        /// Uses the same layout as ExtendedStatusToVerboseString without the labels and with
        /// "Connection: OK" in front, giving ten ';'-separated fields on success; failures give the
        /// same two-field KO text as StatusToString.
        /// </summary>
        public static string ExtendedStatusToString(bool connected, FmuResponseData response)
        {
            string strResponse = String.Empty;
            if (connected == false)
            {
                strResponse = "Connection: KO";
                strResponse += ";";
                strResponse += "FMU Comm: KO";
            }
            else
            {
                // GetByteFromResponse runs once here as a check and again below for the data, so a
                // value outside 0 to 255 sends the reply down the KO branch.
                if (response != null && response.Msg != null && response.Type == SerialResponseType.ACK && GetByteFromResponse(response.Msg) != null)
                {
                    byte[] data = GetByteFromResponse(response.Msg); 
                    strResponse = "Connection: OK";
                    strResponse += ";";
                    strResponse += response.Msg[1].ToString().PadLeft(3, '0') + "." +
                                   response.Msg[2].ToString().PadLeft(3, '0') + "." +
                                   response.Msg[3].ToString().PadLeft(3, '0') + ";";

                    strResponse += Encoding.ASCII.GetString(data, 4, 4) + ";";
                    strResponse += Encoding.ASCII.GetString(data, 8, 4) + ";";
                    strResponse += Encoding.ASCII.GetString(data, 12, 10) + ";";
                    strResponse += Encoding.ASCII.GetString(data, 22, 11) + ";";
                    strResponse += Encoding.ASCII.GetString(data, 33, 9) + ";";
                    strResponse += Encoding.ASCII.GetString(data, 42, 1) + ";";
                    strResponse += Encoding.ASCII.GetString(data, 43, 8) + ";";
                    strResponse += Encoding.ASCII.GetString(data, 51, 2);
               
                }
                else
                {
                    strResponse = "Connection: KO";
                    strResponse += ";";
                    strResponse += "FMU Comm: KO";               
                }
            }
            return strResponse;
        }
        /// <summary>
        /// obj serves as the FMU status reply only when it is an FmuResponseData; anything else
        /// leaves data null, which puts "FMU Comm: KO" in the second field.
        /// </summary>
        public static String InvoiceBufferMsgToString(FmuResponseSendInvoice Response, bool connected, object obj = null)
        {
            string strResponse;
            FmuResponseData data = null;
            if (obj != null && (obj is FmuResponseData))
            {
                data = obj as FmuResponseData;
            }
            if (connected == false)
            {
                // When disconnected, StatusToString returns the fixed KO text whatever data holds.
                strResponse = StatusToString(connected,data);
            }
            else
            {
                // A missing invoice response still shows the FMU version when data is a valid ACK,
                // but the first field says KO, as in "Connection: KO;001.000.007".
                if (Response == null)
                {
                    strResponse = "Connection: KO";
                    strResponse += ";";

                    if (data != null && data.Msg != null && data.Type == SerialResponseType.ACK)
                    {
                        strResponse += data.Msg[1].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[2].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[3].ToString().PadLeft(3, '0');
                    }
                    else
                    {
                        strResponse += "FMU Comm: KO";
                    }
                }
                else
                {
                    // Example: DigestCorrect false, data an ACK with Msg[1..3] = 1, 0, 7 and
                    // RxDigest "AB" give "Connection: WRONG DIGEST;001.000.007;AB".
                    if (Response.DigestCorrect)
                    {
                        strResponse = "Connection: OK";
                    }
                    else
                    {
                        strResponse = "Connection: WRONG DIGEST";
                    }
                    strResponse += ";";
                    if (data != null && data.Msg != null && data.Type == SerialResponseType.ACK)
                    {
                        strResponse += data.Msg[1].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[2].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[3].ToString().PadLeft(3, '0');
                    }
                    else
                    {
                        strResponse += "FMU Comm: KO";
                    }
                    strResponse += ";";
                    strResponse += Response.RxDigest;
                }
            }

            return strResponse;
        }
        /// <summary>
        /// Gives two fields when Response is null and eight on success: the connection text, the
        /// version or "FMU Comm: KO", then RxDigest, DayNumber, RxDateTime, SerialNumber,
        /// SlipNumber and TotalSlipsNumber in that order.
        /// </summary>
        public static String ZeroSetMsgToString(FmuResponseZeroSet Response, bool connected, object obj = null)
        {
            string strResponse;
            FmuResponseData data = null;
            if (obj != null && (obj is FmuResponseData) )
            {
                    data = obj as FmuResponseData;
             }
            if (connected == false)
            {
                strResponse = StatusToString(connected, data);
            }
            else
            {
                if (Response == null)
                {
                    strResponse = "Connection: KO";
                    strResponse += ";";

                    if (data != null && data.Msg != null && data.Type == SerialResponseType.ACK)
                    {
                        strResponse += data.Msg[1].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[2].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[3].ToString().PadLeft(3, '0');
                    }
                    else
                    {
                        strResponse += "FMU Comm: KO";
                    }
                }
                else
                {
                    strResponse = "Connection: OK";
                    strResponse += ";";
                    if (data != null && data.Msg != null && data.Type == SerialResponseType.ACK)
                    {
                        strResponse += data.Msg[1].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[2].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[3].ToString().PadLeft(3, '0');
                    }
                    else
                    {
                        strResponse += "FMU Comm: KO";
                    }
                    strResponse += ";";
                    // Values are joined by string concatenation, so a null string field adds
                    // nothing, but its ';' separator stays and the field positions do not shift.
                    strResponse += Response.RxDigest;
                    strResponse += ";";
                    strResponse += Response.DayNumber;
                    strResponse += ";";
                    strResponse += Response.RxDateTime;
                    strResponse += ";";
                    strResponse += Response.SerialNumber;
                    strResponse += ";";
                    strResponse += Response.SlipNumber;
                    strResponse += ";";
                    strResponse += Response.TotalSlipsNumber;
                }
            }
            return strResponse;

        }
        /// <summary>
        /// Reports OK only when both Response and Response.ZeroSet are non-null, and on success
        /// adds only the version field; nothing from the refeed response itself reaches the text.
        /// </summary>
        public static String RefeedMsgToString(FmuResponseRefeed Response, bool connected, object obj = null)
        {
            string strResponse;
            FmuResponseData data = null;
            if (obj != null && (obj is FmuResponseData) )
            {
                data = obj as FmuResponseData;
            }
            if (connected == false)
            {
                strResponse = StatusToString(connected,data);
            }
            else
            {
                if (Response == null || Response.ZeroSet == null)
                {
                    strResponse = "Connection: KO";
                    strResponse += ";";

                    if (data != null && data.Msg != null && data.Type == SerialResponseType.ACK)
                    {
                        strResponse += data.Msg[1].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[2].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[3].ToString().PadLeft(3, '0');
                    }
                    else
                    {
                        strResponse += "FMU Comm: KO";
                    }
                }
                else
                {
                    strResponse = "Connection: OK";
                    strResponse += ";";
                    if (data != null && data.Msg != null && data.Type == SerialResponseType.ACK)
                    {
                        strResponse += data.Msg[1].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[2].ToString().PadLeft(3, '0') + "." +
                                       data.Msg[3].ToString().PadLeft(3, '0');
                    }
                    else
                    {
                        strResponse += "FMU Comm: KO";
                    }
                }
            }
            return strResponse;
        }

    }
}
