/*
 * Takes a fiscal device's sign response for one invoice and decides what to do with it. The
 * signature, hash, warning and receipt number are copied into the pending record, which is saved
 * to the database, and a backup path is chosen for it. A state loop then renders, prints or backs
 * up the signed receipt and ends in cleanup. The loop and the print methods share instance state:
 * ProcessState, CurrentDocument, DocumentLabel, FilePath, LastMessage, HasExistingHash and
 * IsAutoSign. Each print or message step sets the next ProcessState, so the loop moves forward
 * only when these methods advance it. Separate helpers map device errors to messages and reset the
 * device status through the driver meta store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Daemon;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using VFD.DBManager;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Core.Interfaces;
using System.Diagnostics;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;

namespace Torvemex.VFDBox.VFDService
{
    internal sealed partial class PdfProcessControl
    {
        /// <summary>
        /// Win32 import from wininet that returns true when the machine reports an Internet
        /// connection and fills the out argument with connection flags.
        /// </summary>
#if DUPLICATE_INTERNETGETCONNECTEDSTATE
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
#endif

        /// <summary>
        /// Maps a VFDErrors value to display text. The lookup uses the enum's numeric value unless
        /// a case replaces it. Some cases also reset session or driver state as a side effect. Only
        /// the UPDATE_MESSAGE_FROM_VFD case under the "impulse" setting returns fixed text and
        /// skips the lookup.
        /// </summary>
        public string HandleErrorCode(VFDErrors errorCode, string invoiceNumber)
        {
            string retMessage = string.Empty;
            // The default lookup key is the enum's own numeric value, so cases that don't change
            // errCode resolve with it.
            long errCode = (long)errorCode;
            // Guards the final lookup so that a literal message set by a case is not overwritten.
            bool isMessageSet = false;

            switch (errorCode)
            {
                case VFDErrors.BASE_MESSAGE_FORMAT_NOT_VALID:
                    // A format error is looked up as code 401 rather than by its enum value.
                    errCode = 401;
                    break;
                // On a daemon timeout the session variables are cleared with status 401. errCode
                // is left unchanged here, so the text still comes from the enum value.
                case VFDErrors.DAEMONE_TIMEOUT_ERROR:
                    Core.Logging.VFDLogger.LogInfoMessage(StringDecoder.ResolveString(-1998132828));
                    try
                    {
                        VFD.DBManager.ManageVFDMaster manageVFDMaster = new VFD.DBManager.ManageVFDMaster();
                        Core.Logging.VFDLogger.LogInfoMessage("Error code 1023 occurred");

                        // The comparison ignores case through ToLower. Under "twc" the
                        // five-argument overload is used; every other setting uses the
                        // three-argument one. Both pass the invoice number and 401.
                        if (AppConfig.RANameShort.ToLower() == "twc")
                        {
                            if (manageVFDMaster.ClearSessionVariables(String.Empty,
                                                                      String.Empty,
                                                                      String.Empty,
                                                                      invoiceNumber,
                                                                      401))
                            {
                                Core.Logging.VFDLogger.LogInfoMessage("Driver status set to 'Not Ready'");
                            }
                            else
                            {
                                Core.Logging.VFDLogger.LogInfoMessage("Driver status not set to 'Not Ready'");
                            }
                        }
                        else
                        {
                            if (manageVFDMaster.ClearSessionVariables(String.Empty,
                                                                      invoiceNumber,
                                                                      401))
                            {
                                Core.Logging.VFDLogger.LogInfoMessage("Driver status set to 'Not Ready'");
                            }
                            else
                            {
                                Core.Logging.VFDLogger.LogInfoMessage("Driver status not set to 'Not Ready'");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while clearing is only logged, and the method still goes on to
                        // resolve the message text.
                        Core.Logging.VFDLogger.LogErrorMessage("Sessions variables are reset");
                        Core.Logging.VFDLogger.LogErrorMessage("Exception: " + e.Message);
                    }
                    break;
                case VFDErrors.UPDATE_MESSAGE_FROM_VFD:
                    // Only "twc" clears session variables, here with status 1023. "impulse"
                    // returns a fixed text. Any other setting falls through to the lookup by enum
                    // value.
                    if (AppConfig.RANameShort.ToLower() == "twc")
                    {
                        Core.Logging.VFDLogger.LogInfoMessage("Updating 'driver A' message from VFD");
                        try
                        {
                            VFD.DBManager.ManageVFDMaster manageVFDMaster = new VFD.DBManager.ManageVFDMaster();
                            Core.Logging.VFDLogger.LogInfoMessage("Going to clear session vaiables");

                            if (!manageVFDMaster.ClearSessionVariables(String.Empty,
                                                                       String.Empty,
                                                                       String.Empty,
                                                                       invoiceNumber,
                                                                       1023))
                            {
                                // A false result is only logged; the returned message is
                                // unaffected.
                                Core.Logging.VFDLogger.LogInfoMessage("Driver Metabase Message update failed");
                            }
                        }
                        catch (Exception e)
                        {
                            Core.Logging.VFDLogger.LogErrorMessage(StringDecoder.ResolveString(-1998131672) + e.Message);
                        }
                    }
                    else if (AppConfig.RANameShort.ToLower() == "impulse")
                    {
                        retMessage = "DRIVER A : CASHIER-FRIENDLY MESSAGE GENERIC ERROR";
                        isMessageSet = true;
                    }
                    break;
            }

            if (!isMessageSet)
            {
                // Resolves text for the final errCode, for example 401 for a format error.
                retMessage = Global.GetValueofError((long)errCode);
            }

            return retMessage;
        }

        /// <summary>
        /// Returns true only when the driver meta value for this device and field is exactly
        /// "READY", compared with case. A null, empty or different value gives false.
        /// </summary>
        internal bool IsDriverMetaMatched(string deviceId, string filterField)
        {
            bool bIsReady = false;
            ManageDriverMetaBase manageDriverMetaBase = new ManageDriverMetaBase();
            string driverAStatus = manageDriverMetaBase.GetValuesFromDriverMeta(deviceId, filterField);
            if (driverAStatus == "READY")
            {
                bIsReady = true;
            }
            return bIsReady;
        }

        /// <summary>
        /// Compares the calendar date of the device's last signing with today. Once at least one
        /// day has passed, it writes "READY" into a driver meta field. The outcome is only logged,
        /// and nothing is returned or thrown.
        /// </summary>
        internal void CheckLastSignDate(string deviceId)
        {
            long retVal;
            string latestDate = ManageInvoiceSignData.GetLastSignDate(deviceId);
            if (!string.IsNullOrEmpty(latestDate))
            {
                DateTime savedDate;
                // Parsing uses the current culture. An unparseable date is logged and leaves the
                // driver meta untouched.
                if (DateTime.TryParse(latestDate, out savedDate))
                {
                    // Both sides are cut to midnight, so only dates count. Example: last sign
                    // yesterday at 23:59 and now 00:01 gives 1 day and triggers the write. A sign
                    // earlier today gives 0. A saved date in the future gives a negative value and
                    // is treated as correct.
                    TimeSpan diffDate = DateTime.Now.Date - savedDate.Date;

                    if (diffDate.TotalDays >= 1)
                    {

                        ManageDriverMetaBase manageDriverMetaBase = new ManageDriverMetaBase();
                        // The result flag only decides which log line is written; retVal is not
                        // inspected.
                        if (manageDriverMetaBase.SetValuesForDriverMeta(deviceId, StringDecoder.ResolveString(-1998131621), "READY", out retVal))
                        {
                            VFDLogger.LogErrorMessage("SetValuesForDriverMeta returns true.For exceeding the time days and issig the error");
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("SetValuesForDriverMeta returns false.For exceeding the time days and issig the error");
                        }

                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("Time set is correct. Difference between the dates is 1 day.");
                    }
                }
                else
                {
                    VFDLogger.LogInfoMessage("Unable to Convert the string o sing datetime got from database to datetime");
                }
            }
            else
            {
                VFDLogger.LogInfoMessage("Last Sign date got from database and rtns null");
            }
        }

        /// <summary>
        /// Picks the pending record, stores the response in it and saves it, then drives
        /// ProcessState until INV_COMPLETE. The duplicate flag selects the record and skips the
        /// database write. invoiceRecord marks a re-sign of an existing invoice: it routes the save
        /// to the duplicate update and keeps the counters unchanged. Exceptions are caught, logged
        /// and reported to the daemon as print failures rather than rethrown.
        /// </summary>
        public void ProcessSignResponse(SignInvoiceMessageResponse qResult, bool isOnline, bool bDuplicateSign, string imageData, InvoiceSignData invoiceRecord)
        {
            VFDLogger.LogDebugMessage("ProcessResult");

            // Measures the whole run; the elapsed time is logged as "ProcessResult" after the
            // try/catch.
            Stopwatch _swSign = new Stopwatch();
            this.StartTimer(_swSign);
            string pdfFile = string.Empty;
            string pdfFileNameOnly = string.Empty;
            try
            {
                // The text form of the response code feeds the logs, the daemon messages and the
                // printed text when signing failed.
                string resultMessage = Global.ConvertDrvAResponseCodeToMessage(((BaseInvoiceResponse)qResult).ResponseCode);

                VFDLogger.LogInfoMessage("Invoice Sign result for InvNo: " + qResult.InvoiceNum + " is:" + "Sign: " + qResult.Success.ToString() + " and Sign Message:" + resultMessage);
                VFDLogger.LogOperationMessage(qResult.InvoiceNum, "Invoice Sign result for InvNo: " + qResult.InvoiceNum + " and TIN: " + AppConfig.TaxpayerIdentifier + StringDecoder.ResolveString(-1998132030) + qResult.TaxpayerTin + ", Sign: " + qResult.Success.ToString() + " and Sign Message:" + resultMessage);
                NotifyDaemonInfo("Preparing invoice for invoice num: " + qResult.InvoiceNum);

                InvoiceSignData signedData = null;

                // A duplicate sign works on CurrentSignData; a fresh sign works on
                // PreviousSignData.
                if (bDuplicateSign)
                {
                    signedData = this.CurrentSignData;
                }
                else
                {
                    signedData = this.PreviousSignData;
                }

                // A missing record or a negative Id means no stored row. The method stops before
                // saving or printing and only informs the daemon.
                if (signedData == null || signedData.Id < 0)
                {
                    VFDLogger.LogErrorMessage("Record is not present in Db for " + " invoice num:" + qResult.InvoiceNum + " and TIN: " + AppConfig.TaxpayerIdentifier + " for this signed data " + qResult.TaxpayerTin + ".");
                    string invessage = String.Format("Record is not present in Db for " + AppConfig.TaxpayerIdentifier + " invoice num:{0} and TIN:{1}", qResult.InvoiceNum, qResult.TaxpayerTin);

                    NotifyDaemonInfo(invessage);
                    VFDLogger.LogOperationMessage(qResult.InvoiceNum, invessage);
                    return;
                }

                // LastMessage holds the QR URL. It is passed into the ESC/POS bytes, the printing
                // data and the appended PDF header text.
                this.LastMessage = qResult.QrURL;
                // Port printing (1) sends raw ESC/POS bytes instead of rendering a PDF or TIFF.
                if (signedData.IsPortPrinting == 1)
                {
                    // Right alignment turns plotting on. Left or any other alignment leaves it
                    // off.
                    bool isPlotting = false;

                    if (((TextPosition)CurrentDocument.SelectedModel().InvoiceSign).VerticalAlignement == VerticalAlignementType.Left)
                    {
                        isPlotting = false;
                    }

                    if (((TextPosition)CurrentDocument.SelectedModel().InvoiceSign).VerticalAlignement == VerticalAlignementType.Right)
                    {
                        isPlotting = true;
                    }

                    string signText = string.Empty;
                    // Response code 0 prints the device signature. Any other code prints the
                    // result message and tells the daemon.
                    if (((BaseInvoiceResponse)qResult).ResponseCode == 0)
                    {
                        signText = qResult.SigNatureString;
                    }
                    else
                    {
                        signText = resultMessage;
                        NotifyDaemonInfo(resultMessage);
                    }

                    // With an existing hash, the bytes carry the IsDuplicateSign flag and the
                    // record keeps its stream. Otherwise the flag is false and the record's
                    // InvoiceStream is replaced with the signed bytes, so the saved record holds
                    // them.
                    if (HasExistingHash)
                    {
                        CurrentDocument.RawBytes(CurrentDocument.BuildEscPosBytes(signedData.InvoiceStream, signText, isPlotting, true, LastMessage, IsDuplicateSign));
                    }
                    else
                    {
                        CurrentDocument.RawBytes(CurrentDocument.BuildEscPosBytes(signedData.InvoiceStream, signText, isPlotting, true, LastMessage, false));
                        signedData.InvoiceStream = CurrentDocument.RawBytes();
                    }

                    CurrentDocument.StatusText = qResult.InvoiceNum;
                }

                bool bIsSaveSucceess = false;
                // Duplicate signs are not written again and count as saved.
                if (bDuplicateSign)
                {
                    bIsSaveSucceess = true;
                }
                else
                {
                    signedData.ResponseCode = (int)((BaseInvoiceResponse)qResult).ResponseCode;
                    signedData.Signature = qResult.SigNatureString;
                    signedData.WarningMessage = qResult.WarningMessage;
                    signedData.Hash = qResult.Hash;
                    // Passed by ref, so the call may replace signedData; later steps use whatever
                    // it leaves.
                    DatabaseOperations.ProcessInvoiceResponse(ref signedData, qResult, UploadStatus);

                    // Only file-based output gets a backup location. Port printing leaves pdfFile
                    // and pdfFileNameOnly empty.
                    if (signedData.IsPortPrinting == 0)
                    {
                        List<string> pdfPath = BuildBackupPaths(qResult.InvoiceNum);

                        // Expects exactly [folder, file name]. Any other shape leaves FilePath
                        // unchanged and the backup names empty.
                        if (pdfPath != null && pdfPath.Count == 2)
                        {
                            pdfFile = pdfPath[0];
                            pdfFileNameOnly = pdfPath[1];

                            // The extension is "_B.tif" for PDF input, ".tif" when TIFF printing
                            // is 1, and ".pdf" otherwise. Example: folder F and name N with TIFF
                            // printing 0 give Path.Combine(F, N) + ".pdf".
                            signedData.FilePath = Path.Combine(pdfPath.ToArray()) + (CurrentDocument.IsPdfInput() ? "_B.tif" : (DriverConfiguration.Config.IsTiffPrinting == 1 ? ".tif" : ".pdf"));
                        }
                    }

                    signedData.UniqueReceiptNumber = qResult.UniqueReceiptNumber;

                    // HasExistingHash is passed as SaveInvoiceData's isOnline argument. False
                    // selects insert or update; true selects the duplicate update, or no write
                    // when invoiceRecord is null.
                    bIsSaveSucceess = SaveInvoiceData(signedData, HasExistingHash, invoiceRecord);

                    // Queues a server command only for a new hash, with validations off and a
                    // non-blank grand total difference message. A failed insert is only logged and
                    // doesn't fail the save.
                    if (!HasExistingHash && !AppConfig.AreValidationRequired && !string.IsNullOrWhiteSpace(qResult.GrandTotalDifferenceMessage))
                    {
                        ServerCommands serverCommand = new ServerCommands();
                        serverCommand.CommandType = StringDecoder.ResolveString(-1998131732);
                        serverCommand.Param2 = "READY";
                        serverCommand.Param1 = qResult.GrandTotalDifferenceMessage;
                        serverCommand.CommandId = qResult.InvoiceNum;
                        serverCommand.Date = DateTime.Now.ToString(StringDecoder.ResolveString(-1998131714));
                        if (!new ManageServerCommands().InsertServerCommands(serverCommand, CurrentDocument.CapturedTags().VendorTINForChecks))
                        {
                            VFDLogger.LogErrorMessage(StringDecoder.ResolveString(-1998131770));
                        }
                    }
                }

                if (bIsSaveSucceess)
                {
                    // These values feed the later print steps: output folder, identifiers, and
                    // DeviceName set to the invoice number.
                    this.OutputDirectory = DriverConfiguration.Config.PdfOutputFolder;
                    this.LastIdentifier1 = qResult.Identifier1;
                    this.HashText = qResult.Identifier2;
                    this.DeviceName = qResult.InvoiceNum;
                    if (!bDuplicateSign)
                    {
                        // Counters move only for a live sign: not test mode, not a duplicate,
                        // response code 0, and no existing invoiceRecord.
                        if (!qResult.bIsTestMode && !qResult.bIsDuplicateSign && ((BaseInvoiceResponse)qResult).ResponseCode == 0 && invoiceRecord == null)
                        {
                            if (IncrementDriverMetaCounters(CurrentDocument.CapturedTags().VendorTINForChecks))
                            {
                                VFDLogger.LogInfoMessage("Updating upload status for temporary file success");
                            }
                            else
                            {
                                VFDLogger.LogErrorMessage("Updating upload status failed");
                            }
                        }

                        // The QR store is updated only while UploadStatus is 0 and a QR string
                        // exists.
                        if (UploadStatus == 0 && !String.IsNullOrEmpty(QrCodeString))
                        {
                            ManageQRCodes.UpdateQR(QrCodeString, signedData.VendorTin);
                        }
                    }

                    // PDF input is checked at AlternatePath and other input at DocumentPath. If
                    // the file is gone, the method stops before any printing state is set.
                    if (!File.Exists((CurrentDocument.IsPdfInput() ? CurrentDocument.AlternatePath() : CurrentDocument.DocumentPath())))
                    {
                        VFDLogger.LogErrorMessage("Pdf Path obtained: " + signedData.FilePath);
                        return;
                    }

                    // Non-stream input starts the loop at CHECK_RESPONSE. Stream input keeps
                    // whatever ProcessState was already set.
                    if (CurrentDocument == null || !CurrentDocument.IsStreamInput())
                    {
                        CurrentDocument.StatusText = qResult.InvoiceNum;
                        ProcessState = ProcessState.CHECK_RESPONSE;
                    }

                    // A batch-member record turns batch mode off, so output stays in
                    // PdfOutputFolder. Otherwise batch mode redirects output to
                    // DirPathDbInvoicesOut.
                    if (signedData.isBatchMember == 1)
                    {
                        IsBatchMode = false;
                    }

                    if (IsBatchMode)
                    {
                        OutputDirectory = DriverConfiguration.DirPathDbInvoicesOut;
                    }

                    var generateParams = new SigantureGenerationParams();
                    generateParams.DeviceId = DeviceId;
                    // The cumulative invoice number goes in as text for the signature layout.
                    generateParams.GlobalCounter = qResult.CumulativeInvoiceNo.ToString();

                    long signId = 0;
                    if (HasExistingHash)
                    {
                        this.DocumentLabel = DatabaseOperations.GetSignatureToPrint(signedData, generateParams, out signId);
                    }
                    else
                    {
                        this.DocumentLabel = DatabaseOperations.GetSignatureToPrint(signedData, generateParams, out signId);
                    }

                    // An empty label is reported. PrintInvoice later treats an empty label as
                    // nothing to print, unless it is PDF input with a FilePath.
                    if (string.IsNullOrEmpty(this.DocumentLabel))
                    {
                        NotifyDaemonInfo("Got Empty Signature");
                    }

                    IsAutoSign = false;

                    // Stays 0 whenever Success is 1, even with a non-zero ResponseCode. Example:
                    // Success 0 with code 5 gives 5 and takes the error path in CHECK_RESPONSE.
                    int responseCodeForPrinting = 0;

                    if (qResult.Success != 1)
                    {
                        responseCodeForPrinting = (int)((BaseInvoiceResponse)qResult).ResponseCode;
                    }

                    // Port printing already built its bytes, so rendering is skipped and the loop
                    // jumps to PRINT_COMPLETE. Auto-sign is set only on success.
                    if (signedData.IsPortPrinting == 1)
                    {
                        if (qResult.Success == 1)
                        {
                            IsAutoSign = true;
                        }
                        ProcessState = ProcessState.PRINT_COMPLETE;
                    }

                    // Each case either sets the next state or calls a method that does. The loop
                    // ends only after CLEANUP sets INV_COMPLETE. PrintInvoice and
                    // ShowDaemonMessage always assign ProcessState before returning.
                    while (ProcessState != ProcessState.INV_COMPLETE)
                    {
                        switch (ProcessState)
                        {
                            // Path for a freshly generated document: save the XML, sync the text,
                            // load the templates, then check the response.
                            case ProcessState.GEN_INVOICE_PDF:
                                VFDLogger.LogOperationMessage("Generate Pdf - FileName: ", CurrentDocument.DocumentPath());
                                CurrentDocument.SaveTwcToXml(StringDecoder.ResolveString(-1998138726));
                                CurrentDocument.SyncRenderedText();
                                ProcessState = ProcessState.LOAD_TEMPLATE;
                                break;

                            case ProcessState.LOAD_TEMPLATE:
                                CurrentDocument.LoadModels(XmlModels);
                                ProcessState = ProcessState.CHECK_RESPONSE;
                                break;

                            case ProcessState.CHECK_RESPONSE:
                                // A re-signed existing invoice clears HasExistingHash, which lets
                                // PrintInvoice write the backup copy.
                                if (invoiceRecord != null)
                                {
                                    HasExistingHash = false;
                                }

                                // On failure, PDF input gets the error text in FilePath and is
                                // still printed. Other input skips printing and goes straight to
                                // cleanup.
                                if (responseCodeForPrinting != 0)
                                {
                                    NotifyDaemonInfo(resultMessage);
                                    VFDLogger.LogErrorMessage(CurrentDocument.DocumentPath() + StringDecoder.ResolveString(-1998129447) + resultMessage);
                                    if (CurrentDocument.IsPdfInput())
                                    {
                                        FilePath = FormatSignError(resultMessage, responseCodeForPrinting);
                                        ProcessState = ProcessState.PRINT;
                                    }
                                    else
                                    {
                                        ProcessState = ProcessState.CLEANUP;
                                    }
                                }
                                else
                                {
                                    // On success, PDF input carries the signature label with code
                                    // 0. IsAutoSign enables the backup copy in PrintInvoice.
                                    if (CurrentDocument.IsPdfInput())
                                    {
                                        FilePath = FormatSignError(DocumentLabel, responseCodeForPrinting);
                                    }
                                    NotifyDaemonInfo(StringDecoder.ResolveString(-1998138649));
                                    ProcessState = ProcessState.PRINT;
                                    IsAutoSign = true;
                                }
                                break;

                            case ProcessState.PRINT:
                                VFDLogger.LogDebugMessage(StringDecoder.ResolveString(-1998138658));
                                // Direct printing hands structured data to the daemon. Otherwise
                                // PrintInvoice renders files using the backup folder and name
                                // computed earlier.
                                if (DriverConfiguration.Config.IsDirectPrinting == 1)
                                {
                                    PrintingData printingData = BuildPrintingData(CapturedInvoiceData, DocumentLabel, qResult.RxDateTime, string.Empty, LastMessage, qResult.bIsDuplicateSign);
                                    PrintWithDaemonInfo(printingData);
                                }
                                else
                                {
                                    PrintInvoice(pdfFile, pdfFileNameOnly);
                                }
                                break;

                            case ProcessState.PRINT_COMPLETE:
                                VFDLogger.LogDebugMessage("Print Success");
                                PrintWithDaemonInfo(null);
                                break;

                            case ProcessState.CLEANUP:
                                // The only exit from the loop: temp files are removed,
                                // INV_COMPLETE is set and IsFinished is reset.
                                CleanupTempFiles();
                                ProcessState = ProcessState.INV_COMPLETE;
                                IsFinished = false;
                                break;

                            case ProcessState.SHOW_MESSAGE:
                                // Moves to PRINT for PDF input or to CLEANUP otherwise.
                                ShowDefaultMessage();
                                break;
                        }
                    }

                    string messageText = "Completed Invoice - Invoice No: " + qResult.InvoiceNum;

                    VFDLogger.LogOperationMessage(qResult.InvoiceNum, messageText);
                }
                else
                {
                    string invessage = String.Format("Unable to save in Database for InvoiceNum:{0} ", qResult.InvoiceNum);
                    NotifyDaemonInfo(invessage);
                    VFDLogger.LogOperationMessage(qResult.InvoiceNum, invessage);
                }
            }
            catch (CustomException ce)
            {
                // Both handlers log the error, tell the daemon, and record "Unable to Print"
                // against the invoice. The timer is then logged after the handler.
                VFDLogger.LogErrorMessage("Exception thrown: " + ce.Message);
                VFDLogger.LogErrorMessage("Check innner Trace. " + (ce.InnerException != null ? ce.InnerException.StackTrace : ce.StackTrace));
                NotifyDaemonInfo("Unable to Print");

                VFDLogger.LogOperationMessage(qResult.InvoiceNum, "Unable to Print");

            }
            catch (Exception e)
            {
                VFDLogger.LogErrorMessage("Exception thrown: " + e.Message);
                VFDLogger.LogErrorMessage("Check innner Trace. " + e.Message);
                NotifyDaemonInfo("Cash Drawer is causing problems on working");
                VFDLogger.LogOperationMessage(qResult.InvoiceNum, "Unable to Print");
            }
            this.StopTimerAndLog(_swSign, "ProcessResult");

        }

        /// <summary>
        /// Strips ':', '*', '?', '.', '&lt;', '&gt;' and '-'. A double quote is first turned into
        /// '-' and then removed by the next Replace, so quotes vanish too. Example: "INV-01.2:A"
        /// becomes "INV012A". Null or empty input is returned as is, and slashes are kept.
        /// </summary>
        public string SanitizeFileName(string invNum)
        {
            if (!string.IsNullOrEmpty(invNum))
            {
                invNum = invNum.Replace(":", string.Empty).Replace("*", string.Empty).Replace("?", string.Empty).Replace(".", string.Empty).Replace('"', '-').Replace("-", string.Empty).Replace("<", string.Empty).Replace(">", string.Empty);
            }

            return invNum;
        }

        /// <summary>
        /// Returns [folder, fileName]. The folder is the backup root plus five two-character levels
        /// cut from the date key: characters 0-1, 2-3, 4-5, 6-7 and 9-10. Character 8 is skipped.
        /// The file name is the key, a separator and the sanitized invoice number. A key shorter
        /// than 11 characters makes Substring throw.
        /// </summary>
        public List<string> BuildBackupPaths(string invoiceNumber)
        {
            List<string> returnPath = new List<string>();

            invoiceNumber = SanitizeFileName(invoiceNumber);
            string createdDate = FormatDateTimeKey(DateTime.Now);

            List<string> savedDatePath = new List<string>();

            // Setting 1 uses the custom path and falls back to the default backup folder when it
            // is empty. Any other setting always uses the default.
            if (DriverConfiguration.Config.ReceiptBackupPathSetting == 1)
            {
                if (string.IsNullOrEmpty(DriverConfiguration.Config.ReceiptBackupPath))
                {
                    VFDLogger.LogErrorMessage(@"Custom backup path is empty, Going to set custom path to driver \dbdrv\backups");
                    savedDatePath.Add(DriverConfiguration.DirPathSignedBackup);
                }
                else
                {
                    savedDatePath.Add(DriverConfiguration.Config.ReceiptBackupPath);
                }
            }
            else
            {
                savedDatePath.Add(DriverConfiguration.DirPathSignedBackup);
            }

            savedDatePath.Add(createdDate.Substring(0, 2));
            savedDatePath.Add(createdDate.Substring(2, 2));
            savedDatePath.Add(createdDate.Substring(4, 2));
            savedDatePath.Add(createdDate.Substring(6, 2));

            savedDatePath.Add(createdDate.Substring(9, 2));

            returnPath.Add(Path.Combine(savedDatePath.ToArray()));

            returnPath.Add(createdDate + StringDecoder.ResolveString(-1998127354) + invoiceNumber);

            return returnPath;
        }

        /// <summary>
        /// Builds the PDF-input text from a resolved prefix, the numeric code, a separator and the
        /// message. CHECK_RESPONSE stores it in FilePath.
        /// </summary>
        private string FormatSignError(string message, long responseCode)
        {
            return StringDecoder.ResolveString(-1998129458) + responseCode + StringDecoder.ResolveString(-1998129447) + message;
        }

        /// <summary>
        /// isOnline false writes the full record: response time, QR and sign object are stamped,
        /// then it inserts, or updates when work is pending. isOnline true with an invoiceRecord
        /// does the duplicate update with the current UploadStatus. isOnline true without one
        /// writes nothing and returns true. A failed write returns false and logs RetVal.
        /// </summary>
        public bool SaveInvoiceData(InvoiceSignData signedData, bool isOnline, InvoiceSignData invoiceRecord)
        {
            bool bStatus = false;
            long RetVal = 0;
            if (!isOnline)
            {
                string time = Global.FormatDateTime(DateTime.Now);
                signedData.ResponseTime = time;
                signedData.QRCString = QrCodeString;

                signedData.SignObj = SignObjJson;

                ManageInvoiceDataMaster manageInvoiceDetailsObj = new ManageInvoiceDataMaster();

                // Pending work means the row already exists, so it is updated instead of inserted.
                if (!this.HasPendingWork)
                {
                    if (manageInvoiceDetailsObj.InsertInvoiceDetails(signedData, CurrentDocument.CapturedTags().VendorTINForChecks, out RetVal))
                    {
                        VFDLogger.LogInfoMessage("Database Insert Operation is completed for Invoice No:" + signedData.InvoiceNumber + ".");
                        VFDLogger.LogOperationMessage(signedData.InvoiceNumber, "Saved the details in database for invoice num:" + signedData.InvoiceNumber + ".");
                        bStatus = true;

                    }
                    else
                    {
                        VFDLogger.LogErrorMessage(StringDecoder.ResolveString(-1998139276) + AppConfig.TinIdentifier + ": " + signedData.VendorTin + " and invoice Num: " + signedData.InvoiceNumber + " failed to insert data to DB with error:" + RetVal);
                        VFDLogger.LogOperationMessage(signedData.InvoiceNumber, StringDecoder.ResolveString(-1998139276) + AppConfig.TinIdentifier + ": " + signedData.VendorTin + " and invoice Num: " + signedData.InvoiceNumber + " failed to insert data to DB with error:" + RetVal);
                    }
                }
                else
                {
                    if (manageInvoiceDetailsObj.UpdateInvoiceDetails(signedData, CurrentDocument.CapturedTags().VendorTINForChecks, out RetVal))
                    {
                        VFDLogger.LogInfoMessage("Database is updated for Invoice No:" + signedData.InvoiceNumber + ".");
                        VFDLogger.LogOperationMessage(signedData.InvoiceNumber, "Saved the details in database for invoice num:" + signedData.InvoiceNumber + ".");
                        bStatus = true;
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage(StringDecoder.ResolveString(-1998138923) + AppConfig.TinIdentifier + ": " + signedData.VendorTin + " and invoice Num: " + signedData.InvoiceNumber + " failed to insert data to DB with error:" + RetVal);
                        VFDLogger.LogOperationMessage(signedData.InvoiceNumber, StringDecoder.ResolveString(-1998139276) + AppConfig.TinIdentifier + ": " + signedData.VendorTin + " and invoice Num: " + signedData.InvoiceNumber + " failed to insert data to DB with error:" + RetVal);
                    }
                }

            }
            else if (invoiceRecord != null)
            {
                ManageInvoiceDataMaster manageInvoiceDetailsObj = new ManageInvoiceDataMaster();
                signedData.SignObj = SignObjJson;
                // The duplicate update carries the current upload state along with the sign
                // object.
                signedData.IsUploaded = this.UploadStatus;

                if (manageInvoiceDetailsObj.UpdateInvoiceDetailsForDuplicate(signedData, CurrentDocument.CapturedTags().VendorTINForChecks, out RetVal))
                {
                    VFDLogger.LogInfoMessage("Database is updated for Invoice No:" + signedData.InvoiceNumber + ".");
                    VFDLogger.LogOperationMessage(signedData.InvoiceNumber, "Saved the details in database for invoice num:" + signedData.InvoiceNumber + ".");
                    bStatus = true;
                }
                else
                {
                    VFDLogger.LogErrorMessage(StringDecoder.ResolveString(-1998138923) + AppConfig.TinIdentifier + ": " + signedData.VendorTin + " and invoice Num: " + signedData.InvoiceNumber + " failed to insert data to DB with error:" + RetVal);
                    VFDLogger.LogOperationMessage(signedData.InvoiceNumber, StringDecoder.ResolveString(-1998139276) + AppConfig.TinIdentifier + ": " + signedData.VendorTin + " and invoice Num: " + signedData.InvoiceNumber + " failed to insert data to DB with error:" + RetVal);
                }
            }
            else
            {
                bStatus = true;
            }

            return bStatus;
        }

        /// <summary>
        /// Returns null for a blank invoice number. Otherwise it looks up the stored record with a
        /// probe that holds the invoice number and receipt type.
        /// </summary>
        public InvoiceSignData GetInvoiceSignData(string invoiceNum, string deviceId, int rectType)
        {
            InvoiceSignData invoiceSignData = null;

            if (!String.IsNullOrWhiteSpace(invoiceNum))
            {
                InvoiceSignData tmpInvoiceSignData = new InvoiceSignData();
                tmpInvoiceSignData.InvoiceNumber = invoiceNum;
                tmpInvoiceSignData.RectType = rectType;
                invoiceSignData = DataAccess.InvoiceSignDataDetail(tmpInvoiceSignData);
            }
            return invoiceSignData;
        }

        /// <summary>
        /// Passes no status text, so nothing is shown on the daemon and only the next state is
        /// chosen.
        /// </summary>
        public void ShowDefaultMessage()
        {
            ShowDaemonMessage(null, false);
        }

        /// <summary>
        /// In batch mode a non-blank message is shown through a daemon connection that is opened
        /// and closed around the call. Outside batch mode it is only logged. Afterwards PDF input
        /// moves to PRINT and other input clears the label and moves to CLEANUP.
        /// </summary>
        public void ShowDaemonMessage(string statusMessage, bool logOnly)
        {
            try
            {
                bool printStatus = false;

                VFDLogger.LogInfoMessage(string.Format(StringDecoder.ResolveString(-1998139124), CurrentDocument.DocumentPath()));

                if (IsBatchMode)
                {
                    if (!String.IsNullOrWhiteSpace(statusMessage))
                    {
                        DaemonClient.Connect();
                        string consolePrint = "Going to FileName: " + statusMessage;
                        DaemonClient.ShowMessageWithResponse("Print_Start", consolePrint, out printStatus, logOnly);
                        VFDLogger.LogOperationMessage(CurrentDocument.StatusText, consolePrint);

                        DaemonClient.Disconnect();
                    }
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(statusMessage))
                    {
                        string consolePrint = "Going to Query ID: " + statusMessage;
                        VFDLogger.LogOperationMessage(CurrentDocument.StatusText, consolePrint);
                    }
                }

                if (CurrentDocument.IsPdfInput())
                {
                    // FilePath takes the status text even when it is null, as it is from
                    // ShowDefaultMessage.
                    FilePath = statusMessage;
                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Consolidation PdfPath Name: " + CurrentDocument.InputPath());
                    ProcessState = ProcessState.PRINT;
                }
                else
                {
                    DocumentLabel = string.Empty;
                    ProcessState = ProcessState.CLEANUP;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error when updating label and communication!! Message: ");
                VFDLogger.HandleExceptions(ex);
                DaemonClient.Disconnect();
                // Any failure also drops the daemon connection and forces cleanup, so the state
                // loop can still end.
                ProcessState = ProcessState.CLEANUP;
            }
        }

        /// <summary>
        /// Renders the signed receipt copies and the optional backup. It then moves to
        /// PRINT_COMPLETE, or to SHOW_MESSAGE when there is neither a label nor PDF-input text.
        /// </summary>
        public void PrintInvoice(string backupFolder, string backupFileName)
        {
            // Set first so that the early return below still ends the state loop.
            ProcessState = ProcessState.CLEANUP;

            // Stream input that has not been rendered has nothing to print and goes straight to
            // cleanup.
            if (CurrentDocument.IsStreamInput() && !CurrentDocument.IsRendered())
            {
                return;
            }

            // Classic style unless the template's flag is exactly 0.
            bool IsPrintingStyleClassic = true;
            if (CurrentDocument.SelectedModel().Twc.IsPrintStyleClassic == 0)
            {
                IsPrintingStyleClassic = false;
            }

            if (!(string.IsNullOrEmpty(DocumentLabel)) || (CurrentDocument.IsPdfInput() && !string.IsNullOrEmpty(FilePath)))
            {
                bool bStaticPrint = true;
                bool print0forPOS = false;

                string FileName = Path.GetFileName(CurrentDocument.DocumentPath());

                if (!IsBatchMode)
                {
                    // Outside batch mode the file name is turned into an output path.
                    FileName = BuildOutputPath(
                       FileName);
                }

                if (!CurrentDocument.IsPdfInput())
                {
                    // One target path per configured copy.
                    CopyFileNames = BuildPathArray(FileName, CurrentDocument.SelectedModel().Copies);

                    bool isCashDrawerEnabled = false;

                    // A forced print always enables the cash drawer. Otherwise it follows
                    // IsBatchRun.
                    if (IsForcedPrint)
                        isCashDrawerEnabled = true;
                    else
                        isCashDrawerEnabled = IsBatchRun;

                    if (IsDuplicateSign)
                    {
                        print0forPOS = true;
                    }

                    // Copy numbers are 1-based. Example with three paths: copy 1 uses the
                    // duplicate flag, and copies 2 and 3 always pass true.
                    for (int i = 1; i <= CopyFileNames.Length; i++)
                    {
                        bool plotTlq = print0forPOS;
                        if (i >= 2)
                            plotTlq = true;

                        if (DriverConfiguration.Config.IsTiffPrinting == 1)
                        {
                            CurrentDocument.RenderPdfToTiff(i, DocumentLabel, CopyFileNames[i - 1], plotTlq, isCashDrawerEnabled, LastMessage, bStaticPrint, PrintOffset, IsAlternatePrint, IsPrintingStyleClassic);
                        }
                        else
                        {
                            CurrentDocument.RenderPdfToPdf(i, DocumentLabel, CopyFileNames[i - 1], plotTlq, isCashDrawerEnabled, LastMessage, bStaticPrint, PrintOffset, IsAlternatePrint, IsPrintingStyleClassic);
                        }
                    }

                    // The backup is rendered as copy 1 with plotting on, with the extension
                    // matching the print format. It requires an auto-signed, non-forced print,
                    // backup allowed and enabled, and no existing hash.
                    if (IsAutoSign && !IsForcedPrint)
                    {
                        if (IsBackupAllowed)
                        {
                            if (DriverConfiguration.Config.IsBackupEnable == 1 && !HasExistingHash)
                            {
                                if (DriverConfiguration.Config.IsTiffPrinting == 1)
                                {
                                    CurrentDocument.RenderPdfToTiff(1, DocumentLabel, Global.GetBackupPdfPathAndFileName(backupFolder, backupFileName, ".tif"), true, IsBatchRun, LastMessage, bStaticPrint, PrintOffset, IsAlternatePrint, IsPrintingStyleClassic);
                                }
                                else
                                {
                                    CurrentDocument.RenderPdfToPdf(1, DocumentLabel, Global.GetBackupPdfPathAndFileName(backupFolder, backupFileName, ".pdf"), true, IsBatchRun, LastMessage, bStaticPrint, PrintOffset, IsAlternatePrint, IsPrintingStyleClassic);
                                }
                            }
                        }
                        else
                        {
                            VFDLogger.LogDebugMessage(StringDecoder.ResolveString(-1998137797));
                        }
                    }
                }
                else
                {
                    // For PDF input the QR URL is appended to the text. DeviceName is filtered by
                    // a pattern before the prefixed name is built.
                    FilePath = FilePath + StringDecoder.ResolveString(-1998129447) + LastMessage;
                    Regex deviceNameFilter = new Regex(StringDecoder.ResolveString(-1998137754));
                    DeviceName = deviceNameFilter.Replace(DeviceName, string.Empty);
                    string prefixedFileName = BuildPrefixedFileName(FileName);
                    string signIdentifier = string.Empty;
                    // The sign identifier plus separator is prefixed only when the template
                    // defines one.
                    if (CurrentDocument.SelectedModel() != null && !string.IsNullOrWhiteSpace(CurrentDocument.SelectedModel().SignIdentifier))
                    {
                        signIdentifier = CurrentDocument.SelectedModel().SignIdentifier + StringDecoder.ResolveString(-1998129447);
                    }

                    CurrentDocument.AppendHeaderToFile(FilePath, prefixedFileName, signIdentifier, IsDuplicateSign, PrintOffset);

                    // Same gating as the file backup above, written as a "_B.tif" file with the
                    // duplicate flag on.
                    if (IsAutoSign && !IsForcedPrint && IsBackupAllowed && DriverConfiguration.Config.IsBackupEnable == 1 && !HasExistingHash)
                    {
                        CurrentDocument.AppendHeaderToFile(FilePath, Global.GetBackupPdfPathAndFileName(backupFolder, backupFileName, "_B.tif"), signIdentifier, true, PrintOffset);
                    }
                }

                ProcessState = ProcessState.PRINT_COMPLETE;
                return;
            }
            else
            {
                // Nothing to print: the daemon is informed, and SHOW_MESSAGE then routes to PRINT
                // or CLEANUP.
                NotifyDaemonInfo(StringDecoder.ResolveString(-1998137781));
                ProcessState = ProcessState.SHOW_MESSAGE;
            }
        }

        /// <summary>
        /// Same flow as PrintInvoice, with differences. Output is always PDF with classic style.
        /// The backup name comes from the label instead of a backup folder. The backup depends only
        /// on auto-sign, a non-forced print and the backup setting, not on IsBackupAllowed or
        /// HasExistingHash.
        /// </summary>
        public void PrintInvoiceFile()
        {
            // Set first so an early return still ends the state loop.
            ProcessState = ProcessState.CLEANUP;

            if (CurrentDocument.IsStreamInput() && !CurrentDocument.IsRendered())
            {
                return;
            }

            if (!(string.IsNullOrEmpty(DocumentLabel)) || (CurrentDocument.IsPdfInput() && !string.IsNullOrEmpty(FilePath)))
            {
                bool bStaticPrint = true;
                bool print0forPOS = false;

                string FileName = Path.GetFileName(CurrentDocument.DocumentPath());

                if (!IsBatchMode)
                {
                    FileName = BuildOutputPath(FileName);
                }

                if (!CurrentDocument.IsPdfInput())
                {
                    CopyFileNames = BuildPathArray(FileName, CurrentDocument.SelectedModel().Copies);

                    bool isCashDrawerEnabled = false;

                    if (IsForcedPrint)
                        isCashDrawerEnabled = true;
                    else
                        isCashDrawerEnabled = IsBatchRun;

                    if (IsDuplicateSign)
                    {
                        print0forPOS = true;
                    }

                    // Copy 1 uses the duplicate flag; later copies always plot.
                    for (int copyIndex = 1; copyIndex <= CopyFileNames.Length; copyIndex++)
                    {
                        bool plotTlq = print0forPOS;
                        if (copyIndex >= 2)
                            plotTlq = true;

                        CurrentDocument.RenderPdfToPdf(copyIndex, DocumentLabel, CopyFileNames[copyIndex - 1], plotTlq, isCashDrawerEnabled, LastMessage, bStaticPrint, PrintOffset, IsAlternatePrint, true);
                    }

                    // The backup file name is derived from DocumentLabel with a ".pdf" extension.
                    if (IsAutoSign && !IsForcedPrint && DriverConfiguration.Config.IsBackupEnable == 1)
                    {
                        CurrentDocument.RenderPdfToPdf(1, DocumentLabel, Global.GetBackupPdfFileName(DocumentLabel, true, ".pdf"), true, IsBatchRun, LastMessage, bStaticPrint, PrintOffset, IsAlternatePrint, true);
                    }
                }
                else
                {
                    FilePath = FilePath + StringDecoder.ResolveString(-1998129447) + LastMessage;
                    Regex deviceNameFilter = new Regex(StringDecoder.ResolveString(-1998137754));
                    DeviceName = deviceNameFilter.Replace(DeviceName, string.Empty);
                    string prefixedFileName = BuildPrefixedFileName(FileName);
                    string signIdentifier = string.Empty;
                    if (CurrentDocument.SelectedModel() != null && !string.IsNullOrWhiteSpace(CurrentDocument.SelectedModel().SignIdentifier))
                    {
                        signIdentifier = CurrentDocument.SelectedModel().SignIdentifier + StringDecoder.ResolveString(-1998129447);
                    }

                    CurrentDocument.AppendHeaderToFile(FilePath, prefixedFileName, signIdentifier, IsDuplicateSign, PrintOffset);

                    // The PDF-input backup takes a "_B.tif" name derived from the label.
                    if (IsAutoSign && !IsForcedPrint && DriverConfiguration.Config.IsBackupEnable == 1)
                    {
                        CurrentDocument.AppendHeaderToFile(FilePath, Global.GetBackupPdfFileName(DocumentLabel, true, "_B.tif"), signIdentifier, true, PrintOffset);
                    }
                }

                ProcessState = ProcessState.PRINT_COMPLETE;
                return;
            }
            else
            {
                // Nothing to print, so the flow is routed to SHOW_MESSAGE.
                NotifyDaemonInfo(StringDecoder.ResolveString(-1998137781));
                ProcessState = ProcessState.SHOW_MESSAGE;
            }
        }
    }
}
