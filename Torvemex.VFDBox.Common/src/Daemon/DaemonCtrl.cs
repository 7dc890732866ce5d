/*
 * Wraps one TCP message client so that callers can ask the helper service to act on their behalf.
 * Each public request method follows the same path: it builds one request message, fills its
 * fields from the arguments, sends it with SendReceiveMessage, waits for the reply, and turns that
 * reply into an int. The int is 0 when the expected reply arrives and -1 for every other outcome.
 * All requests share the single m_Messenger, so the calls must come in order: the constructor,
 * then Connect, then any number of requests, then Disconnect. Request methods log and swallow
 * their own exceptions, but Connect and Disconnect let exceptions reach the caller.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.Sockets;
using Microsoft.Win32;
using System.ServiceProcess;

using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Common.TcpIp;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.Common.Daemon
{
    /// <summary>
    /// Neither the constructor nor any request method opens or closes the link itself; only Connect
    /// and Disconnect do, so a request sent before Connect relies entirely on the messenger's own
    /// state.
    /// </summary>
    public class DaemonCtrl
    {
        /// <summary>
        /// The one client that every method here uses. It is created once in the constructor and
        /// never replaced, so reconnecting after Disconnect means building a new DaemonCtrl.
        /// </summary>
        MessageTcpClient m_Messenger;

        /// <summary>
        /// Only stores the address and port inside a new MessageTcpClient; no connection is made
        /// until Connect is called.
        /// </summary>
        public DaemonCtrl(String strIpAdd, int portIp)
        {
            // Any exception thrown while building the client is logged and passed on to the caller.
            try
            {
                m_Messenger = new MessageTcpClient(strIpAdd, portIp);
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("DaemonCtrl: Error creating client: {0}", ex.ToString()));
                throw;
            }
        }

        /// <summary>
        /// Exceptions from the messenger are not caught here, so a failed connection surfaces to
        /// the caller as an exception rather than as a -1 return code.
        /// </summary>
        public void Connect()
        {
            m_Messenger.Connect();
        }

        /// <summary>
        /// Closes the shared messenger, and every later request goes through that closed client.
        /// Exceptions propagate to the caller just as they do in Connect.
        /// </summary>
        public void Disconnect()
        {
            m_Messenger.Close();
        }

        /// <summary>
        /// Forwards a numeric server result, plus optional text, to the service. It returns 0 only
        /// when the service answers with MessageACK; a NACK, no reply, an unknown reply or any
        /// exception all leave the result at -1.
        /// </summary>
        public int SendServerResponse(long ServerResponse, String Msg = null)
        {
            // -1 is the default outcome, and only the ACK branch overwrites it. This way every
            // early exit through a catch block, and every unexpected reply, reports failure
            // without needing extra code.
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("SendServerResponse: Received Server Response {0}", ServerResponse));

            try
            {
                // The parameter ServerResponse shares its name with the message type, but in a
                // new-expression the name resolves to the type. The variable is declared as
                // BaseMessage, so each property assignment below needs a cast back to
                // ServerResponse.
                BaseMessage MsgToBeSend = new ServerResponse();
                BaseMessage MsgReceived = null;
                ((ServerResponse)MsgToBeSend).ErrorCode = ServerResponse;
                // The text is attached only when it has content, so both null and "" leave the
                // message's Msg at whatever default the message type gives it.
                if (!String.IsNullOrEmpty(Msg))
                {
                    ((ServerResponse)MsgToBeSend).Msg = Msg;
                }
                // Sends the request and blocks until a reply arrives or the 10000 timeout passes,
                // the same short timeout that the other quick requests use. MsgReceived stays null
                // if no reply is produced.
                m_Messenger.SendReceiveMessage(MsgToBeSend, 10000, out MsgReceived);
                // A missing reply is treated as a failure and only logged at debug level, so the
                // caller sees the same -1 as it would for a NACK.
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("SendServerResponse: No response is received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("SendServerResponse: ACK received: {0}", MsgDrvReply.Info));
                    // This is the only path that reports success; the Info text carried by the ACK
                    // is logged but not returned.
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("SendServerResponse: NACK received: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage(String.Format("SendServerResponse: Unknown response message recived"));
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                // This clause has to come before the general Exception clause, because a catch for
                // a derived type placed after its base type does not compile. Here the service's
                // own exceptions go to HandleExceptions instead of being formatted by hand.
                VFDLogger.HandleExceptions(Cu_ex);
            }
            catch (Exception ex)
            {
                // Any other exception lands here, including ones that have nothing to do with
                // sockets, and is logged under the "Socket Error" label.
                VFDLogger.LogErrorMessage(String.Format("SendServerResponse: Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// Sends free text as a notice to the service. The outcome follows the same rule: 0 on ACK,
        /// -1 on a NACK, no reply, an unknown reply or any exception.
        /// </summary>
        public int SendInfoMessage(string infomsg)
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("SendInfoMessage: received {0}", infomsg));

            try
            {
                BaseMessage MsgReceived = null;
                MessageInfo objsend = new MessageInfo();
                //form the event data.
                objsend.Info = infomsg;
                // Uses the same short timeout as SendServerResponse, and the reply is classified
                // in the same way.
                m_Messenger.SendReceiveMessage(objsend, 10000, out MsgReceived);
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.HandleExceptions(Cu_ex);
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// Asks the service to move its TCP server to another port. It returns 0 only on ACK.
        /// </summary>
        public int RestartTCPServer(int Newport)
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("Restarting TCP Server.."));

            try
            {

                BaseMessage MsgReceived = null;
                // Only NewPort is set on the message, and the number is passed through without any
                // range check.
                MessageRestartTcpServer objsend = new MessageRestartTcpServer();
                //form the event data.
                objsend.NewPort = Newport;
                // Only an ACK reply reports success. Errors are visible only through the debug log
                // entries below.
                m_Messenger.SendReceiveMessage(objsend, 10000, out MsgReceived);
                if (MsgReceived is MessageACK)
                {
                    nProcessed = 0;
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogDebugMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogDebugMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// Asks the service to open the signing window for one file. This overload sets only
        /// TwcFileToOpen and Model and leaves objSignRequestIncomingType at the message's default.
        /// It returns 0 only on ACK.
        /// </summary>
        public int InvokeDriverAGui(string twcfile, bool fIsModel)
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("Restarting TCP Server.."));

            try
            {
                // The two catch blocks in this overload log at debug level, whereas the list and
                // SignRequestIncomingType overloads log the same failures at error level.
                BaseMessage MsgReceived = null;
                MessageStartDrvAGui objsend = new MessageStartDrvAGui();
                //form the event data.
                objsend.TwcFileToOpen = twcfile;
                objsend.Model = fIsModel;

                m_Messenger.SendReceiveMessage(objsend, 10000, out MsgReceived);
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogDebugMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogDebugMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// Opens the signing window for up to three files whose meaning depends on their position,
        /// and also passes on how the sign request arrived. It returns 0 only on ACK.
        /// </summary>
        public int InvokeDriverAGui(List<string> twcfile, bool fIsModel, SignRequestIncomingType objSignRequestIncomingType)
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("Restarting TCP Server.."));

            try
            {
                BaseMessage MsgReceived = null;
                MessageStartDrvAGui objsend = new MessageStartDrvAGui();
                //form the event data.
                objsend.TwcFileToOpen = twcfile[0];
                // The list is read by position. With one entry, only TwcFileToOpen is set; with
                // two, the second entry becomes AdditionalFileToOpen. An empty list fails when
                // index 0 is read, and a null list fails on first access. Both exceptions are
                // caught by the general catch, logged, and nothing is sent.
                if (twcfile.Count > 1)
                {
                    objsend.AdditionalFileToOpen = twcfile[1];
                    // The test is for exactly three entries. With three, the third entry becomes
                    // PDFFileForModel; with four or more, entries 0 and 1 are still used but
                    // PDFFileForModel is not set and everything beyond index 1 is ignored.
                    if (twcfile.Count == 3)
                    {
                        objsend.PDFFileForModel = twcfile[2];
                    }
                }
                objsend.Model = fIsModel;
                // The incoming-type object is attached as given, without validation; a null value
                // is simply sent along with the rest of the message.
                objsend.objSignRequestIncomingType = objSignRequestIncomingType;

                m_Messenger.SendReceiveMessage(objsend, 10000, out MsgReceived);
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// A single-file version of the list overload that also carries the incoming type. It sets
        /// neither AdditionalFileToOpen nor PDFFileForModel.
        /// </summary>
        public int InvokeDriverAGui(string twcfile, bool fIsModel, SignRequestIncomingType objSignRequestIncomingType)
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("Restarting TCP Server.."));

            try
            {
                BaseMessage MsgReceived = null;
                MessageStartDrvAGui objsend = new MessageStartDrvAGui();
                //form the event data.
                objsend.TwcFileToOpen = twcfile;
                objsend.Model = fIsModel;
                objsend.objSignRequestIncomingType = objSignRequestIncomingType;

                m_Messenger.SendReceiveMessage(objsend, 10000, out MsgReceived);
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    // Unlike the other overloads, this one does not log the Info text of the ACK
                    // before reporting success.
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        // Printing function
        public int PrintDocument(String pdfFileName, String printerName)
        {
            // This simplest print request names only the file and the printer. Every port-printing
            // field is left at the message's defaults, and the result is 0 only on ACK.
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("PrintDocument..."));

            try
            {
                 BaseMessage MsgReceived = null;
                 MessagePrintFile objsend = new MessagePrintFile();
                 //form the event data.
                 objsend.FileToPrint = pdfFileName;
                 // Every PrintDocument overload fixes PageScaling at 1; callers cannot change it.
                 objsend.PageScaling = 1;
                 objsend.Printer = printerName;
                 // The timeout is 300000, thirty times the 10000 used for quick requests, because
                 // the service may first have to generate and then print the document before it
                 // replies.
                 m_Messenger.SendReceiveMessage(objsend, 300000, out MsgReceived); //increased timeout for pdf generation and printing.
                 if (MsgReceived == null)
                 {
                    VFDLogger.LogDebugMessage("No Response is Received");
                 }
                 else if (MsgReceived is MessageACK)
                 {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                 }
                 else if (MsgReceived is MessageNACK)
                 {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                 }
                 else
                 {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                 }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// Adds the signature text, a port-printing switch with raw invoice bytes, and page
        /// resolution, width and height to the basic print request. All values are copied straight
        /// onto the message.
        /// </summary>
        public int PrintDocument(String pdfFileName, String printerName, String Signature, bool bIsPortPrinting, byte[] arrInvoiceData, 
            double resolution, double width, double height)
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("PrintDocument..."));

            try
            {
                BaseMessage MsgReceived = null;
                MessagePrintFile objsend = new MessagePrintFile();
                //form the event data.
                objsend.FileToPrint = pdfFileName;
                objsend.PageScaling = 1;
                objsend.Printer = printerName;
                objsend.Signature = Signature;
                objsend.bIsPortPrinting = bIsPortPrinting;
                // The byte array is handed to the message by reference, so the caller should not
                // change it until this call returns.
                objsend.arrPortData = arrInvoiceData;
                // Resolution, width and height are passed on without any check, so zero or
                // negative values reach the service unchanged.
                objsend.Resolution = resolution;
                objsend.Width = width;
                objsend.Height = height;
                m_Messenger.SendReceiveMessage(objsend, 300000, out MsgReceived); //increased timeout for pdf generation and printing.
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// The same as the overload with resolution and size, except that Resolution, Width and
        /// Height are left at the message's defaults.
        /// </summary>
        public int PrintDocument(String pdfFileName, String printerName, String Signature, bool bIsPortPrinting, byte[] arrInvoiceData)
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("PrintDocument..."));

            try
            {
                BaseMessage MsgReceived = null;
                MessagePrintFile objsend = new MessagePrintFile();
                //form the event data.
                objsend.FileToPrint = pdfFileName;
                objsend.PageScaling = 1;
                objsend.Printer = printerName;
                objsend.Signature = Signature;
                objsend.bIsPortPrinting = bIsPortPrinting;
                objsend.arrPortData = arrInvoiceData; 
                m_Messenger.SendReceiveMessage(objsend, 300000, out MsgReceived); //increased timeout for pdf generation and printing.
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// Chooses the printing path through a PrintingInfo object: default, standard printer,
        /// parallel port or serial port. Each of its fields is copied one-to-one into the print
        /// message, and the result is 0 only on ACK.
        /// </summary>
        public int PrintDocument(String pdfFileName, String printerName, String Signature, bool bIsPortPrinting, 
                                 byte[] arrInvoiceData, PrintingInfo objprintingInfo)
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("PrintDocument..."));

            try
            {
                BaseMessage MsgReceived = null;
                MessagePrintFile objsend = new MessagePrintFile();
                //form the event data.
                objsend.FileToPrint = pdfFileName;
                objsend.PageScaling = 1;
                objsend.Printer = printerName;
                objsend.Signature = Signature;
                objsend.bIsPortPrinting = bIsPortPrinting;
                objsend.arrPortData = arrInvoiceData;
                // If objprintingInfo is null, this first read throws before anything is sent. The
                // exception is caught below, logged, and the method returns -1.
                objsend.IsDeFaultPrinting = objprintingInfo.IsDefaultPrinting;
                objsend.IsStandardPrinting = objprintingInfo.IsStandardPrinting;
                // The printer name, port name and serial settings are copied whether or not their
                // matching flag is set, so the service receives every value and decides which one
                // to use.
                objsend.StandardPrinterName = objprintingInfo.StandardPrinterName;
                objsend.IsLPTPrinter = objprintingInfo.IsLPTPrinting;
                objsend.LPTPortName = objprintingInfo.LPTPortName;
                objsend.IsSerialPortPrinting = objprintingInfo.IsSerialPortPrinting;
                objsend.SerialPortPrinterProperties = objprintingInfo.SerialPortPrinter;
                // Uses the same long print timeout as the other PrintDocument overloads.
                m_Messenger.SendReceiveMessage(objsend, 300000, out MsgReceived); //increased timeout for pdf generation and printing.
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage(String.Format("Unknown response message recived"));
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                // Both failure types are logged at debug level here, not at error level as in the
                // other PrintDocument overloads, so these failures do not appear in an error-only
                // log.
                VFDLogger.LogDebugMessage(String.Format("Custom Exception!!! Error Code:{0}, Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogDebugMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        //Execute Application.
        public int ExecuteApplication(String filename, String cmdline, String balooninfo)
        {
            // Asks the service to start a program, sending only the file name and the command
            // line. The result is 0 only on ACK.
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("ExecuteApplication..."));

            try
            {
                BaseMessage MsgReceived = null;
                MessageExecuteApplication objsend = new MessageExecuteApplication();
                //form the event data.
                objsend.FileName = filename;
                objsend.CommandLine = cmdline;

                // Uses the long 300000 timeout, as printing does, so a slow program start still
                // has time to be acknowledged.
                m_Messenger.SendReceiveMessage(objsend, 300000, out MsgReceived);
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// Asks the service to show a message box with Yes and No buttons and waits for the answer.
        /// It returns 0 only when a MessageDisplayMsgBoxResponse arrives, and only in that case
        /// does answerYes reflect what the user chose.
        /// </summary>
        public int ShowMessageWithResponse(String caption, String text, out Boolean answerYes)
        {
            int nProcessed = -1;
            // An out parameter must be assigned on every path before the method returns. Setting
            // it to false first means that a timeout, an exception or an unexpected reply all read
            // as "No".
            answerYes = false;
            VFDLogger.LogInfoMessage(String.Format("ShowMessageWithResponse: Caption: {0}, Text: {1}", caption, text));


            try
            {
                BaseMessage MsgReceived = null;
                MessageDisplayMsgBox objsend = new MessageDisplayMsgBox();
                //form the event data.
                objsend.Caption = caption;
                objsend.Text = text;
                // This overload always requests the Yes/No buttons; the overload that follows lets
                // the caller choose.
                objsend.YesNoButtons = true;

                // The timeout is 600000, twice the print timeout, because the reply arrives only
                // after a person answers the box.
                m_Messenger.SendReceiveMessage(objsend, 600000, out MsgReceived);
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("ShowMessageWithResponse: No Response is Received");
                }
                else if (MsgReceived is MessageDisplayMsgBoxResponse)
                {
                    // Only the dedicated response type is accepted here. A plain ACK or NACK falls
                    // through to the unknown branch, returns -1 and leaves answerYes false.
                    if ((MsgReceived as MessageDisplayMsgBoxResponse).ResponseYes)
                        answerYes = true;
                    else
                        answerYes = false;
                    // Success means an answer was received, not that the answer was Yes; the
                    // caller has to read answerYes separately.
                    nProcessed = 0;
                }
                else
                {
                    VFDLogger.LogDebugMessage(String.Format("ShowMessageWithResponse: Unknown response message recived"));
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("ShowMessageWithResponse: Custom Exception!!! Error Code:{0}, Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("ShowMessageWithResponse: Exception: {0}", ex.ToString()));
            }
            return nProcessed;
        }

        /// <summary>
        /// The same exchange as the overload above, except that the caller decides whether Yes/No
        /// buttons are requested. With false, the returned ResponseYes value is whatever the
        /// service reports for the box it shows.
        /// </summary>
        public int ShowMessageWithResponse(String caption, String text, out Boolean answerYes, bool ShowYesNoButton)
        { 
            int nProcessed = -1;
            answerYes = false;
            VFDLogger.LogInfoMessage(String.Format("ShowMessageWithResponse: Caption: {0}, Text: {1}", caption, text));


            try
            {
                BaseMessage MsgReceived = null;
                MessageDisplayMsgBox objsend = new MessageDisplayMsgBox();
                //form the event data.
                objsend.Caption = caption;
                objsend.Text = text;
                // The flag is passed through unchanged. This is the only difference from the
                // three-argument overload.
                objsend.YesNoButtons = ShowYesNoButton;

                m_Messenger.SendReceiveMessage(objsend, 600000, out MsgReceived);
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("ShowMessageWithResponse: No Response is Received");
                }
                else if (MsgReceived is MessageDisplayMsgBoxResponse)
                {
                    if ((MsgReceived as MessageDisplayMsgBoxResponse).ResponseYes)
                        answerYes = true;
                    else
                        answerYes = false;
                    nProcessed = 0;
                }
                else
                {
                    VFDLogger.LogDebugMessage(String.Format("ShowMessageWithResponse: Unknown response message recived"));
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("ShowMessageWithResponse: Custom Exception!!! Error Code:{0}, Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("ShowMessageWithResponse: Exception: {0}", ex.ToString()));
            }
            return nProcessed;
        }


        /// <summary>
        /// Asks the service to shut itself down by sending a CloseDaemon message with no fields.
        /// The result is 0 only on ACK.
        /// </summary>
        public int CloseDaemonMessage()
        {
            int nProcessed = -1;
            VFDLogger.LogInfoMessage(String.Format("Closing Daemon..."));

            try
            {
                BaseMessage MsgReceived = null;
                CloseDaemon objsend = new CloseDaemon();
                // Uses the short timeout. The messenger is not closed afterwards, so Disconnect
                // still has to be called separately.
                m_Messenger.SendReceiveMessage(objsend, 10000, out MsgReceived);
                if (MsgReceived == null)
                {
                    VFDLogger.LogDebugMessage("No Response is Received");
                }
                else if (MsgReceived is MessageACK)
                {
                    MessageACK MsgDrvReply = MsgReceived as MessageACK;
                    VFDLogger.LogDebugMessage(String.Format("ACK received: {0}", MsgDrvReply.Info));
                    nProcessed = 0;
                }
                else if (MsgReceived is MessageNACK)
                {
                    MessageNACK MsgDrvReply = MsgReceived as MessageNACK;
                    VFDLogger.LogDebugMessage(String.Format("NACK recived: {0}", MsgDrvReply.Info));
                }
                else
                {
                    VFDLogger.LogDebugMessage("Unknown response message recived");
                }
            }
            catch (CustomException Cu_ex) // To log errors specific to VFD Application.
            {
                VFDLogger.LogErrorMessage(String.Format("Custom Exception!!! Error Code:{0},Error Desc: {1}", Cu_ex.Error_code, Cu_ex.Error_description));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(String.Format("Socket Error: {0}", ex.ToString()));
            }
            return nProcessed;
        }
    }

    /// <summary>
    /// Describes which printing path to use and where to print. The PrintDocument overload that
    /// takes it copies every field, one to one, into MessagePrintFile.
    /// </summary>
    public class PrintingInfo
    {
        /// <summary>
        /// The switches are ints, not bools, and are forwarded unchanged to the matching message
        /// fields IsDeFaultPrinting, IsStandardPrinting, IsLPTPrinter and IsSerialPortPrinting. The
        /// service is therefore the only place that interprets their values.
        /// </summary>
        public int IsDefaultPrinting;
        public int IsStandardPrinting;
        public string StandardPrinterName;
        public int IsLPTPrinting;
        public string LPTPortName;
        public int IsSerialPortPrinting;
        /// <summary>
        /// The serial port settings object is forwarded as SerialPortPrinterProperties; this class
        /// does not read it or check it.
        /// </summary>
        public _SerialPort SerialPortPrinter;
    }
}
