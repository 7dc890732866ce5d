/*
 * Moves one document through a loop of ProcessState steps. It loads the driver configuration and
 * the invoice layouts, matches the document to a layout and captures the invoice data. It then
 * checks the seller TIN, the device count, the device master record, block and batch state and the
 * tax mappings, and then either replays an earlier signature or signs the invoice again. Each case
 * of RunStateMachine sets the next ProcessState, and the while loop repeats until Finish sets
 * EOF_Reached. Failures store ErrorCode and ErrorMessage on the instance and move to ErrorForDemo.
 * ApplyMasterFlags turns the text flags of the master record into the boolean flags that those
 * checks read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Common.Daemon;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.SignProcess.Core;
using Newtonsoft.Json;
using VFD.DBManager;
using VFDErrors = Torvemex.VFDBox.Common.VFDErrors;
using CapturedData = Torvemex.SignProcess.Core.CapturedData;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;

namespace Torvemex.VFDBox.VFDService
{
    /// <summary>
    /// Class responsible to manage printing processes in queue
    /// </summary>
    sealed partial class PdfProcessControl
    {
#if DUPLICATE_INTERNETGETCONNECTEDSTATE
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int cnn, int val);
#endif

        /// <summary>
        /// Handles CurrentDocument in one call. Each pass of the while loop dispatches on
        /// ProcessState, and each case sets the state for the next pass. A break inside a nested
        /// block only leaves the current case, so the loop then runs whatever state was set last.
        /// The loop stops only when Finish sets EOF_Reached. An exception that escapes a case is
        /// caught by the outer handlers, which log it and notify the daemon but do not resume the
        /// loop.
        /// </summary>
        public void RunStateMachine()
        {
            try
            {
                // The culture is set first, so that any formatting done while loading follows
                // Culture. The per-document fields are then cleared so that values from the
                // previous document do not carry over into this one.
                Global.SetThreadCulture(Culture);
                DocumentLabel = null;
                DeviceName = string.Empty;
                LastIdentifier1 = string.Empty;
                HashText = string.Empty;
                FilePath = string.Empty;
                IsAutoSign = false;

                DaemonCtrl objdaemonctrl;

                // A failure to open the VFD window is only logged, and the run continues without
                // it.
                try
                {
                    WindowHelper.WindowHelper.OpenProcess(PseudoVFDSvc.AppPath);
                }
                catch (Exception ex)
                {
                    VFDLogger.LogErrorMessage("Could not open VFD window. " + ex.Message);
                }

                VFDLogger.LogDebugMessage("Enter StartInqueuePrinting()");

                // One daemon controller serves the whole run. The on-demand and abort steps
                // connect or disconnect it around each use rather than holding the connection
                // open.
                objdaemonctrl = new DaemonCtrl(Global.GetDaemonIp(), DriverConfiguration.Config.DaemonTcpPort);

                // Every run starts at Setmodel.
                ProcessState = ProcessState.Setmodel;

                // Layouts are reloaded in PRINT mode, or when the previous run went through
                // Setmodel_OnDemand, which sets IsDriverAActive. The flag is cleared here, so such
                // a reload happens once and only after an on-demand run.
                if (DriverConfiguration.Config.OperationMode == DrvAOperationMode.PRINT || IsDriverAActive)
                {
                    LoadXmlModels();
                    IsDriverAActive = false;
                }

                while (ProcessState != ProcessState.EOF_Reached)
                {
                    VFDLogger.LogInfoMessage("current state is set as: " + ProcessState.ToString());
                    switch (ProcessState)
                    {
                        // Loads the driver configuration first, then writes the document's text
                        // layout to XML and syncs the rendered text, so that MatchModel in the
                        // next state works on current content. The stopwatch only times this step
                        // for the log.
                        case ProcessState.Setmodel:
                            VFDLogger.LogDebugMessage("Enter case: QueueState.Setmodel");
                            System.Diagnostics.Stopwatch _QueueState_Setmodel = new Stopwatch();
                            StartTimer(_QueueState_Setmodel);
                            LoadDriverConfig();
                            VFDLogger.LogOperationMessage(CurrentDocument.StatusText, CurrentDocument.DocumentPath() + "File loaded in PDFProcessControl for reception end");
                            CurrentDocument.SaveTwcToXml(StringResolver.ResolveString(-1998134450));
                            CurrentDocument.SyncRenderedText();
                            ProcessState = ProcessState.Setmodel_Done;
                            StopTimerAndLog(_QueueState_Setmodel, "Printing.Load and Set Watch_ms: ");
                            break;
                        case ProcessState.Setmodel_Done:
                            VFDLogger.LogDebugMessage("Enter case: QueueState.Setmodel_Done");

                            System.Diagnostics.Stopwatch _QueueState_Setmodel_Done = new Stopwatch();
                            StartTimer(_QueueState_Setmodel_Done);
                            // MatchModel compares the document with the layouts loaded by
                            // LoadXmlModels. Later states read the result through MatchFound and
                            // SelectedModel.
                            CurrentDocument.MatchModel(XmlModels);
                            StopTimerAndLog(_QueueState_Setmodel_Done, StringResolver.ResolveString(-1998135138));

                            // Routes by operation mode. PRINT goes to the on-demand GUI. BATCH and
                            // every other mode go to ValidateModel, and IsBatchRun records which
                            // one it was; for example, BATCH sets it to true, so Tin_Print later
                            // appends "_v2" to the invoice numbers.
                            if (DriverConfiguration.Config.OperationMode == DrvAOperationMode.PRINT)
                            {
                                ProcessState = ProcessState.Setmodel_OnDemand;
                            }
                            else if (DriverConfiguration.Config.OperationMode == DrvAOperationMode.BATCH)
                            {
                                ProcessState = ProcessState.ValidateModel;
                                IsBatchRun = true;
                            }
                            else
                            {
                                ProcessState = ProcessState.ValidateModel;
                                IsBatchRun = false;
                            }
                            break;
                        case ProcessState.Setmodel_OnDemand:
                            VFDLogger.LogDebugMessage("Enter case: QueueState.Setmodel_OnDemand");
                            // Setting IsDriverAActive here makes the next call of RunStateMachine
                            // reload the layouts even when the mode is not PRINT.
                            IsDriverAActive = true;

                            string driverAFile;
                            // The incoming type stays None when the document is neither PDF nor
                            // stream input, and None is still passed to the GUI call.
                            SignRequestIncomingType incomingType = SignRequestIncomingType.None;

                            if (CurrentDocument.IsPdfInput())
                            {
                                incomingType = SignRequestIncomingType.Pdf;
                            }
                            else if (CurrentDocument.IsStreamInput())
                            {
                                incomingType = SignRequestIncomingType.Stream;
                            }

                            // Without a matching layout, only the document's text layout is
                            // written to a file and handed to the GUI, with the flag set to false.
                            // With a match, three paths are sent with the flag set to true: the
                            // matched model, a freshly written additional file, and the document's
                            // file name inside the temporary invoices folder.
                            if (!CurrentDocument.MatchFound())
                            {
                                XmlTwcParser parser = new XmlTwcParser();
                                driverAFile = DriverConfiguration.DirPathDbModels + StringResolver.ResolveString(-1998135052);
                                parser.WriteToXml(driverAFile, CurrentDocument.TwcDocument());
                                // Each GUI call is bracketed by Connect and Disconnect, so no
                                // daemon connection stays open after this state.
                                objdaemonctrl.Connect();
                                try
                                {
                                    objdaemonctrl.InvokeDriverAGui(driverAFile, false, incomingType);
                                }
                                finally
                                {
                                    objdaemonctrl.Disconnect();
                                }
                            }
                            else
                            {
                                driverAFile = CurrentDocument.MatchedModelPath();
                                XmlTwcParser additionalParser = new XmlTwcParser();
                                // The additional file is rewritten from the current document on
                                // every on-demand run. Its name is built from a resolved string
                                // followed by Global.AdditionalFile.
                                string additionalFile = DriverConfiguration.DirPathDbModels + StringResolver.ResolveString(-1998127999) + Global.AdditionalFile;
                                additionalParser.WriteToXml(additionalFile, CurrentDocument.TwcDocument());

                                List<string> guiFiles = new List<string>();
                                guiFiles.Add(driverAFile);
                                guiFiles.Add(additionalFile);
                                // Only the file name of the document is kept and joined to
                                // DirPathDbInvoicesInTemp, so the GUI receives the copy held in
                                // that folder rather than the input path.
                                guiFiles.Add(Path.Combine(DriverConfiguration.DirPathDbInvoicesInTemp, Path.GetFileName(CurrentDocument.DocumentPath())));

                                objdaemonctrl.Connect();
                                try
                                {
                                    objdaemonctrl.InvokeDriverAGui(guiFiles, true, incomingType);
                                }
                                finally
                                {
                                    objdaemonctrl.Disconnect();
                                }
                            }
                            // This path never reaches validation or signing: the run ends once the
                            // GUI has been invoked.
                            ProcessState = ProcessState.Finish;
                            break;
                        case ProcessState.ValidateModel:
                            // A matched layout must also pass IsInvoiceValid. A failure gives -447
                            // and the error state. A document with no matching layout goes to
                            // PrintPending instead of the error state.
                            if (CurrentDocument.MatchFound())
                            {
                                if (!IsInvoiceValid())
                                {
                                    VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998135080));
                                    ErrorCode = -447L;
                                    ErrorMessage = Global.GetValueofError(-447L);
                                    NotifyDaemonInfo(ErrorMessage);
                                    VFDLogger.LogErrorMessage(ErrorMessage);
                                    ProcessState = ProcessState.ErrorForDemo;
                                }
                                else
                                {
                                    // One slot per copy of the selected model; for example, Copies
                                    // = 2 gives an array of two null names to be filled later.
                                    CopyFileNames = new string[CurrentDocument.SelectedModel().Copies];
                                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, CurrentDocument.DocumentPath() + StringResolver.ResolveString(-1998135234));
                                    ProcessState = ProcessState.PDFGeneration;
                                }
                            }
                            else
                            {
                                VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998135296));
                                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, StringResolver.ResolveString(-1998135175) + CurrentDocument.DocumentPath());
                                ProcessState = ProcessState.PrintPending;
                            }
                            break;
                        case ProcessState.PDFGeneration:
                            try
                            {
                                VFDLogger.LogDebugMessage(StringResolver.ResolveString(-1998135228));

                                DisplayConfig displayConfig;
                                AddressInfo addressInfo;
                                CapturedData capturedData;

                                System.Diagnostics.Stopwatch _QueueState_PDFGeneration = new Stopwatch();
                                StartTimer(_QueueState_PDFGeneration);

                                // The capture must run before RemoveNegativeItems and
                                // NormalizeReceiptAmounts, which work on the captured data. Any
                                // exception in these three steps sends the run to Abort rather
                                // than to ErrorForDemo.
                                CurrentDocument.CaptureData2(out displayConfig, out addressInfo, IsBatchRun, out capturedData);
                                RemoveNegativeItems();
                                NormalizeReceiptAmounts();

                                StopTimerAndLog(_QueueState_PDFGeneration, StringResolver.ResolveString(-1998134859));
                                ProcessState = ProcessState.Tin_Print;
                            }
                            catch (Exception ex)
                            {
                                ProcessState = ProcessState.Abort;
                                VFDLogger.LogErrorMessage(StringResolver.ResolveString(-1998134907));
                                VFDLogger.HandleExceptions(ex);
                            }
                            break;
                        // Validation and signing. In order, this case checks the TIN format, the
                        // device count, the driver file for the TIN, the master record flags, the
                        // block state, any earlier sign record, batch participation and the tax
                        // mappings. It then either replays an earlier signature or signs the
                        // invoice. Each failed check sets ErrorCode and ErrorMessage and breaks
                        // out, leaving the preset ErrorForDemo as the next state.
                        case ProcessState.Tin_Print:

                            // The counters and device id from the previous document are cleared.
                            // In this case CumulativeNo is set again only when a duplicate is
                            // replayed.
                            CumulativeNo = 0;
                            DeviceId = string.Empty;

                            // From here on the thread uses the driver B culture, so later
                            // formatting and parsing on this thread follow it and not Culture.
                            Global.SetThreadCulture(Global.GetDriverBCulture());

                            VFDLogger.LogDebugMessage("Enter case: QueueState.Tin_Print");

                            // DefaultPrefix is a JSON snapshot of the captured tags. It is taken
                            // before the TIN substitution and the "_v2" suffix below, so the error
                            // logs that print it show the tags as they were captured.
                            DefaultPrefix = JsonConvert.SerializeObject(CurrentDocument.CapturedTags());
                            PreviousSignData = new InvoiceSignData();
                            HasPendingWork = false;
                            HasExistingHash = false;
                            IsDuplicateSign = false;
                            IsFinished = false;
                            UploadStatus = 0;
                            QrCodeString = string.Empty;
                            IsAlternatePrint = false;
                            // The state is preset to ErrorForDemo, so every early break below
                            // lands in the error state without setting it again. Only paths that
                            // set another state, such as Finish after a replayed duplicate, leave
                            // it.
                            ProcessState = ProcessState.ErrorForDemo;
                            // IsConnected and isBatchMember both follow IsBatchMode. In batch mode
                            // IsConnected is false and isBatchMember is 0; otherwise they are true
                            // and 1.
                            IsConnected = !IsBatchMode;
                            PreviousSignData.isBatchMember = IsBatchMode ? 0 : 1;

                            // On a device, the TIN used for the checks is DefaultPattern instead
                            // of the TIN read from the invoice. VendorTIN itself is kept as
                            // captured.
                            if (AppConfig.IsDevice)
                                CurrentDocument.CapturedTags().VendorTINForChecks = DefaultPattern;
                            else
                                CurrentDocument.CapturedTags().VendorTINForChecks = CurrentDocument.CapturedTags().VendorTIN;

                            string[] fmTins;

                            // Fallback for when validation is off and there is no TIN to check.
                            // With exactly one VFD in the list, its BusinessTIN becomes both
                            // VendorTIN and the check TIN. With two or more, the run fails with
                            // -455. With none, the TIN stays empty and the format check below
                            // rejects it with -419.
                            if (!AppConfig.AreValidationRequired && string.IsNullOrEmpty(CurrentDocument.CapturedTags().VendorTINForChecks))
                            {
                                ManageVFDMaster objManageVFD = new ManageVFDMaster();
                                int count;

                                List<VFDMaster> VFDs = objManageVFD.VFDList(0, 0, out count, string.Empty, StringResolver.ResolveString(-1998135006), StringResolver.ResolveString(-1998134983));

                                if(VFDs.Count>0)
                                {
                                    if (VFDs.Count == 1)
                                    {
                                        CurrentDocument.CapturedTags().VendorTIN = VFDs[0].BusinessTIN;
                                        CurrentDocument.CapturedTags().VendorTINForChecks = VFDs[0].BusinessTIN;
                                    }
                                    else
                                    {
                                        ErrorCode = -455L;

                                        ErrorMessage = "More than 1 VFD is not allowed when PreferredTIN is kept blank in MTCR";

                                        ProcessState = ProcessState.ErrorForDemo;
                                        break;
                                    }
                                  
                                }
                            }

                            // The configured TIN formats gate this check. No formats at all gives
                            // -418. An empty check TIN gives -419. A TIN that matches none of the
                            // formats gives -420.
                            fmTins = Global.GetTINFormats();

                            VFDLogger.LogDebugMessage("Validate the tin format");

                            if (fmTins != null && fmTins.Length > 0)
                            {

                                if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().VendorTINForChecks))
                                {
                                    if (!Kernel.Common.ValidateTIN(fmTins, CurrentDocument.CapturedTags().VendorTINForChecks))
                                    {
                                        ErrorMessage = Global.GetValueofError(-420L);
                                        ErrorCode = -420L;

                                        // For PDF input, the message is passed through
                                        // FormatSignError together with the code. Other inputs
                                        // keep the plain message. The same pattern recurs after
                                        // each check below.
                                        if (CurrentDocument.IsPdfInput())
                                            ErrorMessage = FormatSignError(ErrorMessage, -420L);

                                        ProcessState = ProcessState.ErrorForDemo;
                                        break;
                                    }
                                }
                                else
                                {
                                    // The tag snapshot is logged so the invoice that lacked a TIN
                                    // can be identified.
                                    VFDLogger.LogErrorMessage(DefaultPrefix);
                                    ErrorCode = -419L;
                                    ErrorMessage = Global.GetValueofError(-419L);

                                    if (CurrentDocument.IsPdfInput())
                                        ErrorMessage = FormatSignError(ErrorMessage, -419L);

                                    ProcessState = ProcessState.ErrorForDemo;
                                    break;
                                }

                            }
                            else
                            {
                                ErrorCode = -418L;
                                ErrorMessage = Global.GetValueofError(-418L);

                                if (CurrentDocument.IsPdfInput())
                                    ErrorMessage = FormatSignError(ErrorMessage, -418L);

                                ProcessState = ProcessState.ErrorForDemo;
                                break;
                            }

                            // In batch runs the invoice number gets "_v2" appended; for example,
                            // "INV100" becomes "INV100_v2". For receipt types 3 and 4, a non-empty
                            // reference invoice number gets the same suffix so that it still
                            // points to the renamed invoice.
                            if (IsBatchRun)
                            {
                                CurrentDocument.CapturedTags().InvoiceNumber = CurrentDocument.CapturedTags().InvoiceNumber + "_v2";
                                if (CurrentDocument.CapturedTags().ReceiptType == 3 || CurrentDocument.CapturedTags().ReceiptType == 4)
                                {
                                    if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().ReferenceInvoiceNumber))
                                        CurrentDocument.CapturedTags().ReferenceInvoiceNumber = CurrentDocument.CapturedTags().ReferenceInvoiceNumber + "_v2";
                                }
                            }

                            VFDLogger.LogDebugMessage("Count the number of http requests available for preffered vendor tin");

                            var getcounteractivevfd = new ManageVFDMaster();
                            int _getcntvfd;

                            // CountActivedVFD returns one count and writes another into
                            // _getcntvfd. The run goes on only when _getcntvfd is 0: a return
                            // value of 0 then makes this a forced print, and any other return
                            // value a normal one. A non-zero _getcntvfd fails with -464.
                            int _current_api_call_no = getcounteractivevfd.CountActivedVFD(out _getcntvfd);

                            if (_getcntvfd == 0)
                            {
                                if (_current_api_call_no == 0)
                                    IsForcedPrint = true;
                                else
                                    IsForcedPrint = false;
                            }
                            else
                            {
                                ErrorCode = -464L;
                                ErrorMessage = Global.GetValueofError(-464L);

                                if (CurrentDocument.IsPdfInput())
                                    ErrorMessage = FormatSignError(ErrorMessage, ErrorCode);

                                ProcessState = ProcessState.ErrorForDemo;
                                break;
                            }

                            NotifyDaemonInfo("Validating the Invoice:" + CurrentDocument.CapturedTags().InvoiceNumber);

                            // A forced print skips the TIN path lookup, the master record, the
                            // block check, the sign record lookup and the batch participation
                            // check.
                            if (!IsForcedPrint)
                            {
                                VFDLogger.LogDebugMessage("Compare driver a file with preffered vfd tin and check if driver a file is available");

                                long tinErrorCode;
                                // GetBusinessTINForPath maps the check TIN to the stored business
                                // TIN. On success, that TIN replaces the check TIN, and also
                                // VendorTIN when not running on a device. A driver file named from
                                // the TIN plus a resolved suffix must then exist in DirPathDrvA,
                                // otherwise the run fails with -448.
                                string _dbvendortin =
                                    getcounteractivevfd.GetBusinessTINForPath(CurrentDocument.CapturedTags().VendorTINForChecks, out tinErrorCode);

                                if (tinErrorCode == 0 && !String.IsNullOrEmpty(_dbvendortin))
                                {
                                    if (!AppConfig.IsDevice)
                                        CurrentDocument.CapturedTags().VendorTIN = _dbvendortin;

                                    CurrentDocument.CapturedTags().VendorTINForChecks = _dbvendortin;

                                    if (!File.Exists(Path.Combine(DriverConfiguration.DirPathDrvA, CurrentDocument.CapturedTags().VendorTINForChecks + StringResolver.ResolveString(-1998133741))))
                                    {
                                        VFDLogger.LogErrorMessage("Error On Reading JSON Data:" + DefaultPrefix);
                                        ErrorCode = -448L;
                                        ErrorMessage = "Driver File not available for preferred tin:" + AppConfig.TinIdentifier + " for the printing data! Please Download and try again.";

                                        if (CurrentDocument.IsPdfInput())
                                            ErrorMessage = FormatSignError(ErrorMessage, -1000L);

                                        ProcessState = ProcessState.ErrorForDemo;
                                        break;
                                    }

                                }
                                else
                                {
                                    // A failed or empty lookup gives -449. For PDF input, a lookup
                                    // that reported its own code passes that code to
                                    // FormatSignError and also replaces ErrorCode. An empty result
                                    // with code 0 passes -1000 to the formatter instead.
                                    VFDLogger.LogErrorMessage("Error On Reading JSON Data:" + DefaultPrefix);
                                    ErrorCode = -449L;
                                    ErrorMessage = "Driver File not available for preferred tin:" + AppConfig.TinIdentifier + " for the printing data! Please Download and try again.";

                                    if (CurrentDocument.IsPdfInput())
                                    {
                                        if (tinErrorCode == 0)
                                        {
                                            ErrorMessage = FormatSignError(ErrorMessage, -1000L);
                                        }
                                        else
                                        {
                                            ErrorMessage = FormatSignError(ErrorMessage, tinErrorCode);
                                            ErrorCode = tinErrorCode;
                                        }
                                    }
                                    ProcessState = ProcessState.ErrorForDemo;
                                    break;
                                }
                            }

                            // Stays null for a forced print. The later reads of it are placed
                            // behind a !IsForcedPrint test, which short-circuits on that path.
                            VFDMaster objManageVFDMaster = null;

                            if(!IsForcedPrint)
                            {

                                VFDLogger.LogDebugMessage("Collect vfd master TIN deatils from DB");

                                long l_IsUnblockErrorCode = 0;

                                objManageVFDMaster = getcounteractivevfd.GetVFDDetails(CurrentDocument.CapturedTags().VendorTINForChecks, out l_IsUnblockErrorCode);

                                // When the master record is found, ApplyMasterFlags converts its
                                // text flags to booleans. A non-zero code from it, such as -406
                                // for a blank flag, is logged, sent to the daemon and recorded
                                // against the invoice number before the case fails.
                                if (l_IsUnblockErrorCode == 0 && objManageVFDMaster != null)
                                {
                                    ApplyMasterFlags(ref objManageVFDMaster, out l_IsUnblockErrorCode);

                                    if (l_IsUnblockErrorCode != 0)
                                    {
                                        VFDLogger.LogErrorMessage(DefaultPrefix);

                                        ErrorCode = l_IsUnblockErrorCode;

                                        ErrorMessage = Global.GetValueofError(l_IsUnblockErrorCode);

                                        if (CurrentDocument.IsPdfInput())
                                            ErrorMessage = FormatSignError(ErrorMessage, l_IsUnblockErrorCode);

                                        NotifyDaemonInfo(ErrorMessage);

                                        VFDLogger.LogOperationMessage(CurrentDocument.CapturedTags().InvoiceNumber, ErrorMessage);

                                        ProcessState = ProcessState.ErrorForDemo;

                                        break;
                                    }


                                }
                                else
                                {
                                    VFDLogger.LogErrorMessage(DefaultPrefix);

                                    ErrorCode = l_IsUnblockErrorCode;

                                    ErrorMessage = "VFD master details not available for tin: " + CurrentDocument.CapturedTags().VendorTINForChecks;

                                    if (CurrentDocument.IsPdfInput())
                                        ErrorMessage = FormatSignError(ErrorMessage, l_IsUnblockErrorCode == 0 ? -1000L : l_IsUnblockErrorCode);

                                    ProcessState = ProcessState.ErrorForDemo;

                                    break;
                                }
                            }

                            // A device that is not unblocked fails with -450. The message includes
                            // the block reason read for the check TIN and the support code "1809".
                            if (!IsForcedPrint && !objManageVFDMaster.bIsUnblock)
                            {
                                var reject_reason = VFD.DBManager.ManageServerCommands.GetBlockReason(CurrentDocument.CapturedTags().VendorTINForChecks);

                                ErrorMessage = AppConfig.ProductShortName + " failed to upload the data because the VFD is in block. " +
                                    "Please contact your " + AppConfig.RANameShort + " for further details." + System.Environment.NewLine + reject_reason + System.Environment.NewLine + 
                                    "Please provide " + AppConfig.RANameShort + " with error code \"1809\" for support.";
                                 
                                ErrorCode = -450L;

                                if (CurrentDocument.IsPdfInput())
                                    ErrorMessage = FormatSignError(ErrorMessage, ErrorCode);

                                NotifyDaemonInfo(ErrorMessage);

                                VFDLogger.LogOperationMessage(CurrentDocument.CapturedTags().InvoiceNumber, ErrorMessage);

                                ProcessState = ProcessState.ErrorForDemo;

                                break;
                            }

                            InvoiceSignData _SignatureObj = null;

                            // dataidx is the alternate path for PDF input and the document path
                            // otherwise. It feeds FillSignData on a forced print and
                            // ProcessSignResponse when a duplicate is replayed.
                            string dataidx = CurrentDocument.IsPdfInput() ? CurrentDocument.AlternatePath() : CurrentDocument.DocumentPath();

                            if (!IsForcedPrint)
                            {
                                // LoadSignData fills _SignatureObj with any earlier record for
                                // this invoice. A false return is only logged, and processing
                                // continues. A _SignatureObj that is still null is treated below
                                // as having no earlier record.
                                if(!LoadSignData(CurrentDocument, ref _SignatureObj))
                                {
                                    NotifyDaemonInfo("failed to get he invoice deatial from the invdb");
                                    VFDLogger.LogErrorMessage(CurrentDocument.DocumentPath() + "failed to get he invoice deatial from the invdb");
                                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, CurrentDocument.DocumentPath() + StringResolver.ResolveString(-1998134230));

                                }
                            }
                            else
                            {
                                // A forced print fills the sign data from the captured tags and
                                // never loads a stored record, so the replay branches below do not
                                // run for it.
                                FillSignData(CurrentDocument.CapturedTags(), dataidx);
                            }


                            // A stored record whose ResponseCode is not 0 marks pending work and
                            // keeps its Id. Because ResponseCode is nullable, a null value also
                            // counts as not 0 here.
                            if (_SignatureObj != null)
                            {
                                if (_SignatureObj.ResponseCode != 0)
                                {
                                    HasPendingWork = true;
                                    PreviousSignData.Id = _SignatureObj.Id;
                                }
                            }

                            bool bIsDuplicate = false;
                            // For a normal print outside batch mode (IsConnected true), the master
                            // record's batch flag must be set. Otherwise response -463 is stored
                            // for the invoice number and the case fails.
                            if (!IsForcedPrint && IsConnected && !objManageVFDMaster.bIsBatch)
                            {
                                ErrorMessage = "preferred trader pin: " + AppConfig.TinIdentifier + StringResolver.ResolveString(-1998129447) + CurrentDocument.CapturedTags().VendorTINForChecks + " is not a partcipant in extended batch";
                                VFDLogger.LogOperationMessage(CurrentDocument.CapturedTags().InvoiceNumber, ErrorMessage);
                                DataAccess.SetResponse(-463, CurrentDocument.CapturedTags().InvoiceNumber);
                                ErrorCode = -463L;
                                
                                if (CurrentDocument.IsPdfInput())
                                    ErrorMessage = FormatSignError(ErrorMessage, -463L);

                                ProcessState = ProcessState.ErrorForDemo;
                                break;
                            }

                            // The tax mappings for the check TIN are read with the lookup code
                            // written straight into ErrorCode. A lookup error fails with a POS
                            // configuration message. A successful result that HasTaxTokenMappings
                            // rejects fails with -615.
                            TaxTokenMappings = DatabaseOperations.GetTokenTaxMapping(CurrentDocument.CapturedTags().VendorTINForChecks, out ErrorCode);

                            if (ErrorCode == 0)
                            {
                                if (!HasTaxTokenMappings(TaxTokenMappings))
                                {
                                    ErrorCode = -615L;
                                    ErrorMessage = Global.GetValueofError(ErrorCode);

                                    if (CurrentDocument.IsPdfInput())
                                        ErrorMessage = FormatSignError(ErrorMessage, ErrorCode);

                                    ProcessState = ProcessState.ErrorForDemo;
                                    break;
                                }
                            }
                            else
                            {
                                ErrorMessage = "Error in configuring the POS Machine " + Global.GetValueofError(ErrorCode);

                                if (CurrentDocument.IsPdfInput())
                                    ErrorMessage = FormatSignError(ErrorMessage, ErrorCode);

                                ProcessState = ProcessState.ErrorForDemo;
                                break;
                            }

                            // A fresh object replaces any captured data left from an earlier
                            // document. The replay path or SignInvoice then overwrites it.
                            CapturedInvoiceData = new CapturedData();

                            // Replays an earlier successful signature: a stored hash with
                            // ResponseCode 0 means this invoice was already signed. The stored
                            // sign object JSON is rebuilt into a receipt by BuildReceipt and
                            // compared with ValidateDuplicateInvoice. Only a match with code 0
                            // replays the stored data and finishes; every other outcome fails.
                            if (_SignatureObj != null && !String.IsNullOrEmpty(_SignatureObj.Hash))
                            {
                                if (_SignatureObj.ResponseCode == 0)
                                {
                                    VFDLogger.LogDebugMessage("First time entry: invoice sign already available: " + CurrentDocument.CapturedTags().InvoiceNumber);

                                    string invoiceFilePath = CurrentDocument.IsPdfInput() ? CurrentDocument.AlternatePath() : CurrentDocument.DocumentPath();

                                    // These fields describe the current document and are set
                                    // before validation, but they are superseded if the replay
                                    // below succeeds.
                                    PreviousSignData.FilePath = invoiceFilePath;
                                    PreviousSignData.VendorTin = CurrentDocument.CapturedTags().VendorTIN;
                                    PreviousSignData.IsPortPrinting = CurrentDocument.IsStreamInput() ? 1 : 0;
                                    PreviousSignData.InvoiceStream = _SignatureObj.InvoiceStream;
                                    PreviousSignData.isBatchMember = _SignatureObj.isBatchMember;

                                    // PrintOffset takes the stored RectType. A value of 3 makes
                                    // the rejection log below call the invoice a refund receipt.
                                    PrintOffset = _SignatureObj.RectType;
                                    IsDuplicateSign = true;

                                    Validation _objValidation = new Validation(AppConfig.AreValidationRequired, DriverConfiguration.Config.AllowedCustomerTIN);

                                    long l_IsDuplicateErrorCode = 0;

                                    HasExistingHash = true;

                                    ElapsedTicks = 0;
                                    DailyCount = 0;

                                    bool saleType;

                                    CapturedData _SignObjFrmJson = new CapturedData();

                                    // A null result from deserializing the stored JSON ends the
                                    // run at Finish without setting an error code.
                                    _SignObjFrmJson = (CapturedData)JsonConvert.DeserializeObject(_SignatureObj.SignObj, typeof(CapturedData));

                                    if (_SignObjFrmJson == null)
                                    {
                                        NotifyDaemonInfo("Error in deserializing sign object");
                                        VFDLogger.LogErrorMessage("Error in deserializing sign object");
                                        ProcessState = ProcessState.Finish;
                                        break;
                                    }

                                    // BuildReceipt merges the stored sign object with the current
                                    // tags. Its out code is reused below both for the null case
                                    // and as the duplicate check result.
                                    CapturedData _tempCapturedData = BuildReceipt(_SignObjFrmJson, CurrentDocument.CapturedTags(), IsForcedPrint, true, objManageVFDMaster, out l_IsDuplicateErrorCode, out saleType);

                                    if (_tempCapturedData != null)
                                    {
                                        CapturedInvoiceData = _tempCapturedData;

                                        // On a match, the stored counters are reused: ElapsedTicks
                                        // and CumulativeNo take GC, and DailyCount takes DC.
                                        // IsAlternatePrint is true only when the record's
                                        // IsUploaded equals 0.
                                        bIsDuplicate = _objValidation.ValidateDuplicateInvoice(_SignObjFrmJson, _tempCapturedData, out l_IsDuplicateErrorCode);

                                        if (bIsDuplicate && l_IsDuplicateErrorCode == 0)
                                        {
                                            ElapsedTicks = _SignObjFrmJson.GC;
                                            CumulativeNo = ElapsedTicks;
                                            DailyCount = _SignObjFrmJson.DC;

                                            SignObjJson = _SignatureObj.SignObj;

                                            IsAlternatePrint = _SignatureObj.IsUploaded == 0 ? true : false;
                                        }
                                    }
                                    else
                                    {
                                        VFDLogger.LogErrorMessage("Error On Reading JSON Data:" + DefaultPrefix);
                                        var invoice_type = "FISCAL INVOICE";

                                        if (PrintOffset == 3)
                                            invoice_type = "FISCAL REFUND RECEIPT";

                                        var _file_name = CurrentDocument.CapturedTags().InvoiceNumber;

                                        // BuildReceipt returned null, so the code it left in
                                        // l_IsDuplicateErrorCode becomes the error through
                                        // SetErrorFromCode, and the rejection is logged with the
                                        // invoice number.
                                        SetErrorFromCode(l_IsDuplicateErrorCode, string.Empty);

                                        ErrorCode = l_IsDuplicateErrorCode;
                                        ProcessState = ProcessState.ErrorForDemo;

                                        VFDLogger.LogOperationMessage(CurrentDocument.StatusText, invoice_type + " has been downloaded but rejected due to " + ErrorMessage);
                                        VFDLogger.LogErrorMessage(string.Format("Invoice (\" {0} \") is Rejected because of {1}", _file_name, ErrorMessage));
                                        break;
                                    }

                                    if (bIsDuplicate && l_IsDuplicateErrorCode == 0)
                                    {
                                        // DeviceId is filled only when the VFD config lookup
                                        // succeeds and returns a record. Otherwise it keeps the
                                        // empty value set at the start of this case.
                                        VFDConfig fetchvfdconfig = DatabaseOperations.GetVFDConfig(objManageVFDMaster.VFDSerial, out l_IsDuplicateErrorCode);

                                        if (l_IsDuplicateErrorCode == 0 && fetchvfdconfig != null)
                                            this.DeviceId = fetchvfdconfig.DeviceId.ToString();

                                        VFDLogger.LogDebugMessage("First time entry: duplicate invoice, forming sign object: " + CurrentDocument.CapturedTags().InvoiceNumber);

                                        // The replayed response is built from the stored record,
                                        // not from a new signing. The signature, QR string, hash,
                                        // invoice number and response code come from
                                        // _SignatureObj, and the counters come from the stored
                                        // JSON.
                                        SignInvoiceMessageResponse _signData = new SignInvoiceMessageResponse();
                                        _signData.bIsDuplicateSign = true;
                                        IsDuplicateSign = _signData.bIsDuplicateSign;

                                        // The test flag is true only when IsTest equals 1.
                                        _signData.bIsTestMode = _SignatureObj.IsTest == 1 ? true : false;
                                        _signData.bSendEj = false;
                                        _signData.CumulativeInvoiceNo = ElapsedTicks;
                                        _signData.DailyInvoiceNo = DailyCount;
                                        // isPartOfBatch is true when IsBatchMode is false, the
                                        // same way IsConnected is set above.
                                        _signData.isPartOfBatch = !IsBatchMode;
                                        _signData.ResponseCode = _SignatureObj.ResponseCode.Value;
                                        _signData.RxDigest = "for duplicate not be generated";
                                        _signData.SigNatureString = _SignatureObj.Signature;
                                        _signData.QrURL = _SignatureObj.QRCString;
                                        _signData.InvoiceNum = _SignatureObj.InvoiceNumber;
                                        _signData.Hash = _SignatureObj.Hash;
                                        QrCodeString = _SignatureObj.QRCString;
                                        UploadStatus = _SignatureObj.IsUploaded.Value;


                                        // From here on, PreviousSignData refers to the stored
                                        // record itself, not to the object filled from the current
                                        // document above.
                                        PreviousSignData = _SignatureObj;


                                        // The duplicate path passes IsAlternatePrint and dataidx.
                                        // The new-signing path further down passes
                                        // isUnsupportedVersion, an empty path and the stored
                                        // record in those positions.
                                        ProcessSignResponse
                                            (_signData,
                                            IsAlternatePrint,
                                            IsForcedPrint,
                                            dataidx,
                                            null);

                                        ProcessState = ProcessState.Finish;
                                        break;
                                    }
                                    else
                                    {
                                        // The invoice is not a duplicate, or validation reported a
                                        // code. The validation code becomes ErrorCode and sets the
                                        // message.
                                        VFDLogger.LogErrorMessage("Error On Reading JSON Data:" + DefaultPrefix);
                                        ErrorMessage = Global.GetValueofError(l_IsDuplicateErrorCode);

                                        if (CurrentDocument.IsPdfInput())
                                            ErrorMessage = FormatSignError(ErrorMessage, l_IsDuplicateErrorCode);

                                        ErrorCode = l_IsDuplicateErrorCode;
                                        ProcessState = ProcessState.ErrorForDemo;

                                        break;
                                    }
                                }
                            }

                            // A stored hash with a non-zero response code means an earlier attempt
                            // failed. If that record is already uploaded (IsUploaded 1), the case
                            // fails with -9982. Otherwise HasExistingHash tells SignInvoice to
                            // sign against the existing hash.
                            if (_SignatureObj != null && !String.IsNullOrEmpty(_SignatureObj.Hash) &&
                                _SignatureObj.ResponseCode != 0)
                            {
                                if (_SignatureObj.IsUploaded == 1)
                                {
                                    ErrorMessage = Global.GetValueofError(-9982L);

                                    if (CurrentDocument.IsPdfInput())
                                        ErrorMessage = FormatSignError(ErrorMessage, -9982L);

                                    ErrorCode = -9982L;

                                    ProcessState = ProcessState.ErrorForDemo;

                                    break;
                                }

                                HasExistingHash = true;
                            }

                            // The grand-total discount is on only when the config value is exactly
                            // 1; any other value, including 0, turns it off.
                            if (DriverConfiguration.Config.IsGrandTotalDiscount == 1)
                                CurrentDocument.CapturedTags().IsDiscountOnGrandtotal = true;
                            else
                                CurrentDocument.CapturedTags().IsDiscountOnGrandtotal = false;

                            long l_SignErrorCode = 0;
                            bool isUnsupportedVersion = false;
                            // PrintOffset now takes the receipt type of the current invoice rather
                            // than a stored RectType.
                            PrintOffset = CurrentDocument.CapturedTags().ReceiptType;

                            // SignInvoice returns the signature response and reports failures
                            // through l_SignErrorCode. It also flags an unsupported version, and
                            // it replaces CapturedInvoiceData through its out parameter.
                            SignInvoiceMessageResponse _SignObj = SignInvoice(
                                CurrentDocument.CapturedTags(),
                                IsForcedPrint,
                                HasExistingHash,
                                objManageVFDMaster,
                                _SignatureObj,
                                out isUnsupportedVersion,
                                out l_SignErrorCode,
                                out CapturedInvoiceData);

                            if (l_SignErrorCode == 0)
                            {
                                if (_SignObj != null)
                                {
                                    if (_SignObj.ResponseCode == 0)
                                    {
                                        bool bIsMismatchHash = false;

                                        // When an earlier hash exists, the new hash must equal it.
                                        // A difference is reported as HASH_MISMATCH with the
                                        // response code, and the response is not processed.
                                        if (HasExistingHash && _SignatureObj.Hash != _SignObj.Hash)
                                        {
                                            bIsMismatchHash = true;
                                            ErrorMessage = HandleErrorCode(VFDErrors.HASH_MISMATCH, CurrentDocument.CapturedTags().VendorTINForChecks);
                                            ErrorCode = _SignObj.ResponseCode;
                                            ProcessState = ProcessState.ErrorForDemo;
                                        }


                                        if (!bIsMismatchHash)
                                        {
                                            _SignObj.CumulativeInvoiceNo = CumulativeNo;
                                            QrCodeString = _SignObj.QrURL;
                                            IsDuplicateSign = _SignObj.bIsDuplicateSign;

                                            // An unsupported version is recorded as UploadStatus
                                            // 0; any other successful signing is recorded as 1.
                                            if (isUnsupportedVersion == true)
                                                UploadStatus = 0;
                                            else
                                                UploadStatus = 1;

                                            ProcessSignResponse(
                                                _SignObj, 
                                                isUnsupportedVersion, 
                                                IsForcedPrint, 
                                                string.Empty,
                                                _SignatureObj);
                                        }
                                    }
                                    else
                                    {
                                        VFDLogger.LogErrorMessage("Error On Reading JSON Data:" + DefaultPrefix);

                                        // A non-zero response code is first mapped to text by
                                        // HandleErrorCode. That text is then replaced by the
                                        // response's ErrMessage or, failing that, by its
                                        // ResponseCodeText, followed by ":" and the code; for
                                        // example, ResponseCodeText "Rejected" with code 12 gives
                                        // "Rejected:12".
                                        ErrorMessage = HandleErrorCode((VFDErrors)_SignObj.ResponseCode, CurrentDocument.CapturedTags().VendorTINForChecks);
                                        ErrorCode = _SignObj.ResponseCode;

                                        if (!String.IsNullOrEmpty(_SignObj.ErrMessage))
                                            ErrorMessage = _SignObj.ErrMessage + ":" + ErrorCode;
                                        else if (!String.IsNullOrEmpty(_SignObj.ResponseCodeText))
                                            ErrorMessage = _SignObj.ResponseCodeText + ":" + ErrorCode;

                                        var _file_name = CurrentDocument.CapturedTags().InvoiceNumber;

                                        ProcessState = ProcessState.ErrorForDemo;
                                        VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Invoice Rejected: " + ErrorMessage);
                                        VFDLogger.LogErrorMessage(string.Format("Invoice ( {0} ) is Rejected because of {1}", _file_name, ErrorMessage));
                                        ProcessState = ProcessState.ErrorForDemo;
                                    }

                                }
                                else
                                {
                                    // A null response with no sign error is only logged. The state
                                    // stays at the preset ErrorForDemo, and ErrorCode keeps the 0
                                    // left by the tax mapping lookup.
                                    VFDLogger.LogErrorMessage(DefaultPrefix);
                                }

                            }
                            else
                            {
                                // A sign error code is cast to VFDErrors and mapped to a message
                                // by HandleErrorCode.
                                VFDLogger.LogErrorMessage(DefaultPrefix);
                                ErrorCode = l_SignErrorCode;
                                ErrorMessage = HandleErrorCode((VFDErrors)l_SignErrorCode, CurrentDocument.CapturedTags().VendorTINForChecks);

                                ProcessState = ProcessState.ErrorForDemo;
                                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Invoice Rejected: " + ErrorMessage);
                                VFDLogger.LogErrorMessage(string.Format("Invoice ( {0} ) is Rejected because of {1}", CurrentDocument.CapturedTags().InvoiceNumber, ErrorMessage));
                            }

                            break;

                        case ProcessState.ErrorForDemo:

                            // IsFinished is set in every branch. Batch mode and PDF input show
                            // ErrorMessage through the daemon. Batch mode and non-PDF input then
                            // clear the message and go to Finish; non-PDF input outside batch mode
                            // is not shown.
                            LastMessage = string.Empty;
                            IsFinished = true;
                            if (IsBatchMode)
                            {
                                ShowDaemonMessage(ErrorMessage, false);

                                ErrorMessage = string.Empty;
                                ProcessState = ProcessState.Finish;
                            }
                            else if (CurrentDocument.IsPdfInput())
                            {
                                ShowDaemonMessage(ErrorMessage, false);
                            }
                            else
                            {
                                ErrorMessage = string.Empty;
                                ProcessState = ProcessState.Finish;
                            }
                            break;
                        case ProcessState.DaemonPrint:
                            // No next state is set in this case.
                            PrintWithDaemonInfo(null);
                            break;

                        case ProcessState.Abort:
                            try
                            {
                                // The abort log uses the status text when it has content and the
                                // document path when it is blank. The daemon is then told the
                                // input path.
                                if (CurrentDocument.StatusText.Trim() == string.Empty)
                                {
                                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, StringResolver.ResolveString(-1998132283) + CurrentDocument.DocumentPath() + StringResolver.ResolveString(-1998132444));
                                }
                                else
                                {
                                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, StringResolver.ResolveString(-1998132283) + CurrentDocument.StatusText + StringResolver.ResolveString(-1998132467));
                                }
                                DocumentLabel = string.Empty;
                                NotifyDaemonInfo(string.Format(StringResolver.ResolveString(-1998132370), CurrentDocument.InputPath()));
                                ProcessState = ProcessState.Finish;
                            }
                            catch
                            {
                                // If logging or notifying throws, the daemon connection is closed
                                // and the run still reaches Finish.
                                objdaemonctrl.Disconnect();
                                ProcessState = ProcessState.Finish;
                            }
                            break;

                        case ProcessState.PrintInvoice:
                            PrintInvoiceFile();
                            break;
                        case ProcessState.Finish:
                            // Finish is the only state that sets EOF_Reached. Temporary files are
                            // cleaned up first, and IsFinished is reset for the next run.
                            CleanupTempFiles();
                            ProcessState = ProcessState.EOF_Reached;
                            IsFinished = false;
                            break;
                        case ProcessState.Done:
                            // Done routes through Finish, so cleanup still runs.
                            ProcessState = ProcessState.Finish;
                            break;
                        case ProcessState.PrintPending:
                            try
                            {
                                // An exception from PrintPendingFiles ends the run at Finish.
                                PrintPendingFiles();
                            }
                            catch (Exception)
                            {
                                ProcessState = ProcessState.Finish;
                            }
                            break;

                    }

                }
            }
            catch(CustomException ex)
            {
                // Handlers for exceptions from any state. They log and notify the daemon, but the
                // loop is not re-entered, so Finish and CleanupTempFiles are not reached on this
                // path.
                VFDLogger.LogErrorMessage("Exception catched in StartInqueuePrinting" + ex.Message);
                VFDLogger.LogErrorMessage("Inner Exception catched in custom exception StartInqueuePrinting" + (ex.InnerException != null ? ex.InnerException.StackTrace : string.Empty));
                NotifyDaemonInfo("Exception catched in StartInqueuePrinting");
            }
            catch(Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception catched in StartInqueuePrinting" + ex.Message);
                VFDLogger.LogErrorMessage("Exception catched in StartInqueuePrinting" + ex.StackTrace);
                NotifyDaemonInfo("Exception catched in StartInqueuePrinting");
            }
        }


        /// <summary>
        /// Converts the master record's text flags into booleans in place. IsUnblock, IsVatEnable,
        /// IMC and CMP are each compared with the same resolved string: equal gives true, any other
        /// non-blank value gives false, and a blank value leaves the boolean untouched, logs and
        /// sets errorCode to -406. The checks do not stop at the first blank, so several blanks
        /// still give a single -406. RunStateMachine acts on errorCode, not on the returned value.
        /// </summary>
        public bool ApplyMasterFlags(ref VFDMaster vfdMaster, out long errorCode)
        {
            bool state = false;
            // errorCode starts at 0, so a record with every text flag filled reports success.
            errorCode = 0;

            if (string.IsNullOrWhiteSpace(vfdMaster.IsUnblock))
            {
                errorCode = -406L;
                VFDLogger.LogErrorMessage(StringResolver.ResolveString(-1998133007));
            }
            else if (vfdMaster.IsUnblock == StringResolver.ResolveString(-1998133214))
            {
                vfdMaster.bIsUnblock = true;
            }
            else
            {
                vfdMaster.bIsUnblock = false;
            }

            // Only an IsBatch value of exactly 1 sets the batch flag that the batch participation
            // check reads.
            if (vfdMaster.IsBatch == 1)
                vfdMaster.bIsBatch = true;
            else
                vfdMaster.bIsBatch = false;

            // Offline use is allowed only for a positive QRCount; for example, 0 or a negative
            // count gives false.
            if (vfdMaster.QRCount > 0)
                vfdMaster.bOfflineAllowed = true;
            else
                vfdMaster.bOfflineAllowed = false;

            if (string.IsNullOrWhiteSpace(vfdMaster.IsVatEnable))
            {
                errorCode = -406L;
                VFDLogger.LogErrorMessage(StringResolver.ResolveString(-1998133190));
            }
            else if (vfdMaster.IsVatEnable == StringResolver.ResolveString(-1998133214))
            {
                vfdMaster.bVatEnable = true;
            }
            else
            {
                vfdMaster.bVatEnable = false;
            }

            if (string.IsNullOrWhiteSpace(vfdMaster.IMC))
            {
                errorCode = -406L;
                VFDLogger.LogErrorMessage(StringResolver.ResolveString(-1998133138));
            }
            else if (vfdMaster.IMC == StringResolver.ResolveString(-1998133214))
            {
                vfdMaster.bIMC = true;
            }
            else
            {
                vfdMaster.bIMC = false;
            }

            if (string.IsNullOrWhiteSpace(vfdMaster.CMP))
            {
                errorCode = -406L;
                VFDLogger.LogErrorMessage(StringResolver.ResolveString(-1998133183));
            }
            else if (vfdMaster.CMP == StringResolver.ResolveString(-1998133214))
            {
                vfdMaster.bCMP = true;
            }
            else
            {
                vfdMaster.bCMP = false;
            }

            return state;
        }
        
    }
}
