/*
 * Drives the print stage of a signed receipt and prepares the data around it. Each print method
 * first sets three flags from batch mode and the configured store option, and removes the signed
 * files for PDF input. It then sends the document bytes to the print daemon through DaemonClient,
 * deletes leftover temporary files, and finally sets ProcessState to PrintSuccess. The methods
 * share CurrentDocument, CopyFileNames, DocumentLabel and the batch and auto-sign flags with the
 * rest of the partial class. Separate helpers read invoice fields from captured printer output,
 * load tax rates from the tax master and currencies from configuration, and turn captured receipt
 * tags into typed CapturedData for signing.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;


using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core;
using Torvemex.SignProcess;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common.Daemon;

using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.Core.Logging;
using Newtonsoft.Json;

using VFD.DBManager;

using Torvemex.VFDBox.EscPOS;
using Torvemex.VFDBox.Core.Configuration;
using CapturedData = Torvemex.SignProcess.Core.CapturedData;


#endregion

namespace Torvemex.VFDBox.VFDService
{
    /// <summary>
    /// Class having functionality for Printing Actions
    /// </summary>
    sealed partial class PdfProcessControl
    {
 
        #region Imports
        /// <summary>
        /// Windows API that reports whether the machine has an internet connection; it returns true
        /// when connected, puts connection flags in Description, and expects ReservedValue to be 0.
        /// </summary>
#if DUPLICATE_INTERNETGETCONNECTEDSTATE
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);
#endif

        #endregion
 
        #region Public Methods
        /// <summary>
        /// Function to Print the PDF
        /// </summary>
        public void PrintPendingFiles()
        {
            // For stream (raw byte) input the last-signed file is removed and CopyFileNames is
            // reset to a single empty entry. ProcessState is set here early and set again at the
            // end whatever happens.
            if (CurrentDocument.IsStreamInput())
            {
                if (File.Exists(DriverConfiguration.FilePathLastSigned))
                {
                    File.Delete(DriverConfiguration.FilePathLastSigned);
                }
                CopyFileNames = new string[] { string.Empty };
                ProcessState = ProcessState.PrintSuccess;
            }

            bool Print1 = false;
            bool Print2 = false;
            bool Print3 = false;
            // In batch mode all three flags are on. Otherwise the store option decides, and any
            // option other than the two listed leaves all flags false. In this method Print1 is
            // never true outside batch mode, so single jobs send nothing to the printer.
            if (IsBatchMode)
            {
                Print1 = true;
                Print2 = true;
                Print3 = true;
            }
            else
            {
                switch (DriverConfiguration.Config.PdfPrintStoreOption)
                {
                    case PrintFileStoreOption.DoNotRetainPrintFile:
                        Print1 = false;
                        Print2 = false;
                        Print3 = false;
                        break;
                    case PrintFileStoreOption.RetainPrintFile:
                        Print1 = false;
                        Print2 = true;
                        Print3 = false;
                        break;
                }
            }

            // For PDF input both the alternate and the main document files are removed, and a
            // failure is only logged. The Print2 deletion below therefore finds no file for PDF
            // input.
            if (CurrentDocument.IsPdfInput())
            {
                // Delete the signed file and original file if exists.here original is generated from comments template
                try
                {
                    if (CurrentDocument != null)
                    {
                        if (File.Exists(CurrentDocument.AlternatePath()))
                        {
                            File.Delete(CurrentDocument.AlternatePath());
                        }
                        if (File.Exists(CurrentDocument.DocumentPath()))
                        {
                            File.Delete(CurrentDocument.DocumentPath());
                        }
                    }
                }
                catch (Exception ex)
                {
                    VFDLogger.LogErrorMessage("Exception occured while deleting File ");
                    VFDLogger.LogErrorMessage(ex.Message + System.Environment.NewLine + ex.StackTrace);
                }
            
            }

            // The log names the flags offlinePrint, LaserPrint and printMainFile, in the same
            // order as Print1, Print2 and Print3.
            VFDLogger.LogInfoMessage(string.Format("PrintingProcess.offlinePrint {0}, PrintingProcess.LaserPrint {1}, PrintingProcess.printMainFile {2}", Print1, Print2, Print3));

            #region Offline or Retainfile print
            if (Print1)
            {
                try
                {
                    string tempPrinter;
                    // Printer choice: the selected model's OutputPrinter when a model exists and
                    // the name is non-empty, otherwise DefaultPrinter from configuration. For
                    // example, a model whose OutputPrinter is "" falls back to DefaultPrinter.
                    if (CurrentDocument.SelectedModel() == null)
                    { tempPrinter = DriverConfiguration.Config.DefaultPrinter; }
                    else
                    {
                        if (string.IsNullOrEmpty(CurrentDocument.SelectedModel().OutputPrinter))
                        { tempPrinter = DriverConfiguration.Config.DefaultPrinter; }
                        else
                        { tempPrinter = CurrentDocument.SelectedModel().OutputPrinter; }

                    }
                    // An empty printer name skips printing and only notifies the daemon, yet the
                    // job still ends as PrintSuccess.
                    if (!string.IsNullOrEmpty(tempPrinter))
                    {
                        string temp = CurrentDocument.DocumentPath();
                        // Both branches send one job, with DocumentPath as the path plus the
                        // document's raw bytes, and each branch opens and closes its own daemon
                        // connection.
                        if (CurrentDocument.IsStreamInput())
                        {
                            byte[] bytes = CurrentDocument.RawBytes();
                            EscapeCommandList esclist = new EscapeCommandList();

                            #region Consume Print Jobs one by one
                            DaemonClient.Connect();
                            DaemonClient.PrintDocument(temp, tempPrinter, DocumentLabel, CurrentDocument.IsStreamInput(), bytes);

                            DaemonClient.Disconnect();
                            #endregion
                        }
                        else
                        {
                            DaemonClient.Connect();
                            DaemonClient.PrintDocument(temp, tempPrinter, DocumentLabel, CurrentDocument.IsStreamInput(), CurrentDocument.RawBytes());
                            DaemonClient.Disconnect();
                           
                        }
                    }
                    else
                    { 
                        NotifyDaemonInfo("No default printers assigned in VFDConfig file case2");
                    }
                    ProcessState = ProcessState.PrintSuccess;
                }
                catch (Exception ex)
                {
                    // Any exception from the printer lookup or the daemon is logged against
                    // StatusText, and the job is still marked PrintSuccess, so callers never see a
                    // failure state from this method.
                    VFDLogger.LogInfoMessage(string.Format("Print Job Marked as No Print for ReceiptNo {0}, Because {1}", CurrentDocument.StatusText, ex.Message));
                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Error in file Printing, case2" + ex.Message);
                    ProcessState = ProcessState.PrintSuccess;
                }
            }

            // Print2 prints nothing; it only removes the document file when the path is non-blank
            // and the file exists.
            if (Print2)
            {
                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Bytes retained on disk due to PdfPrintOption");

                if (!string.IsNullOrWhiteSpace(CurrentDocument.DocumentPath()))
                {
                    if (File.Exists(CurrentDocument.DocumentPath()))
                    {
                        File.Delete(CurrentDocument.DocumentPath());
                    }
                }
            }
            #endregion

            // Every path through the method ends here with PrintSuccess, including skipped and
            // failed prints.
            ProcessState = ProcessState.PrintSuccess;
        }

        /// <summary>
        /// Function to Print the PDF
        /// </summary>
        public void PrintWithDaemonInfo(PrintingData printData)
        {
            // For stream input, resetting CopyFileNames to one empty entry makes the per-file
            // print loop below run exactly once, and makes the Print3 deletion skip that entry.
            if (CurrentDocument.IsStreamInput())
            {
                if (File.Exists(DriverConfiguration.FilePathLastSigned))
                {
                    File.Delete(DriverConfiguration.FilePathLastSigned);
                }
                CopyFileNames = new string[] { string.Empty };
                ProcessState = ProcessState.PrintSuccess;
            }

            bool Print1 = false;
            bool Print2 = false;
            bool Print3 = false;
            // Batch mode turns on all three flags, and the log marks it as the last job.
            if (IsBatchMode)
            {
                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "This is the last Job");
                Print1 = true;
                Print2 = true;
                Print3 = true;
            }
            else
            {
                switch (DriverConfiguration.Config.PdfPrintStoreOption)
                {
                    case PrintFileStoreOption.DoNotRetainPrintFile:
                        Print1 = false;
                        Print2 = false;
                        Print3 = false;
                        break;
                    case PrintFileStoreOption.RetainPrintFile:
                        Print1 = false;
                        Print2 = true;
                        Print3 = false;
                        break;
                }
                // PrintBatch equal to 1 turns Print1 on for single jobs whatever the store option
                // is. For example, DoNotRetainPrintFile with PrintBatch 1 prints but deletes
                // nothing.
                if (DriverConfiguration.Config.PrintBatch == 1)
                { Print1 = true; }
            }

            // PDF input is never printed here, because Print1 is cleared before the signed and
            // original files are deleted.
            if (CurrentDocument.IsPdfInput())
            {
                // Delete the signed file and original file if exists.here original is generated from comments template
                Print1 = false;
                try
                {
                    if (CurrentDocument != null)
                    {
                        if (File.Exists(CurrentDocument.AlternatePath()))
                        {
                            File.Delete(CurrentDocument.AlternatePath());
                        }
                        if (File.Exists(CurrentDocument.DocumentPath()))
                        {
                            File.Delete(CurrentDocument.DocumentPath());
                        }
                    }
                }
                catch (Exception exc)
                {
                    VFDLogger.LogErrorMessage("Exception occured while deleting File ");
                    VFDLogger.LogErrorMessage(exc.Message + System.Environment.NewLine + exc.StackTrace);
                }
            }

            VFDLogger.LogInfoMessage(string.Format("PrintingProcess.offlinePrint {0}, PrintingProcess.LaserPrint {1}, PrintingProcess.printMainFile {2}", Print1, Print2, Print3));

            #region Offline or Retainfile print
            if (Print1)
            {
                try
                {
                    string tempPrinter;
                    // Same printer choice as in PrintPendingFiles: the model's OutputPrinter when
                    // set, otherwise DefaultPrinter.
                    if (CurrentDocument.SelectedModel() == null)
                    { tempPrinter = DriverConfiguration.Config.DefaultPrinter; }
                    else
                    {
                        if (string.IsNullOrEmpty(CurrentDocument.SelectedModel().OutputPrinter))
                        { tempPrinter = DriverConfiguration.Config.DefaultPrinter; }
                        else
                        { tempPrinter = CurrentDocument.SelectedModel().OutputPrinter; }
                    }
                    // Routing details for the daemon come from the model's Twc settings. Without a
                    // model, default routing is used with the printer chosen above.
                    PrintingInfo basepinfo = new PrintingInfo();
                    basepinfo.SerialPortPrinter = new _SerialPort();
                    if (CurrentDocument.SelectedModel() == null)
                    { basepinfo.IsDefaultPrinting = 1; }
                    else
                    {
                    basepinfo.IsDefaultPrinting = CurrentDocument.SelectedModel().Twc.IsDefaultPrinting;
                    basepinfo.IsLPTPrinting = CurrentDocument.SelectedModel().Twc.IsLPTPortPrinting;
                    basepinfo.IsSerialPortPrinting = CurrentDocument.SelectedModel().Twc.IsSerialPortPrinting;
                    basepinfo.IsStandardPrinting = CurrentDocument.SelectedModel().Twc.IsStandardPrinting;
                    basepinfo.StandardPrinterName = CurrentDocument.SelectedModel().Twc.StandardPrinterName;
                    basepinfo.LPTPortName = CurrentDocument.SelectedModel().Twc.LPTPrinter;
                    basepinfo.SerialPortPrinter = CurrentDocument.SelectedModel().Twc.SerialPortPrinter;
                    }
                    
                    // One pass runs per entry of CopyFileNames. A failed availability check breaks
                    // out of the whole loop, which skips the Disconnect and the log at the end of
                    // the pass.
                    foreach (string temp in CopyFileNames)
                    {
                        if (CurrentDocument.IsStreamInput())
                        {
                            // Stream input passes the configured IsPortPrinting value and true, so
                            // under default routing port printing alone counts as available even
                            // without a printer name.
                            if (IsPrinterAvailable(basepinfo, tempPrinter, DriverConfiguration.Config.IsPortPrinting, CurrentDocument.IsStreamInput()))
                            {
                                byte[] bytes = CurrentDocument.RawBytes();
                                EscapeCommandList esclist = new EscapeCommandList();

                                // On pass 0 the original bytes are sent. Pass 1 replaces them with
                                // the raw bytes plus the buyer's copy text, and later passes reuse
                                // that buyer's copy. Without auto-sign the loop stops after the
                                // first pass. For example, Copies 3 with auto-sign gives one
                                // original and two buyer's copies, and Copies 0 prints nothing.
                                for (int loop = 0; loop < (CurrentDocument.SelectedModel() == null ? 1 : CurrentDocument.SelectedModel().Copies); loop++)
                                {
                                    if (loop == 1)
                                    { bytes = esclist.PrependOrAppendText(CurrentDocument.RawBytes(), "\t\tBUYER'S COPY"); }
                                    DaemonClient.Connect();
                                    DaemonClient.PrintDocument(temp, tempPrinter, DocumentLabel, CurrentDocument.IsStreamInput(), bytes, basepinfo);
                                    DaemonClient.Disconnect();
                                    if (!IsAutoSign)
                                    {break;}
                                }
                                
                            }
                            else
                            {
                                NotifyDaemonInfo("No default printers assigned in VFDConfig file case4");
                                break;
                            }
                        }
                        else
                        {
                            // Non-stream input is checked with port printing forced to 0 and
                            // false, so default routing needs a named printer.
                            if (IsPrinterAvailable(basepinfo, tempPrinter, 0, false))
                            {
                                // Direct printing sends printData serialized as JSON in the label
                                // argument with an empty path, and logs the full JSON first.
                                if (DriverConfiguration.Config.IsDirectPrinting == 1)
                                {
                                    string SerializedObj = JsonConvert.SerializeObject(printData);
                                    VFDLogger.LogInfoMessage("Serialized object -> " + SerializedObj);
                                    DaemonClient.Connect();
                                    DaemonClient.PrintDocument(string.Empty, tempPrinter, SerializedObj, CurrentDocument.IsStreamInput(), CurrentDocument.RawBytes());
                                    DaemonClient.Disconnect();
                                }
                                else
                                {
                                    // This branch leaves the connection open; the Disconnect after
                                    // the if closes it.
                                    DaemonClient.Connect();
                                    DaemonClient.PrintDocument(temp, tempPrinter, DocumentLabel, CurrentDocument.IsStreamInput(), CurrentDocument.RawBytes(), basepinfo);
                                }
                            }
                            else
                            {
                                NotifyDaemonInfo("No default printers assigned in VFDConfig file case4");
                                break;
                            }
                        }
                        // Runs after every branch that did not break, then logs that the jobs for
                        // this entry are done.
                        DaemonClient.Disconnect();
                        VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "All the jobs are consumed for a Job");
                    }

                    ProcessState = ProcessState.PrintSuccess;

                }
                catch (Exception ex)
                {
                    // As in PrintPendingFiles, an exception is only logged, and the job still ends
                    // as PrintSuccess.
                    VFDLogger.LogInfoMessage(string.Format("Print Job Marked as No Print for ReceiptNo {0}, Because {1}", CurrentDocument.StatusText, ex.Message));
                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Error in file Printing, case4" + ex.Message);
                    ProcessState = ProcessState.PrintSuccess;
                }
            }

            // Print2 deletes the document and then its text sidecar. The sidecar deletion sits
            // inside the document's existence check, so when the document is already gone (as for
            // PDF input) the sidecars stay.
            if (Print2)
            {
                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Bytes retained on disk due to PdfPrintOption");
                if (!string.IsNullOrWhiteSpace(CurrentDocument.DocumentPath()) && File.Exists(CurrentDocument.DocumentPath()))
                {
                    File.Delete(CurrentDocument.DocumentPath());
                    if (CurrentDocument.IsStreamInput())
                    {
                        if (!string.IsNullOrWhiteSpace(CurrentDocument.SanitizedText()))
                        {
                            if (File.Exists(CurrentDocument.SanitizedText()))
                            {
                                File.Delete(CurrentDocument.SanitizedText());
                            }

                            // The sidecar name is the file name of SanitizedText without its
                            // extension, placed in DirPathTemp with TxtExtension. For example,
                            // "C:\out\r123.dat" gives DirPathTemp\r123 followed by TxtExtension.
                            string nameToDelete = Path.GetFileNameWithoutExtension(CurrentDocument.SanitizedText());
                            string filetoDel = Path.Combine(DriverConfiguration.DirPathTemp, nameToDelete + FileExtensions.TxtExtension);
                            if (File.Exists(filetoDel))
                            {
                                File.Delete(filetoDel);
                            }
                        }
                    }
                    else
                    {
                        // Non-stream input builds the sidecar name the same way, from
                        // DocumentPath.
                        string nameToDelete = Path.GetFileNameWithoutExtension(CurrentDocument.DocumentPath());
                        string filetoDel = Path.Combine(DriverConfiguration.DirPathTemp, nameToDelete + FileExtensions.TxtExtension);
                        if (File.Exists(filetoDel))
                        {
                            File.Delete(filetoDel);
                        }
                    }
                }
            }
            #endregion

            // Print3 removes every non-blank existing path in CopyFileNames; the single empty
            // entry set for stream input is skipped.
            if (Print3)
            {
                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "offline file deleted");
                foreach (string tempStar in CopyFileNames)
                {
                    if (!string.IsNullOrWhiteSpace(tempStar) && File.Exists(tempStar))
                    {
                        File.Delete(tempStar);
                    }
                }
            }
            ProcessState = ProcessState.PrintSuccess;
        }


        /// <summary>
        /// Checks only the first routing mode whose flag equals 1, in the order default, LPT,
        /// standard, serial, and requires a non-blank name for that mode. Default routing accepts a
        /// blank printer name only when internetOriginalEmpty is true and portprinting is 1. For
        /// example, IsDefaultPrinting 0 with IsLPTPrinting 1 and LPTPortName "LPT1" gives true
        /// whatever the later modes hold.
        /// </summary>
        private bool IsPrinterAvailable(PrintingInfo baseInfoPrinter, string defaultPrinter, int portprinting, bool internetOriginalEmpty)
        {
            bool ret = false;

            if (baseInfoPrinter.IsDefaultPrinting == 1)
            {
                if (internetOriginalEmpty)
                {
                    if (!string.IsNullOrWhiteSpace(defaultPrinter) || portprinting == 1)
                    {
                        return true;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(defaultPrinter))
                    {
                        return true;
                    }
                }
            }
            else if (baseInfoPrinter.IsLPTPrinting == 1)
            {
                if (!string.IsNullOrWhiteSpace(baseInfoPrinter.LPTPortName))
                {
                    return true;
                }
            }
            else if (baseInfoPrinter.IsStandardPrinting == 1)
            {
                if (!string.IsNullOrWhiteSpace(baseInfoPrinter.StandardPrinterName))
                {
                    return true;
                }
            }
            else if (baseInfoPrinter.IsSerialPortPrinting == 1)
            {
                // Serial routing reads SerialPortPrinter.Name, so SerialPortPrinter must be set
                // whenever this flag is 1.
                if (!string.IsNullOrWhiteSpace(baseInfoPrinter.SerialPortPrinter.Name))
                {
                    return true;
                }
            }

            // Reached only when the chosen mode has no usable name or no mode flag is 1; the
            // result is then false.
            return ret;

        }

        /// <summary>
        /// Function for PdfProcess
        /// </summary>
        public void PrintLegacy()
        {
            // Same stream-input preparation as the other print methods, so the per-file loop below
            // runs once with an empty path.
            if (CurrentDocument.IsStreamInput())
            {
                if (File.Exists(DriverConfiguration.FilePathLastSigned))
                {
                    File.Delete(DriverConfiguration.FilePathLastSigned);
                }
                CopyFileNames = new string[] { string.Empty };
                ProcessState = ProcessState.PrintSuccess;
            }

            bool Print1 = false;
            bool Print2 = false;
            bool Print3 = false;
            // This method has no PrintBatch override, so outside batch mode Print1 stays false and
            // only batch runs reach the printer.
            if (IsBatchMode)
            {
                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "This is the last Job");
                Print1 = true;
                Print2 = true;
                Print3 = true;
            }
            else
            {
                switch (DriverConfiguration.Config.PdfPrintStoreOption)
                {
                    case PrintFileStoreOption.DoNotRetainPrintFile:
                        Print1 = false;
                        Print2 = false;
                        Print3 = false;
                        break;
                    case PrintFileStoreOption.RetainPrintFile:
                        Print1 = false;
                        Print2 = true;
                        Print3 = false;
                        break;
                }
            }

            // As in the other print methods, PDF input loses its alternate and main files here,
            // and errors are only logged.
            if (CurrentDocument.IsPdfInput())
            {
                // Delete the signed file and original file if exists.here original is generated from comments template
                try
                {
                    if (CurrentDocument != null)
                    {
                        if (File.Exists(CurrentDocument.AlternatePath()))
                        {
                            File.Delete(CurrentDocument.AlternatePath());
                        }
                        if (File.Exists(CurrentDocument.DocumentPath()))
                        {
                            File.Delete(CurrentDocument.DocumentPath());
                        }
                    }
                }
                catch (Exception exc)
                {
                    VFDLogger.LogErrorMessage("Exception occured while deleting File ");
                    VFDLogger.LogErrorMessage(exc.Message + System.Environment.NewLine + exc.StackTrace);
                }
            }

            VFDLogger.LogInfoMessage(string.Format("PrintingProcess.offlinePrint {0}, PrintingProcess.LaserPrint {1}, PrintingProcess.printMainFile {2}", Print1, Print2, Print3));

            #region Offline or Retainfile print
            if (Print1)
            {
                try
                {
                    string tempPrinter;
                    if (CurrentDocument.SelectedModel() == null)
                    { tempPrinter = DriverConfiguration.Config.DefaultPrinter; }
                    else
                    {
                        if (string.IsNullOrEmpty(CurrentDocument.SelectedModel().OutputPrinter))
                        { tempPrinter = DriverConfiguration.Config.DefaultPrinter; }
                        else
                        { tempPrinter = CurrentDocument.SelectedModel().OutputPrinter; }

                    }

                    foreach (string temp in CopyFileNames)
                    {
                        if (CurrentDocument.IsStreamInput())
                        {
                            // Stream input counts as printable when a printer name exists or when
                            // IsPortPrinting is 1 in configuration. No per-model routing details
                            // are passed to the daemon on this path.
                            if ((!string.IsNullOrEmpty(tempPrinter)) || (DriverConfiguration.Config.IsPortPrinting == 1))
                            {
                                #region Consume Print Jobs one by one
                                byte[] bytes = CurrentDocument.RawBytes();
                                EscapeCommandList esclist = new EscapeCommandList();

                                // Same copy rule as PrintWithDaemonInfo: the original on pass 0,
                                // buyer's copies from pass 1, and only one pass without auto-sign.
                                for (int loop = 0; loop < (CurrentDocument.SelectedModel() == null ? 1 : CurrentDocument.SelectedModel().Copies); loop++)
                                {
                                    if (loop == 1)
                                    { bytes = esclist.PrependOrAppendText(CurrentDocument.RawBytes(), "\t\tBUYER'S COPY"); }
                                    DaemonClient.Connect();
                                    DaemonClient.PrintDocument(temp, tempPrinter, DocumentLabel, CurrentDocument.IsStreamInput(), bytes);

                                    DaemonClient.Disconnect();
                                    if (!IsAutoSign)
                                    { break; }
                                }
                                #endregion
                            }
                            else
                            {
                                NotifyDaemonInfo("No default printers assigned in VFDConfig file case1");
                                break;
                            }
                        }
                        else
                        {
                            // Non-stream input needs a named printer, and the connection opened
                            // here is closed by the Disconnect after the if.
                            if (!string.IsNullOrEmpty(tempPrinter))
                            {
                                DaemonClient.Connect();
                                DaemonClient.PrintDocument(temp, tempPrinter, DocumentLabel, CurrentDocument.IsStreamInput(), CurrentDocument.RawBytes());
                            }
                            else
                            {
                                NotifyDaemonInfo("No default printers assigned in VFDConfig file case1");
                                break;
                            }
                        }
                        DaemonClient.Disconnect();
                        VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "All the jobs are consumed for a Job");
                    }

                    ProcessState = ProcessState.PrintSuccess;

                }
                catch (Exception ex)
                {
                    VFDLogger.LogInfoMessage(string.Format("Print Job Marked as No Print for ReceiptNo {0}, Because {1}", CurrentDocument.StatusText, ex.Message));
                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Error in file Printing" + ex.Message);
                    // Failures are logged, and the job is still marked PrintSuccess.
                    ProcessState = ProcessState.PrintSuccess;
                }
            }

            // Same deletion rules as in PrintWithDaemonInfo: the document first, then its sidecar
            // only if the document existed.
            if (Print2)
            {
                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Bytes retained on disk due to PdfPrintOption");
                if (!string.IsNullOrWhiteSpace(CurrentDocument.DocumentPath()) && File.Exists(CurrentDocument.DocumentPath()))
                {
                    File.Delete(CurrentDocument.DocumentPath());
                    if (CurrentDocument.IsStreamInput())
                    {
                        if (!string.IsNullOrWhiteSpace(CurrentDocument.SanitizedText()))
                        {
                            if (File.Exists(CurrentDocument.SanitizedText()))
                            {
                                File.Delete(CurrentDocument.SanitizedText());
                            }

                            string nameToDelete = Path.GetFileNameWithoutExtension(CurrentDocument.SanitizedText());
                            string filetoDel = Path.Combine(DriverConfiguration.DirPathTemp, nameToDelete + FileExtensions.TxtExtension);
                            if (File.Exists(filetoDel))
                            {
                                File.Delete(filetoDel);
                            }
                        }
                    }
                    else
                    {
                        string nameToDelete = Path.GetFileNameWithoutExtension(CurrentDocument.DocumentPath());
                        string filetoDel = Path.Combine(DriverConfiguration.DirPathTemp, nameToDelete + FileExtensions.TxtExtension);
                        if (File.Exists(filetoDel))
                        {
                            File.Delete(filetoDel);
                        }
                    }
                }
            }
            #endregion

            // Removes the per-copy files named in CopyFileNames, skipping blank entries.
            if (Print3)
            {
                VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "offline file deleted");
                foreach (string tempStar in CopyFileNames)
                {
                    if (!string.IsNullOrWhiteSpace(tempStar) && File.Exists(tempStar))
                    {
                        File.Delete(tempStar);
                    }
                }
            }
            ProcessState = ProcessState.PrintSuccess;
        }

        /// <summary>
        /// Function for transfering data for print
        /// </summary>
        /// <param name="TotalGross"></param>
        /// <returns></returns>
        private SignInvoiceMessage ParseInvoiceMessage(out string TotalGross)
        {
            TotalGross = string.Empty;
            SignInvoiceMessage TempInvMsg = new SignInvoiceMessage(IsBatchRun);

            #region Update Invoice Details
            // Split uses the two-character text backslash-n, not a newline character. Split never
            // returns null or an empty array, so the guard always passes. Output with fewer than
            // 29 parts throws IndexOutOfRangeException.
            string[] fetchString = CurrentDocument.CaptureOutput().Split(new string[] { @"\n"}, StringSplitOptions.None);
            if (fetchString != null && fetchString.Length > 0)
            {
                // Each value is the text from the last space onward, trimmed; for example,
                // "Invoice No 00123" gives "00123". A line without a space makes LastIndexOf
                // return -1, and Substring then throws. The values are also copied to DeviceName,
                // LastIdentifier1 and HashText on the instance.
                TempInvMsg.InvoiceNum = fetchString[27].Substring(fetchString[27].LastIndexOf(' ')).Trim();
                DeviceName = TempInvMsg.InvoiceNum;
                TempInvMsg.TaxpayerTin = fetchString[28].Substring(fetchString[28].LastIndexOf(' ')).Trim();
                TempInvMsg.Identifier1 = fetchString[25].Substring(fetchString[25].LastIndexOf(' ')).Trim();
                LastIdentifier1 = TempInvMsg.Identifier1;
                TempInvMsg.Identifier2 = fetchString[26].Substring(fetchString[26].LastIndexOf(' ')).Trim();
                HashText = TempInvMsg.Identifier2;
                TotalGross = fetchString[1].Substring(fetchString[1].LastIndexOf(' ')).Trim();
                decimal total = 0;
                // Parsed with any number style in the culture from Global.GetDriverBCulture().
                // Unparsable text leaves total at 0, since decimal.TryParse sets its result to
                // zero on failure.
                decimal.TryParse(TotalGross, System.Globalization.NumberStyles.Any, Global.GetDriverBCulture(), out total);
                TempInvMsg.TotalGross = total;
                // taxgross
                decimal.TryParse(fetchString[2].Substring(fetchString[2].LastIndexOf(' ')).Trim(), System.Globalization.NumberStyles.Any, Global.GetDriverBCulture(), out total);
                TempInvMsg.TotalTaxGross = total;
            }
            #endregion

            return TempInvMsg;
        }

        private string ExtractFirstToken(string token)
        {
            // Returns the text before the first space; for example, "A 12" gives "A". A token with
            // no space makes IndexOf return -1 and Substring throw ArgumentOutOfRangeException,
            // and a null token throws NullReferenceException.
            return (token.Substring(0, token.IndexOf(' ')));
        }

        /// <summary>
        /// Function to Get TaxTypes
        /// </summary>
        /// <returns></returns>
        private List<TaxDetails> GetTaxDetails()
        {
            // Returns null, never an empty list, both when the tax master has no rows and when the
            // lookup reports an error, so callers must check for null. Each row maps TaxType,
            // TaxRate, Name and P3 into TaxDetails, in query order.
            List<TaxDetails> NetLst = null;
            long errorCode = 0;
            List<TaxTypeMaster> tempLst = new ManageTaxTypeMaster().GetTaxList(out errorCode);
            // A non-zero error code is logged through Global.GetValueofError, and the returned
            // list is not read.
            if (errorCode == 0)
            {
                if (tempLst.Count > 0)
                {
                    for (int i = 0; i < tempLst.Count; i++)
                    {
                        if (NetLst == null)
                        { NetLst = new List<TaxDetails>(); }
                        TaxDetails temp = new TaxDetails();
                        temp.TaxType = tempLst[i].TaxType;
                        temp.TaxRate = tempLst[i].TaxRate;
                        temp.TaxId = tempLst[i].P3;
                        temp.TaxName = tempLst[i].Name;
                        NetLst.Add(temp);
                    }
                }
                else
                { NetLst = null; }
            }
            else
            { VFDLogger.LogErrorMessage(Global.GetValueofError(errorCode)); NetLst = null; }
            return NetLst;
        }

        List<TaxDetails> GetTaxDetailsByType(string taxtype, string deviceID)
        {
            // Same mapping and null rules as GetTaxDetails, but the rows come from the filtered
            // query with an empty first argument, taxtype and deviceID.
            List<TaxDetails> NetLst = null;
            long errorCode = 0;
            List<TaxTypeMaster> tempLst = new ManageTaxTypeMaster().GetTaxList(string.Empty,taxtype, deviceID, out errorCode);
            if (errorCode == 0)
            {
                if (tempLst.Count > 0)
                {
                    for (int i = 0; i < tempLst.Count; i++)
                    {
                        if (NetLst == null)
                        { NetLst = new List<TaxDetails>(); }
                        TaxDetails temp = new TaxDetails();
                        temp.TaxType = tempLst[i].TaxType;
                        temp.TaxRate = tempLst[i].TaxRate;
                        temp.TaxId = tempLst[i].P3;
                        temp.TaxName = tempLst[i].Name;
                        NetLst.Add(temp);
                    }
                }
                else
                { NetLst = null; }
            }
            else
            { VFDLogger.LogErrorMessage(Global.GetValueofError(errorCode)); NetLst = null; }
            return NetLst;
        }

        /// <summary>
        /// Get list of Currency that are configured for the device
        /// </summary>
        /// <returns></returns>
        private List<CurrencyDetails> GetCurrencyDetails()
        {
            // Always returns at least one entry. It lists the configured currencies in order, or,
            // when none are configured, a single base currency from AppConfig with exchange rate 1
            // and IBC 1.
            List<CurrencyDetails> NetLst = new List<CurrencyDetails>();
            if (DriverConfiguration.Config.CurrencyList != null && DriverConfiguration.Config.CurrencyList.Count > 0)
            {
                for (int i = 0; i < DriverConfiguration.Config.CurrencyList.Count; i++)
                {
                    CurrencyDetails temp = new CurrencyDetails();
                    temp.CurrencyCode = DriverConfiguration.Config.CurrencyList[i].Name;
                    temp.Identifiers = DriverConfiguration.Config.CurrencyList[i].lstIdentifiers;
                    temp.IBC = DriverConfiguration.Config.CurrencyList[i].IBC;
                    temp.ExcRate = DriverConfiguration.Config.CurrencyList[i].ExchangeRate;
                    NetLst.Add(temp);
                }
            }
            else
            {
                CurrencyDetails temp = new CurrencyDetails();
                temp.CurrencyCode = AppConfig.BaseCurrency;
                temp.Identifiers = AppConfig.CurrencyIdentifiers;
                temp.ExcRate = 1;
                temp.IBC = 1;
                NetLst.Add(temp);
            }

            return NetLst;
        }

        /// <summary>
        /// Function to Populate CapturedData from RTFVariables Variables
        /// Type conversions
        /// </summary>
        /// <param name="testInputData"></param>
        /// <param name="baseCurrDecPlaces"></param>
        /// <returns></returns>
        private CapturedData BuildCapturedData(CapturedDataTags testInputData, int baseCurrDecPlaces)
        {
            // Every amount below goes through ParseNullableDecimals with the base currency's
            // decimal places, so all totals share one precision.
            CapturedData cdata = new CapturedData();
            decimal ans;
            this.ParseNullableDecimals(testInputData.Total, baseCurrDecPlaces, out ans);
            cdata.Total = ans;
            decimal ans1;
            this.ParseNullableDecimals(testInputData.SubTotal, baseCurrDecPlaces, out ans1);
            cdata.SubTotal = ans1;
            decimal ans2;
            this.ParseNullableDecimals(testInputData.Discount, baseCurrDecPlaces, out ans2);
            cdata.Discount = ans2;
            // DiscountType and ReceiptType are direct casts of the tag values, with no range
            // check.
            cdata.DiscountType = (short)testInputData.DiscountType;

            cdata.ReceiptType = (SignProcess.Core.ReceiptIdentifier)testInputData.ReceiptType;
            cdata.InvoiceNumber = testInputData.InvoiceNumber;

            DateTime dt;
            // The invoice date is read with the configured DateFormat, and InvoiceDate gets
            // whatever Global.ParseDateAccordingToFormat writes to dt.
            Global.ParseDateAccordingToFormat(testInputData.InvoiceDate, DriverConfiguration.Config.DateFormat, out dt);
            cdata.InvoiceDate = dt; ;

            //Concatenate Other Invoice Items
            if (testInputData.InvoiceItems != null)
            {
                // Items keep their tag order. Each item's DiscountType text goes through
                // short.TryParse, so non-numeric or null text gives 0. The list is attached only
                // when the array has at least one element.
                List<InvoiceItemData> listInvoices = new List<InvoiceItemData>();
                for (int i = 0; i < testInputData.InvoiceItems.Length; i++)
                {
                    InvoiceItemData invo = new InvoiceItemData();
                    decimal ans3, ans4, ans5;
                    ans5 = default(decimal);
                    short outp = 0;
                    ParseNullableDecimals(testInputData.InvoiceItems[i].Amount, baseCurrDecPlaces, out ans4);
                    invo.Amount = ans4;
                    invo.ItemCode = testInputData.InvoiceItems[i].ItemCode;
                    invo.ItemDesc = testInputData.InvoiceItems[i].ItemDesc;
                    ParseNullableDecimals(testInputData.InvoiceItems[i].ItemQuantity, baseCurrDecPlaces, out ans3);
                    invo.ItemQuantity = ans3;
                    invo.ItemUnitOfMeasurement = testInputData.InvoiceItems[i].ItemUnitOfMeasurement; ;
                    ParseNullableDecimals(testInputData.InvoiceItems[i].PerItemDiscount, baseCurrDecPlaces, out ans5);
                    invo.PerItemDiscount = ans5;
                    short.TryParse(testInputData.InvoiceItems[i].DiscountType, out outp);
                    invo.DiscountType = outp;
                    listInvoices.Add(invo);
                }
                if (listInvoices.Count > 0)
                { cdata.AddInvoiceItemData(listInvoices); }
            }

            // There are always eight tax slots, each filled from the tag at the same index.
            // testInputData.Taxes must be non-null with at least eight elements, otherwise this
            // throws.
            cdata.Taxes = new TaxData[8];
            cdata.Taxes[0] = new TaxData();
            cdata.Taxes[1] = new TaxData();
            cdata.Taxes[2] = new TaxData();
            cdata.Taxes[3] = new TaxData();
            cdata.Taxes[4] = new TaxData();
            cdata.Taxes[5] = new TaxData();
            cdata.Taxes[6] = new TaxData();
            cdata.Taxes[7] = new TaxData();

            decimal con9, con10, con11, con12, con13, con14, con15, con16;
            ParseNullableDecimals(testInputData.Taxes[0].TaxVal, baseCurrDecPlaces, out con9);
            cdata.Taxes[0].TaxValue = con9;
            ParseNullableDecimals(testInputData.Taxes[1].TaxVal, baseCurrDecPlaces, out con10);
            cdata.Taxes[1].TaxValue = con10;
            ParseNullableDecimals(testInputData.Taxes[2].TaxVal, baseCurrDecPlaces, out con11);
            cdata.Taxes[2].TaxValue = con11;
            ParseNullableDecimals(testInputData.Taxes[3].TaxVal, baseCurrDecPlaces, out con12);
            cdata.Taxes[3].TaxValue = con12;
            ParseNullableDecimals(testInputData.Taxes[4].TaxVal, baseCurrDecPlaces, out con13);
            cdata.Taxes[4].TaxValue = con13;
            ParseNullableDecimals(testInputData.Taxes[5].TaxVal, baseCurrDecPlaces, out con14);
            cdata.Taxes[5].TaxValue = con14;
            ParseNullableDecimals(testInputData.Taxes[6].TaxVal, baseCurrDecPlaces, out con15);
            cdata.Taxes[6].TaxValue = con15;
            ParseNullableDecimals(testInputData.Taxes[7].TaxVal, baseCurrDecPlaces, out con16);
            cdata.Taxes[7].TaxValue = con16;

            // TaxNet is filled in a second pass with the same index-to-slot mapping as TaxValue.
            decimal con1, con2, con3, con4, con5, con6, con7, con8;
            ParseNullableDecimals(testInputData.Taxes[0].TaxNet, baseCurrDecPlaces, out con1);
            cdata.Taxes[0].TaxNet = con1;
            ParseNullableDecimals(testInputData.Taxes[1].TaxNet, baseCurrDecPlaces, out con2);
            cdata.Taxes[1].TaxNet = con2;
            ParseNullableDecimals(testInputData.Taxes[2].TaxNet, baseCurrDecPlaces, out con3);
            cdata.Taxes[2].TaxNet = con3;
            ParseNullableDecimals(testInputData.Taxes[3].TaxNet, baseCurrDecPlaces, out con4);
            cdata.Taxes[3].TaxNet = con4;
            ParseNullableDecimals(testInputData.Taxes[4].TaxNet, baseCurrDecPlaces, out con5);
            cdata.Taxes[4].TaxNet = con5;
            ParseNullableDecimals(testInputData.Taxes[5].TaxNet, baseCurrDecPlaces, out con6);
            cdata.Taxes[5].TaxNet = con6;
            ParseNullableDecimals(testInputData.Taxes[6].TaxNet, baseCurrDecPlaces, out con7);
            cdata.Taxes[6].TaxNet = con7;
            ParseNullableDecimals(testInputData.Taxes[7].TaxNet, baseCurrDecPlaces, out con8);
            cdata.Taxes[7].TaxNet = con8;


            // Payee is created only when at least one of its three fields is non-empty; otherwise
            // it is not assigned here.
            if (!string.IsNullOrEmpty(testInputData.PayeeName) || !string.IsNullOrEmpty(testInputData.PayeeID) || !string.IsNullOrEmpty(testInputData.PayeeIDNumber))
            {
                cdata.Payee = new UserData();
                cdata.Payee.Name = testInputData.PayeeName;
                cdata.Payee.ID = testInputData.PayeeID;
                cdata.Payee.IDNumber = testInputData.PayeeIDNumber;
            }
            // Customer is created when any of TIN, name, ID number or ID type is non-empty.
            if (!string.IsNullOrEmpty(testInputData.CustTIN) || !string.IsNullOrEmpty(testInputData.CustName) || !string.IsNullOrEmpty(testInputData.CustIDNum) || !string.IsNullOrEmpty(testInputData.CustIDType))
            {
                cdata.Customer = new customer();
                cdata.Customer.ID = testInputData.CustIDType;
                cdata.Customer.IDNumber = testInputData.CustIDNum;
                cdata.Customer.Name = testInputData.CustName;
                cdata.Customer.TIN = testInputData.CustTIN;
            }

            cdata.PaymentField = testInputData.PaymentField;
            long PaymentMode;
            // Non-numeric, empty or null PaymentMode gives 0, since long.TryParse sets its result
            // to zero on failure.
            long.TryParse(testInputData.PaymentMode, out PaymentMode);
            cdata.PaymentMode = PaymentMode;
            cdata.ServiceDetails = testInputData.ServiceDetails;
            // PaymentDetails is assigned only when the tag array has entries. Each amount uses the
            // same decimal places, and Mode is cast to short.
            if (testInputData.PaymentDetails != null && testInputData.PaymentDetails.Length > 0)
            {
                cdata.PaymentDetails = new List<PaymentDetails>();
                for (int i = 0; i < testInputData.PaymentDetails.Length; i++)
                {
                    PaymentDetails py = new PaymentDetails();
                    decimal opAmt;
                    opAmt = default(decimal);
                    ParseNullableDecimals(testInputData.PaymentDetails[i].Amount, baseCurrDecPlaces, out opAmt);
                    py.Amount = opAmt;
                    py.Description = testInputData.PaymentDetails[i].Description;
                    py.Mode = (short)testInputData.PaymentDetails[i].Mode;
                    cdata.PaymentDetails.Add(py);
                }
            }
            // The receipt contents pass through unchanged.
            cdata.ReceiptContents = testInputData.ReceiptContents;
            return cdata;
        }
        #endregion
    }
}
