/*
 * Watches a folder for PDF and TIFF invoices and for text receipt exports, or, in batch mode, a
 * separate port-invoice folder, and queues each new file path once in PendingFiles. A worker
 * thread started by StartWatching polls that queue every half second, and ProcessNextFile handles
 * the file at its head while holding PdfMutex. Exports are split into one temporary file per
 * receipt, port invoices are loaded from bytes, and each result becomes a ReceiptDocument that
 * RunStateMachine processes. LoadSignData and SaveSignData read and write the signing record in
 * the vendor's database, and the NotifyDaemon methods send each message over a fresh daemon
 * connection. BuildOutputFileName and BuildPrefixedFileName derive the names of the signed copies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Daemon;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Kernel;
using VFD.DBManager;

namespace Torvemex.VFDBox.VFDService
{
    internal sealed partial class PdfProcessControl
    {
        /// <summary>
        /// Runs ProcessQueueLoop; StopWatchers joins it, so it must have been started by
        /// StartWatching first.
        /// </summary>
        private System.Threading.Thread WorkerThread;
        /// <summary>
        /// Checked only at the top of each worker loop pass, so a stop takes effect after the
        /// current file finishes.
        /// </summary>
        private bool StopRequested;
        public string WatchDirectory;
        public string OutputDirectory;
        /// <summary>
        /// Queue of full paths in arrival order. QueueFileIfNew adds to it, and ProcessNextFile
        /// removes a path only once that path is fully handled or dropped.
        /// </summary>
        private List<string> PendingFiles;
        private List<string> SkippedFiles;
        private List<string> FailedFiles;
        /// <summary>
        /// Polled by ProcessPortLoop; a non-empty list makes that loop call ProcessNextFile.
        /// </summary>
        private List<byte[]> PendingPdfBytes;
        /// <summary>
        /// Replaced for every document processed. The daemon notifiers read its StatusText, and the
        /// sign-data builders read its raw bytes and stream-input flag.
        /// </summary>
        public ReceiptDocument CurrentDocument;
        private Torvemex.SignProcess.Core.CapturedData CapturedInvoiceData;
        public bool IsBatchMode;
        public ProcessState ProcessState;
        public InvoiceSignData CurrentSignData;
        public InvoiceSignData PreviousSignData;
        public bool HasExistingHash;
        public bool HasPendingWork;
        /// <summary>
        /// Invoice models from ReceiptDocument.ListModels. IsValidInvoice uses them to choose the
        /// model whose receipt-start tag drives the export split.
        /// </summary>
        public static List<Model> XmlModels;
        /// <summary>
        /// Built in LoadConfiguration; the NotifyDaemon methods open their own connections instead
        /// of using it.
        /// </summary>
        public static DaemonCtrl DaemonClient;
        /// <summary>
        /// Copied into IsUploaded by FillSignData and by the forced-print branch of SaveSignData.
        /// </summary>
        public int UploadStatus;
        public int PrintOffset;
        public bool IsAlternatePrint;
        public bool IsConnected;
        public bool IsBatchRun;
        public bool IsSilent;
        public CultureInfo Culture;
        public bool IsDuplicateSign;
        private string ErrorMessage;
        private long ErrorCode;
        private bool IsFinished;
        private IOperations DatabaseOperations;
        private List<TaxTokenMapping> TaxTokenMappings;
        public string DocumentLabel;
        public string LastMessage;
        public string FilePath;
        public string[] CopyFileNames;
        public bool IsAutoSign;
        /// <summary>
        /// BuildOutputPath puts this value, sanitized, at the very front of non-batch output names.
        /// </summary>
        public string LastIdentifier1;
        /// <summary>
        /// BuildOutputPath puts this value, sanitized, just before the input path when non-empty.
        /// </summary>
        public string HashText;
        private long CumulativeNo;
        private long ElapsedTicks;
        private long DailyCount;

        /// <summary>
        /// Windows API that reports whether the machine has an internet connection; the out
        /// parameter receives the connection flags.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// Watches WatchDirectory for *.pdf. Only its Changed events queue files, and StartWatching
        /// sets it to null when the folder is missing.
        /// </summary>
        private FileSystemWatcher DirectoryWatcher = new FileSystemWatcher();
        /// <summary>
        /// In non-batch mode, picks up receipt exports created in WatchDirectory whose names end in
        /// TargetExtension.
        /// </summary>
        private FileSystemWatcher CreatedWatcher = new FileSystemWatcher();
        /// <summary>
        /// In batch mode, picks up port-invoice files in the driver's port-invoice input folder.
        /// </summary>
        private FileSystemWatcher PortInvoiceWatcher = new FileSystemWatcher();
        /// <summary>
        /// A named mutex is system-wide, so ProcessNextFile calls are serialized across every
        /// thread and process that uses this name.
        /// </summary>
        private Mutex PdfMutex = new Mutex(false, StringResolver.ResolveString(-1998128395));
        /// <summary>
        /// Serializes ProcessPortFile calls in the same way, separately from PdfMutex.
        /// </summary>
        private Mutex PortMutex = new Mutex(false, StringResolver.ResolveString(-1998128428));
        private string DefaultPrefix = string.Empty;
        public string QrCodeString = string.Empty;
        public string SignObjJson = string.Empty;
        private Torvemex.VFDBox.Core.Configuration.Config AppConfig = new Torvemex.VFDBox.Core.Configuration.Config();
        public string DefaultPattern = StringResolver.ResolveString(-1998128628);
        /// <summary>
        /// LoadConfiguration overwrites this initial true with the driver's reprinting setting.
        /// </summary>
        public bool IsBackupAllowed = true;
        private List<byte> ByteBuffer = new List<byte>();
        public string DeviceName = string.Empty;
        private string DeviceId = string.Empty;

        /// <summary>
        /// Loads configuration before storing the database operations. The queue lists are created
        /// only by the other constructor, so the watching and queue paths need that one.
        /// </summary>
        public PdfProcessControl(IOperations iops)
        {
            LoadConfiguration();
            DatabaseOperations = iops;
        }

        /// <summary>
        /// isTestMode becomes IsBatchMode. It selects the port-invoice watcher over the export
        /// watcher, names output files inside OutputDirectory and sets isBatchMember to 0.
        /// </summary>
        public PdfProcessControl(bool isTestMode, IOperations iops)
        {
            IsBatchMode = isTestMode;
            PendingFiles = new List<string>();
            PendingPdfBytes = new List<byte[]>();
            DatabaseOperations = iops;
            LoadConfiguration();
        }

        /// <summary>
        /// Shared by every instance and replaced whenever any instance runs LoadConfiguration.
        /// </summary>
        public static DriverAFileConfiguration DriverConfiguration = null;
        /// <summary>
        /// StartWatching sets this first; SaveSignData and LoadSignData later replace it with a
        /// connection chosen by vendor TIN.
        /// </summary>
        public static Torvemex.VFDBox.Core.Interfaces.DataManager DataAccess = null;
        private static string OutputFormat = string.Empty;
        /// <summary>
        /// One-shot flag: when set, the next ProcessNextFile reloads XmlModels and then clears it.
        /// </summary>
        public static bool IsDriverAActive = false;
        /// <summary>
        /// The extension that marks a receipt export for splitting. The ordinal comparison in
        /// ProcessNextFile is case-sensitive, so ".TMP" goes down the plain-file path.
        /// </summary>
        private static string TargetExtension = ".tmp";
        private static byte[] LastPdfBytes = null;
        /// <summary>
        /// When true, SaveSignData fills CurrentSignData without touching the database and reports
        /// success.
        /// </summary>
        public static bool IsForcedPrint = false;

        private string GetPortInvoiceFilter()
        {
            return StringResolver.ResolveString(-1998129945);
        }

        private string GetTempFolderName()
        {
            return StringResolver.ResolveString(-1998128624);
        }

        /// <summary>
        /// Recreates the shared driver configuration and falls back to a default ConfigDrvA when
        /// loading left Config null. Later reads of Config, such as the culture and the daemon
        /// port, therefore always have an object.
        /// </summary>
        private void LoadConfiguration()
        {
            DriverConfiguration = new DriverAFileConfiguration();
            LoadDriverConfig();

            if (DriverConfiguration.Config == null)
            {
                DriverConfiguration.Config = new ConfigDrvA();
            }

            Culture = DriverConfiguration.Config.GetEsdCulture();
            Torvemex.VFDBox.Core.Configuration.Config ObjConfigNew = new Torvemex.VFDBox.Core.Configuration.Config();
            DaemonClient = new DaemonCtrl(Global.GetDaemonIp(), DriverConfiguration.Config.DaemonTcpPort);

            IsBackupAllowed = CheckReprintingEnabled();
        }

        private bool CheckReprintingEnabled()
        {
            ManageDriverMetaCommon common = new ManageDriverMetaCommon();
            return common.IsReprintingEnable();
        }

        private void LoadXmlModels()
        {
            ReceiptDocument process = new ReceiptDocument();
            XmlModels = process.ListModels();
        }

        /// <summary>
        /// Any failure while reading the file is swallowed and Config keeps whatever it held
        /// before, which is why callers check it for null afterwards.
        /// </summary>
        public void LoadDriverConfig()
        {
            try
            {
                Torvemex.VFDBox.Common.Xml.DataManager dataManager = new Torvemex.VFDBox.Common.Xml.DataManager();
                DriverConfiguration.Config = dataManager.GetDatafromConfig(DriverConfiguration.FileName);
            }
            catch (Exception ex)
            {
               
            }
        }

        /// <summary>
        /// If the source folder is missing, it returns before any watcher or worker starts, and
        /// StopWatchers then does nothing. Otherwise it first queues files already present
        /// (non-batch, not reprinting), then enables the watchers, then starts the worker, then
        /// reloads configuration to refresh Culture.
        /// </summary>
        public void StartWatching(string sourcePath, string targetPath, Torvemex.VFDBox.Core.Interfaces.DataManager objOperation, string infinityFolder, bool isReprinting)
        {
            DataAccess = objOperation;
            WatchDirectory = sourcePath;
            OutputDirectory = targetPath;
            OutputFormat = infinityFolder;

            if (!Directory.Exists(WatchDirectory))
            {
                DirectoryWatcher = null;
                return;
            }
            if (DirectoryWatcher == null)
            {
                DirectoryWatcher = new FileSystemWatcher();
            }
            if (IsBatchMode == true)
            {
                // Batch mode loads the invoice models up front; in other modes ProcessNextFile
                // loads them when needed.
                LoadXmlModels();
            }
            if (IsBatchMode == false && isReprinting == false)
            {
                // Queues files that arrived while nothing was watching, so they are handled before
                // new events.
                ScanDirectory(sourcePath);
            }

            VFDLogger.LogInfoMessage(String.Format("Started watching folder {0} for pdf files, out folder {1}", sourcePath, targetPath));
            // The paths are joined with backslashes; a watcher on another host needs its own separator.
            DirectoryWatcher.Path = WatchDirectory.Replace('\\', Path.DirectorySeparatorChar);
            // LastWrite lets a file that is still being written raise several Changed events;
            // QueueFileIfNew collapses these into one queue entry.
            DirectoryWatcher.NotifyFilter = NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
            DirectoryWatcher.Filter = "*.pdf";
            DirectoryWatcher.Changed += new FileSystemEventHandler(OnFileChanged);
            // Created events on this watcher only write a trace line, so PDFs reach the queue
            // through Changed events.
            DirectoryWatcher.Created += new FileSystemEventHandler(LogFileEvent);

            DirectoryWatcher.EnableRaisingEvents = true;
            StopRequested = false;
            if (IsBatchMode == false)
            {
                CreatedWatcher = new FileSystemWatcher();
                VFDLogger.LogInfoMessage(String.Format("Started watching folder {0} for invoices", sourcePath, targetPath));
                CreatedWatcher.Path = WatchDirectory.Replace('\\', Path.DirectorySeparatorChar);
                // Exports must carry the configured name prefix and end in TargetExtension to be
                // picked up.
                CreatedWatcher.Filter = StringResolver.ResolveString(-1998128208) + TargetExtension;
                CreatedWatcher.Created += new FileSystemEventHandler(OnFileCreated);
                CreatedWatcher.EnableRaisingEvents = true;
            }
            else
            {
                if (PortInvoiceWatcher == null)
                {
                    PortInvoiceWatcher = new FileSystemWatcher();
                }
                PortInvoiceWatcher.Path = DriverConfiguration.DirPathPortInvoicesIn.Replace('\\', Path.DirectorySeparatorChar);
                PortInvoiceWatcher.Filter = StringResolver.ResolveString(-1998128208) + GetPortInvoiceFilter();
                PortInvoiceWatcher.Created += new FileSystemEventHandler(OnPortInvoiceCreated);
                PortInvoiceWatcher.EnableRaisingEvents = true;
            }
            // The worker starts only after every watcher is live, so nothing that arrives during
            // setup is missed.
            ProcessState = ProcessState.Running;
            WorkerThread = new Thread(new ThreadStart(ProcessQueueLoop));
            WorkerThread.Start();
            LoadDriverConfig();
            if ((DriverConfiguration.Config == null))
            {
                DriverConfiguration.Config = new ConfigDrvA();
            }

            Culture = DriverConfiguration.Config.GetEsdCulture();
        }

        public void ClearState()
        {
            
        }

        /// <summary>
        /// Queues PDF and TIFF files, matched case-insensitively, oldest last-write first so the
        /// queue follows write order. Each file may block for up to 60 seconds in
        /// WaitForFileUnlock, and one exception ends the scan, leaving the remaining files
        /// unqueued.
        /// </summary>
        public void ScanDirectory(string strPath)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(strPath);
                foreach (FileInfo fileInfo in dir.GetFiles().Where(x => (x.Extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase) == true) || x.Extension.Equals(".tiff", StringComparison.OrdinalIgnoreCase) == true).OrderBy(s => s.LastWriteTime).ToArray())
                {
                    VFDLogger.LogInfoMessage("Worker Processing:--> " + fileInfo.FullName);
                    QueueFileIfNew(fileInfo.FullName);

                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception in CheckFileforPendingProcessing : " + ex.Message + "Stack Trace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Disables DirectoryWatcher, then waits for the worker thread to finish its current file
        /// and its 500 ms sleep. The null check also covers StartWatching's early return, where no
        /// worker thread was ever started.
        /// </summary>
        public void StopWatchers()
        {
            if (DirectoryWatcher != null)
            {
                DirectoryWatcher.EnableRaisingEvents = false;
                StopRequested = true;
                WorkerThread.Join();
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Polls every 50 ms for up to 60 seconds, about 1200 attempts, and stops as soon as an
        /// exclusive read-write open succeeds, meaning the writer has let go. It returns silently
        /// on timeout. FileNotFoundException is an IOException, so a file deleted meanwhile keeps
        /// it polling for the full minute, while other exceptions reach the caller.
        /// </summary>
        private void WaitForFileUnlock(string path)
        {
            DateTime start = DateTime.Now.AddSeconds(60);
            while (DateTime.Now <= start)
            {
                FileStream stream = null;
                FileInfo file = new FileInfo(path);
                try
                {
                    stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    break;
                }
                catch (IOException) { }
                finally
                {
                    if (stream != null)
                        stream.Close();
                }
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Runs on a watcher thread. The existence check skips events for files already moved or
        /// deleted.
        /// </summary>
        public void OnFileChanged(object source, FileSystemEventArgs e)
        {
            string f_path = string.Empty;
            f_path = e.FullPath;
            if (System.IO.File.Exists(f_path))
            {
                QueueFileIfNew(f_path);
            }
        }

        /// <summary>
        /// Waits for the writer to finish before checking for a duplicate. The duplicate check is
        /// an exact, case-sensitive string match, and a path is accepted again only after
        /// ProcessNextFile has removed it.
        /// </summary>
        private void QueueFileIfNew(string f_path)
        {
            WaitForFileUnlock(f_path);
            // Watcher events run on pool threads while the worker takes paths off the list, so every
            // use of the list holds its lock.
            lock (PendingFiles)
            if (!PendingFiles.Contains(f_path))
            {
                if (System.IO.File.Exists(f_path))
                {
                    VFDLogger.LogInfoMessage(String.Format("File:--> {0} to worker", f_path));
                    PendingFiles.Add(f_path);
                }
                else
                {
                    VFDLogger.LogInfoMessage(String.Format("File does not exist", f_path));
                }
            }
        }

        /// <summary>
        /// Writes only a trace line and queues nothing.
        /// </summary>
        public void LogFileEvent(object source, FileSystemEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine(String.Format("File: {0} renamed to {1}", DateTime.Now, e.FullPath));
        }

        /// <summary>
        /// Queues a newly created export file from CreatedWatcher if it still exists.
        /// </summary>
        public void OnFileCreated(object source, FileSystemEventArgs e)
        {
            string f_path = string.Empty;
            f_path = e.FullPath;

            if (System.IO.File.Exists(f_path))
            {
                QueueFileIfNew(f_path);
            }
        }

        /// <summary>
        /// Queues a newly created port-invoice file from PortInvoiceWatcher if it still exists.
        /// </summary>
        public void OnPortInvoiceCreated(object source, FileSystemEventArgs e)
        {
            string f_path = string.Empty;
            f_path = e.FullPath;

            if (System.IO.File.Exists(f_path))
            {
                QueueFileIfNew(f_path);
            }
        }

        /// <summary>
        /// This used for Daemon sending message to client.
        /// </summary>
        /// <param name="message"></param>
        public void NotifyDaemonInfo(string message)
        {
            try
            {
                // Builds its connection from the current configured port. Failures are logged and
                // swallowed, so a daemon that is down never stops file processing.
                DaemonCtrl ctlDaemon = new DaemonCtrl(Global.GetDaemonIp(), DriverConfiguration.Config.DaemonTcpPort);
                //Send message to client.
                ctlDaemon.Connect();
                ctlDaemon.SendInfoMessage(message);
                ctlDaemon.Disconnect();
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error sending message to client.Exception:" + ex.Message);
                VFDLogger.HandleExceptions(ex);
            }
        }

        /// <summary>
        /// This used for Daemon sending back the response to client.
        /// </summary>
        public void NotifyDaemonResponse(long invoiceId, string result)
        {
            try
            {
                // Sends over a fresh connection, then logs against the current document's status
                // text only when one is set; errors are logged and not rethrown.
                DaemonCtrl ctlDaemon = new DaemonCtrl(Global.GetDaemonIp(), DriverConfiguration.Config.DaemonTcpPort);
                //Send Response to client.
                ctlDaemon.Connect();
                ctlDaemon.SendServerResponse(invoiceId, result);
                ctlDaemon.Disconnect();
                if (CurrentDocument != null && !string.IsNullOrEmpty(CurrentDocument.StatusText))
                {
                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Signed response " + invoiceId.ToString() + " sent to client");
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception while sending back the response to daemon" + ex.Message);
                VFDLogger.HandleExceptions(ex);
            }
        }

        /// <summary>
        /// Like NotifyDaemonResponse, but with a port chosen by the caller and a null result.
        /// </summary>
        public void NotifyDaemonStatus(long invoiceId , int daemonTcpPort)
        {
            try
            {
                DaemonCtrl ctlDaemon = new DaemonCtrl(Global.GetDaemonIp(), daemonTcpPort);
                //Send Response to client.
                ctlDaemon.Connect();
                ctlDaemon.SendServerResponse(invoiceId, null);
                ctlDaemon.Disconnect();
                if (CurrentDocument != null && !string.IsNullOrEmpty(CurrentDocument.StatusText))
                {
                    VFDLogger.LogOperationMessage(CurrentDocument.StatusText, "Signed response " + invoiceId.ToString() + " sent to client");
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception while sending back the response to daemon" + ex.Message);
                VFDLogger.HandleExceptions(ex);
            }
        }

        //When file comes, read it, inspect and write in list
        private void ProcessQueueLoop()
        {
            while (!StopRequested)
            {
                // A 500 ms pause between passes, and each pass handles at most one queued path,
                // timing it for the log.
                System.Threading.Thread.Sleep(500);
                if (PendingFiles.Count > 0)
                {
                    Stopwatch sw = new Stopwatch();
                    StartTimer(sw);
                    ProcessNextFile(false);               //For Signing and moving the files
                    StopTimerAndLog(sw, StringResolver.ResolveString(-1998129108));
                }
            }
        }

        /// <summary>
        /// Polls every 50 ms and calls ProcessNextFile(true) while PendingPdfBytes has entries.
        /// </summary>
        private void ProcessPortLoop()
        {
            while (!StopRequested)
            {
                System.Threading.Thread.Sleep(50);
                if (PendingPdfBytes.Count > 0)
                {
                    ProcessNextFile(true);
                }
            }
        }

        /// <summary>
        /// Holds PdfMutex throughout and reads the head path without removing it. If a
        /// CustomException escapes, the path stays at the head and the worker retries it every
        /// 500 ms, unless it is a port-invoice print error; any other exception drops the path.
        /// Text exports are split into per-receipt temp files, port-invoice files run straight from
        /// their bytes, and any other file is processed as it is.
        /// </summary>
        public void ProcessNextFile(bool isFileInBytes)
        {
            string currentFilePath = string.Empty;
            try
            {
                PdfMutex.WaitOne();
                lock (PendingFiles) currentFilePath = PendingFiles.First();
                // A blank entry is removed, otherwise it would block the head of the queue.
                if (string.IsNullOrWhiteSpace(currentFilePath))
                {
                    lock (PendingFiles) PendingFiles.Remove(currentFilePath);
                    return;
                }
                // A file that has vanished since it was queued is dropped, which also clears paths
                // left behind by earlier failures.
                if (!File.Exists(currentFilePath))
                {
                    VFDLogger.LogErrorMessage("File does not exist" + currentFilePath);
                    lock (PendingFiles) PendingFiles.Remove(currentFilePath);
                    return;
                }

                // Port-invoice printing reloads models for every file; otherwise they reload only
                // when IsDriverAActive requests it.
                if (DriverConfiguration.Config.OperationMode == DrvAOperationMode.ePortInvoicePrinting || IsDriverAActive)
                {
                    LoadXmlModels();
                    IsDriverAActive = false;
                }


                List<string> filesToProcess = new List<string>();
                if (Path.GetExtension(currentFilePath) == TargetExtension)
                {
                    // Parses the whole export once to find its model. The text of that model's
                    // PF.R.PT01 tag becomes the separator line between receipts. In port-invoice
                    // mode, or without a matching model, the separator stays empty and no split
                    // happens.
                    string infinityRecepitIdentifier = string.Empty;
                    ReceiptDocument infinityProcess = new ReceiptDocument();
                    string fConfText = File.ReadAllText(currentFilePath);
                    infinityProcess.TwcDocument(new Twc());
                    infinityProcess.TwcDocument().RenderedText = fConfText;
                    if (DriverConfiguration.Config.OperationMode != DrvAOperationMode.ePortInvoicePrinting && infinityProcess.IsValidInvoice(XmlModels))
                    {
                        InvoiceTagTableEntry receiptIdentifierContainer = infinityProcess.SelectedModel().TagTableList.Where(x => (x.TagKey == "PF.R.PT01")).FirstOrDefault();
                        if (receiptIdentifierContainer != null)
                        {
                            infinityRecepitIdentifier = receiptIdentifierContainer.Text;
                        }
                    }
                    string[] lines = File.ReadAllLines(currentFilePath);
                    List<string[]> infinityReceipts = new List<string[]>();

                    // Each line equal to the separator, after trimming both sides, closes the
                    // current block and is itself dropped. Lines [S,a,b,S,c] with separator S give
                    // [a,b] and [c]; the leading S closes an empty block, which is discarded.
                    if (!string.IsNullOrWhiteSpace(infinityRecepitIdentifier))
                    {
                        List<string> newOutput = new List<string>();
                        Boolean newRecepit = false;
                        foreach (string line in lines)
                        {
                            if (!string.IsNullOrWhiteSpace(line) && line.Trim() == infinityRecepitIdentifier.Trim())
                            {
                                newRecepit = true;
                                // A block is kept when its lines, joined with commas, are not
                                // whitespace. One blank line is dropped, but two blank lines join
                                // to "," and are kept.
                                if (!string.IsNullOrWhiteSpace(string.Join(",", newOutput.ToArray())))
                                {
                                    infinityReceipts.Add(newOutput.ToArray());
                                }
                                newOutput = new List<string>();
                            }
                            else
                            {
                                newRecepit = false;
                                newOutput.Add(line);
                            }
                        }
                        // Adds the trailing block. When the file ends on a separator, newOutput is
                        // already empty, so nothing extra is added.
                        if (!newRecepit && !string.IsNullOrWhiteSpace(string.Join(",", newOutput.ToArray())))
                        {
                            infinityReceipts.Add(newOutput.ToArray());
                        }
                    }
                    else
                    {
                        infinityReceipts.Add(lines);
                    }

                    // Each receipt goes into its own GUID-named .tmp file in a subfolder of the
                    // source folder. Watchers do not include subdirectories by default, so these
                    // files are not queued again.
                    foreach (string[] infinityReceipt in infinityReceipts.ToArray())
                    {
                        string strInfinityTempPath = Path.Combine(Path.GetDirectoryName(currentFilePath), GetTempFolderName());
                        if (!Directory.Exists(strInfinityTempPath))
                        {
                            Directory.CreateDirectory(strInfinityTempPath);
                        }
                        string new_filename = Guid.NewGuid().ToString(StringResolver.ResolveString(-1998129077));
                        new_filename = System.IO.Path.Combine(strInfinityTempPath, new_filename + ".tmp");
                        File.WriteAllLines(new_filename, infinityReceipt);
                        filesToProcess.Add(new_filename);
                    }

                    // The original export is deleted only under the delete store option, after its
                    // receipts have been written out.
                    if (DriverConfiguration.Config.PdfPrintStoreOption == PrintFileStoreOption.eDelete)
                    {
                        try
                        {
                            VFDLogger.LogInfoMessage("Deleting simplified invoice file " + currentFilePath);
                            File.Delete(currentFilePath);
                            VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998129066) + currentFilePath + StringResolver.ResolveString(-1998128734));
                        }
                        catch (Exception ex_xdelete)
                        {
                            VFDLogger.LogErrorMessage(ex_xdelete.Message);
                            VFDLogger.LogErrorMessage(ex_xdelete.StackTrace);
                        }
                    }
                }
                else if (Path.GetExtension(currentFilePath) == GetPortInvoiceFilter())
                {
                    Stopwatch Swatch = new Stopwatch();
                    StartTimer(Swatch);
                    byte[] invoiceBytes = File.ReadAllBytes(currentFilePath);
                    if (invoiceBytes != null && invoiceBytes.Length > 0)
                    {
                        string uniqueIdentifier = System.Guid.NewGuid().ToString(StringResolver.ResolveString(-1998129077));
                        // The GUID is overwritten, so the document's identifier is the file path
                        // itself.
                        uniqueIdentifier = currentFilePath;
                        CurrentDocument = new ReceiptDocument(invoiceBytes, uniqueIdentifier, false, String.Empty, false, false, null, string.Empty, false);
                        RunStateMachine();
                    }
                    else
                    {
                        // An empty port-invoice file gets only a daemon message, with no
                        // processing, but the delete rule below still applies to it.
                        NotifyDaemonInfo(StringResolver.ResolveString(-1998128754));
                    }
                    VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998128696));
                    if (IsBatchMode || (DriverConfiguration.Config.PdfPrintStoreOption == PrintFileStoreOption.eDelete))
                    {
                        try
                        {
                            File.Delete(currentFilePath);
                            VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998129066) + currentFilePath + StringResolver.ResolveString(-1998128734));
                        }
                        catch (Exception ex_xdelete)
                        {
                            VFDLogger.LogErrorMessage(ex_xdelete.Message);
                            VFDLogger.LogErrorMessage(ex_xdelete.StackTrace);
                        }
                    }
                }
                else
                {
                    filesToProcess.Add(currentFilePath);
                }

                // Runs the split receipts, or the single original file, one after another.
                // CurrentDocument ends as the last of them.
                foreach (string file in filesToProcess)
                {
                    CurrentDocument = new ReceiptDocument(file, false);
                    RunStateMachine();
                    VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998128696));
                }

                // Reached when every document has finished without throwing, and the path leaves
                // the queue.
                lock (PendingFiles) PendingFiles.Remove(currentFilePath);
                return;
            }
            catch (CustomException ex)
            {
                VFDLogger.LogErrorMessage("Exception :" + ex.Message);
                VFDLogger.LogErrorMessage("Stack Trace: " + ex.StackTrace);
                if (ex.InnerException != null)
                {
                    VFDLogger.LogErrorMessage("Inner Exception :" + ex.InnerException.Message);
                    VFDLogger.LogErrorMessage("Inner Stack Trace: " + ex.InnerException.StackTrace);
                }
                // A port-invoice print error drops the path only if the file still exists. If it
                // was already deleted, the path stays queued and the next pass removes it through
                // the missing-file check.
                if (ex.Error_code == CustomExceptionCode.elePortInvoicePrintError)
                {
                    VFDLogger.LogErrorMessage("Exception while reading the file from folder, dropping the file from process queue :" + currentFilePath);
                    if (!string.IsNullOrWhiteSpace(currentFilePath) && File.Exists(currentFilePath))
                    {
                        lock (PendingFiles) PendingFiles.Remove(currentFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception while parsing PDF :" + ex.Message);
                VFDLogger.LogErrorMessage("Stack Trace: " + ex.StackTrace);
                // The file leaves the queue, so it is not retried for ever ahead of the files behind it.
                lock (PendingFiles) PendingFiles.Remove(currentFilePath);
            }
            finally
            {
                // Runs on the early returns too, so the mutex is always released.
                PdfMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Serialized by PortMutex. With isFiletoProcess true, the file is read as bytes and keyed
        /// by its path, then SanitizedText runs before RunStateMachine. The file is deleted when
        /// empty, or after processing in batch mode or under the delete store option. With false,
        /// the name is processed as a document path. Exceptions are logged and swallowed, and the
        /// file is not deleted after one.
        /// </summary>
        public void ProcessPortFile(bool isFiletoProcess, string filename)
        {
            try
            {
                PortMutex.WaitOne();
                if (isFiletoProcess)
                {
                    byte[] invoiceBytes = File.ReadAllBytes(filename);
                    if (invoiceBytes != null && invoiceBytes.Length > 0)
                    {
                        string uniqueIdentifier = System.Guid.NewGuid().ToString(StringResolver.ResolveString(-1998129077));
                        uniqueIdentifier = filename;
                        CurrentDocument = new ReceiptDocument(invoiceBytes, uniqueIdentifier, false, String.Empty,
                            false, false, null, string.Empty, false);
                        CurrentDocument.SanitizedText(filename);
                        RunStateMachine();
                        VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998128696));
                        if (IsBatchMode || (DriverConfiguration.Config.PdfPrintStoreOption == PrintFileStoreOption.eDelete))
                        {
                            DeleteFileSafe(filename);
                        }
                    }
                    else
                    {
                        DeleteFileSafe(filename);
                    }
                    return;
                }
                else
                {
                    CurrentDocument = new ReceiptDocument(filename, false);
                    RunStateMachine();
                    return;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception while parsing PDF - A2 :" + ex.Message);
                VFDLogger.LogErrorMessage("Stack Trace: " + ex.StackTrace);
            }
            finally
            {
                PortMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Deletion errors are logged and not rethrown, so the caller carries on.
        /// </summary>
        private void DeleteFileSafe(string filename)
        {
            try
            {
                File.Delete(filename);
            }
            catch (Exception ex)
            {
                // Logging to file.
                VFDLogger.LogErrorMessage(ex.Message);
                VFDLogger.LogErrorMessage(ex.StackTrace);
            }
        }

        //Gets the total amount and invoice number form the dictionary
        private void FillSignData(CapturedDataTags listOfTags, string invoiceText)
        {
            // Builds a fresh record instead of changing the previous one; the timestamp is the
            // current time.
            CurrentSignData = new InvoiceSignData();
            CurrentSignData.DateTime = Global.FormatDateTime(DateTime.Now);
            CurrentSignData.InvoiceNumber = listOfTags.InvoiceNumber;
            CurrentSignData.VendorTin = listOfTags.VendorTIN;
            CurrentSignData.Amount = listOfTags.Total;
            // 0 marks batch mode and 1 marks a non-batch run.
            CurrentSignData.isBatchMember = IsBatchMode == true ? 0 : 1;
            CurrentSignData.IsTest = IsBatchRun == true ? 1 : 0;
            CurrentSignData.DriverBIP = string.Empty;
            // 1 when the document was built from a byte stream rather than from a file path.
            CurrentSignData.IsPortPrinting = CurrentDocument.IsStreamInput() == true ? 1 : 0;
            CurrentSignData.InvoiceStream = CurrentDocument.RawBytes();
            CurrentSignData.QRCString = QrCodeString;
            CurrentSignData.IsUploaded = UploadStatus;
            CurrentSignData.SignObj = SignObjJson;
            CurrentSignData.FilePath = invoiceText;
        }

        /// <summary>
        /// With IsForcedPrint set, only CurrentSignData is filled and true is returned. Otherwise
        /// it switches DataAccess to the database for the trimmed vendor TIN, then inserts a new
        /// record or updates an unsigned one. It returns true only when the data layer then reports
        /// error code 0. isUploadingMode is always false, and any exception, such as a non-numeric
        /// Z number, is logged and gives false.
        /// </summary>
        private bool SaveSignData(string invoiceText, InvoiceSignData readInvoiceData, CapturedDataTags listOfTags, bool isOffline, out bool isUploadingMode)
        {
            isUploadingMode = false;
            if (IsForcedPrint)
            {
                CurrentSignData = new InvoiceSignData();
                CurrentSignData.DateTime = Global.FormatDateTime(DateTime.Now);
                CurrentSignData.InvoiceNumber = listOfTags.InvoiceNumber;
                CurrentSignData.VendorTin = listOfTags.VendorTIN.Trim();
                CurrentSignData.Amount = listOfTags.Total;
                CurrentSignData.FilePath = invoiceText;
                CurrentSignData.isBatchMember = IsBatchMode == true ? 0 : 1;
                CurrentSignData.IsTest = IsBatchRun == true ? 1 : 0;
                CurrentSignData.DriverBIP = string.Empty;
                CurrentSignData.IsPortPrinting = CurrentDocument.IsStreamInput() == true ? 1 : 0;
                CurrentSignData.InvoiceStream = CurrentDocument.RawBytes();
                CurrentSignData.QRCString = QrCodeString;
                CurrentSignData.IsUploaded = UploadStatus;
                CurrentSignData.SignObj = SignObjJson;
                return true;
            }
            Boolean result = false;
            try
            {
                DataAccess = GlobalDBManager.GetdataAccessWrapperForSpecific(listOfTags.VendorTIN.Trim(), TargetDatabase.Network);
                ManageDriverMetaBase driverMeta = new ManageDriverMetaBase();
                string glStr = Global.FormatDateTime(DateTime.Now);
                //Here Insert or update the table and get the id of the inserted/updated invoice
                VFDLogger.LogInfoMessage(string.Format(StringResolver.ResolveString(-1998127553) + AppConfig.TaxpayerIdentifier + StringResolver.ResolveString(-1998127610),
                    listOfTags.VendorTIN, listOfTags.InvoiceNumber));
                long errorCode = 0;

                // No stored record, or an Id of zero or less, means a fresh insert with IsUploaded
                // at -1, which marks it as not yet uploaded.
                if (readInvoiceData == null || readInvoiceData.Id <= 0)
                {
                    readInvoiceData = new InvoiceSignData();
                    readInvoiceData.DateTime = glStr;
                    readInvoiceData.InvoiceNumber = listOfTags.InvoiceNumber;
                    readInvoiceData.VendorTin = listOfTags.VendorTIN.Trim();
                    readInvoiceData.Amount = listOfTags.Total;
                    readInvoiceData.FilePath = invoiceText;
                    readInvoiceData.isBatchMember = IsBatchMode == true ? 0 : 1;
                    readInvoiceData.IsTest = IsBatchRun == true ? 1 : 0;
                    readInvoiceData.DriverBIP = string.Empty;
                    readInvoiceData.IsPortPrinting = CurrentDocument.IsStreamInput() == true ? 1 : 0;
                    readInvoiceData.InvoiceStream = CurrentDocument.RawBytes();
                    readInvoiceData.QRCString = QrCodeString;
                    readInvoiceData.IsUploaded = -1;
                    readInvoiceData.SignObj = SignObjJson;
                    readInvoiceData.RectType = listOfTags.ReceiptType;
                    // In a normal run, the Z number comes from driver metadata. It is skipped when
                    // empty, and Convert.ToInt32 throws on non-numeric text.
                    if (IsBatchRun == false)
                    {
                        string zNumber = driverMeta.GetValuesFromDriverMeta(listOfTags.VendorTIN, StringResolver.ResolveString(-1998127495));
                        if (!string.IsNullOrEmpty(zNumber))
                        {
                            readInvoiceData.ZNumber = System.Convert.ToInt32(zNumber);
                        }
                    }
                    readInvoiceData.SaleType = listOfTags.SaleType;
                    DataAccess.InvoiceSignDataInsert(readInvoiceData);
                }
                else
                {
                    // A record with a hash and response code 0 counts as signed and is left
                    // untouched. With hash "abc" and code 0 nothing is written; with hash "abc"
                    // and code 5 the record is reset and updated.
                    if (!(!string.IsNullOrEmpty(readInvoiceData.Hash) && (readInvoiceData.ResponseCode == 0)))
                    {
                        readInvoiceData.DateTime = glStr;
                        readInvoiceData.InvoiceNumber = listOfTags.InvoiceNumber;
                        readInvoiceData.VendorTin = listOfTags.VendorTIN.Trim();
                        readInvoiceData.Amount = listOfTags.Total;
                        readInvoiceData.FilePath = invoiceText;
                        readInvoiceData.isBatchMember = IsBatchMode == true ? 0 : 1;
                        readInvoiceData.IsTest = IsBatchRun == true ? 1 : 0;
                        readInvoiceData.DriverBIP = string.Empty;
                        readInvoiceData.Hash = string.Empty;
                        // Chained assignment clears both Signature and ResponseTime.
                        readInvoiceData.Signature =
                            readInvoiceData.ResponseTime = string.Empty;
                        // -1 marks the reset record as having no server response yet.
                        readInvoiceData.ResponseCode = -1;
                        readInvoiceData.IsPortPrinting = CurrentDocument.IsStreamInput() == true ? 1 : 0;
                        readInvoiceData.InvoiceStream = CurrentDocument.RawBytes();
                        readInvoiceData.SaleType = listOfTags.SaleType;
                        readInvoiceData.RectType = listOfTags.ReceiptType;
                        if (IsBatchRun == false)
                        {
                            string zNumber = driverMeta.GetValuesFromDriverMeta(listOfTags.VendorTIN, StringResolver.ResolveString(-1998127495));
                            if (!string.IsNullOrEmpty(zNumber))
                            {
                                readInvoiceData.ZNumber = System.Convert.ToInt32(zNumber);
                            }
                        }
                        DataAccess.InvoiceSignDataUpdate(readInvoiceData);
                    }
                }
                // The error code reflects the last data-layer call. If a signed record was
                // skipped, this still decides the result.
                errorCode = DataAccess.GetErrorCodeWrapper();
                if (errorCode != 0)
                {
                    VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998127498) + errorCode);
                }
                else
                {
                    result = true;
                    VFDLogger.LogInfoMessage(string.Format(StringResolver.ResolveString(-1998127222) + AppConfig.TaxpayerIdentifier + StringResolver.ResolveString(-1998127208),
                        listOfTags.VendorTIN, listOfTags.InvoiceNumber));
                    VFDLogger.LogOperationMessage(listOfTags.InvoiceNumber, string.Format(StringResolver.ResolveString(-1998127222) + AppConfig.TaxpayerIdentifier + StringResolver.ResolveString(-1998127208),
                        listOfTags.VendorTIN, listOfTags.InvoiceNumber));
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(StringResolver.ResolveString(-1998127163) + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Always returns true. localInvoice is cleared first, so it stays null when the parser
        /// captured no tags. The lookup uses invoice number, vendor TIN and receipt type, and the
        /// database is chosen by VendorTINForChecks.
        /// </summary>
        public bool LoadSignData(ReceiptDocument parser, ref InvoiceSignData localInvoice)
        {
            bool result = true;
            localInvoice = null;
            if (parser.CapturedTags() != null)
            {
                InvoiceSignData objlocalInvoice = new InvoiceSignData();
                objlocalInvoice.InvoiceNumber = parser.CapturedTags().InvoiceNumber;
                objlocalInvoice.VendorTin = parser.CapturedTags().VendorTIN;
                objlocalInvoice.RectType = parser.CapturedTags().ReceiptType;
                DataAccess = GlobalDBManager.GetdataAccessWrapperForSpecific(parser.CapturedTags().VendorTINForChecks, TargetDatabase.Network);
                localInvoice = DataAccess.InvoiceSignDataDetail(objlocalInvoice, IsBatchRun);
            }
            return result;
        }

        /// <summary>
        /// Prefixes the sanitized HashText, then the sanitized LastIdentifier1, so LastIdentifier1
        /// ends up first. For the file name "a.pdf" with HashText "12/34" and LastIdentifier1 "X",
        /// the result is "X_12_34_a.pdf"; with both blank, the input comes back unchanged.
        /// </summary>
        private string BuildOutputPath(string old_one)
        {
            string ret_val = old_one;
            string strDate = HashText;
            if (!string.IsNullOrWhiteSpace(strDate))
            {
                strDate = SanitizeFileName2(strDate);
                ret_val = strDate + "_" + ret_val;
            }
            strDate = LastIdentifier1;
            if (!string.IsNullOrWhiteSpace(strDate))
            {
                strDate = SanitizeFileName2(strDate);
                ret_val = strDate + "_" + ret_val;
            }
            return ret_val;
        }

        /// <summary>
        /// Replaces each of the nine characters Windows forbids in file names with an underscore
        /// and keeps everything else, so "A:B?" becomes "A_B_".
        /// </summary>
        private string SanitizeFileName2(string fileName)
        {
            string temp = fileName;
            char replaceTo = '_';
            return temp.Replace('\\', replaceTo).Replace('/', replaceTo)
                .Replace(':', replaceTo).Replace('*', replaceTo)
                .Replace('?', replaceTo).Replace('\"', replaceTo)
                .Replace('<', replaceTo).Replace('>', replaceTo).Replace('|', replaceTo);
        }

        /// <summary>
        /// The suffix holds the file's base name, the page index, then year, month, day, hour and
        /// minute, all unpadded; for "inv" and page 2 it starts "_Finv_2-". The extension is .tiff
        /// when IsTiffPrinting is 1 and .pdf otherwise. In batch mode that suffix becomes the file
        /// name inside OutputDirectory; otherwise BuildOutputPath prefixes it, in the input's
        /// folder.
        /// </summary>
        private string BuildOutputFileName(string full_s_name, int pageIndex)
        {
            string name_ex = String.Empty;
            DateTime dateTime = DateTime.Now;
            string shortFilePath = System.IO.Path.GetFileNameWithoutExtension(full_s_name);
            if (DriverConfiguration.Config.IsTiffPrinting == 1)
            {
                name_ex = String.Format("_F{0}_{1}-{2}-{3}_{4}-{5}-{6}.tiff",
                shortFilePath, pageIndex, dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
            }
            else
            {
                name_ex = String.Format("_F{0}_{1}-{2}-{3}_{4}-{5}-{6}.pdf",
                shortFilePath, pageIndex, dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
            }
            string name = String.Empty;
            if (IsBatchMode)
            {
                name = OutputDirectory + "\\" + name_ex;
            }
            else
            {
                name = Path.Combine(Path.GetDirectoryName(full_s_name), BuildOutputPath(name_ex));
            }
            return name;
        }

        /// <summary>
        /// Same layout as BuildOutputFileName, but the suffix follows a configured format that
        /// receives the base name, DeviceName and the date and time parts. Outside batch mode
        /// BuildOutputPath again prefixes it, in the input's folder.
        /// </summary>
        private string BuildPrefixedFileName(string full_s_name)
        {
            string name_ex = String.Empty;
            DateTime dateTime = DateTime.Now;
            string shortFilePath = System.IO.Path.GetFileNameWithoutExtension(full_s_name);
            name_ex = String.Format(StringResolver.ResolveString(-1998127975),
                shortFilePath, DeviceName, dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);

            string name = String.Empty;
            if (IsBatchMode)
            {
                name = OutputDirectory + "\\" + name_ex;
            }
            else
            {
                name = Path.Combine(Path.GetDirectoryName(full_s_name), BuildOutputPath(name_ex));
            }
            return name;
        }
    }
}
