/*
 * Runs the device's background service: it loads the XML driver configuration and starts folder
 * watchers that sign incoming invoices, then starts timed worker threads for reference data,
 * offline QR codes, unit TINs, licences, updates, reminders and receipt upload. Run must do its
 * setup before any worker starts, because every worker reads driverConfig, vfdMaster, operations
 * or notifyControl, which Run fills in. Each worker loops on its own sleep cycle, swallows or logs
 * its exceptions, and sends user-visible messages through the shared notifyControl. A change to
 * the configuration file calls ReloadConfiguration, which re-reads the file and restarts the
 * watchers.
 */
namespace Torvemex.VFDBox.VFDService
{
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Common.Xml;
    using Torvemex.VFDBox.Core.Interfaces;
    using Torvemex.VFDBox.Core.Logging;
    using Torvemex.VFDBox.VFDOperationManager;
    using Torvemex.VFDProcess.Core;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// Holds the state that the service's threads share. Watcher objects, the active device record
    /// and one thread field per background job live here, so a thread field that is still null
    /// tells Run that the job has not been started.
    /// </summary>
    internal sealed class PseudoVFDSvc
    {
        #region Class Variables
        /// <summary>
        /// Parsed driver configuration: folder paths, proxy settings, device address and flags.
        /// ReloadConfiguration replaces its Config when the file changes, and the workers read it
        /// again on every pass, so they pick up new values without a restart.
        /// </summary>
        private Torvemex.VFDBox.Common.Xml.DriverAFileConfiguration driverConfig;
        /// <summary>
        /// Watcher for the optional user-configured PDF input and output folders. It is only
        /// created when both folders are set.
        /// </summary>
        private PdfProcessControl pdfFolderControl;
        /// <summary>
        /// Watcher for the fixed database invoice in and out folders. It is always started in Run,
        /// whatever PDF folders are configured.
        /// </summary>
        private PdfProcessControl dbInvoiceControl;
        /// <summary>
        /// Active business device record, read once in Run. Several loops skip their work and only
        /// log while it is null.
        /// </summary>
        private VFDMaster vfdMaster;
        private List<VFDConfig> vfdConfigs;
        private VFD.DBManager.IOperations operations;
        private Thread taxThread;
        private Thread currencyThread;
        private Thread hsCodeThread;
        private Thread jtbTinThread;
        private Thread offlineQrThread;
        private Thread serverMessagingThread;
        private Thread offlineSignThread;
        private Thread downloadUpdateThread;
        private Thread checkUpdateThread;
        private Thread invoicesFolderThread;
        private Thread portInvoicesThread;
        private Thread updateInstallThread;
        private Thread licenseValidationThread;
        private Thread reportingFrequencyThread;
        private Thread closeHourThread;
        private Thread certificateReminderThread;
        /// <summary>
        /// Feature switches that decide which background threads Run starts, plus the RANameShort
        /// value that ValidateLicenses switches on.
        /// </summary>
        private Torvemex.VFDBox.Core.Configuration.Config config = new Torvemex.VFDBox.Core.Configuration.Config();
        /// <summary>
        /// Passed to ValidateLicense on every licence check. Run sets it to true and later
        /// overwrites it with the configured value.
        /// </summary>
        private bool licenseVerificationEnabled;
        /// <summary>
        /// Shared sender of daemon info messages and numeric response codes. Reminder, update,
        /// server-message and upload threads all report through it.
        /// </summary>
        private PdfProcessControl notifyControl;
        private string activeVfdSerial;
        private Torvemex.VFDBox.Core.Interfaces.DataManager dataManager;
        #endregion
        #region Class Constructor
        /// <summary>
        /// Creates the driver configuration object and clears every thread field, so that each
        /// guarded start in Run launches its thread at most once.
        /// </summary>
        public PseudoVFDSvc()
        {
            this.driverConfig = new Torvemex.VFDBox.Common.Xml.DriverAFileConfiguration();
            this.downloadUpdateThread = null;
            this.checkUpdateThread = null;
            this.currencyThread = null;
            this.hsCodeThread = null;
            this.serverMessagingThread = null;
            this.taxThread = null;
            this.offlineQrThread = null;
            this.jtbTinThread = null;
            this.invoicesFolderThread = null;
            this.portInvoicesThread = null;
            this.updateInstallThread = null;
            this.licenseValidationThread = null;
            this.reportingFrequencyThread = null;
            this.closeHourThread = null;
            this.certificateReminderThread = null;
        } 
        #endregion

        /// <summary>
        /// Full path of VFDAdmin.exe in the same directory as the running service assembly.
        /// ReloadConfiguration launches it after restarting the watchers.
        /// </summary>
        public static string AppPath = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "VFDAdmin.exe");
        #region Main Method

        /// <summary>
        /// Represents the entry point for the service. 
        /// </summary>
        internal void StartService(string[] args)
        {
            // Moves all startup work onto its own thread, so StartService returns right away even
            // though Run does blocking database and file work.
            Thread thread = new Thread(new ThreadStart(this.Run));
            thread.Start();
        }

        /// <summary>
        /// Does startup in a fixed order: it logs the environment, initialises services, gets the
        /// operations object, cleans temp images, reads the active device, loads the configuration,
        /// starts the watchers, and then starts the background threads chosen by config.
        /// </summary>
        private void Run()
        {
            VFDLogger.LogDebugMessage("Loading the processes for PRO-VFD");

            VFDLogger.LogDebugMessage(Torvemex.VFDBox.Common.OsUtils.GetOSInfo());
            VFDLogger.LogDebugMessage(string.Format("------- Application running in {0} bit mode --------", Torvemex.VFDBox.Common.OsUtils.IsAppRunning64bit() ? 64 : 32));
            Torvemex.VFDBox.Common.Multilang.Re6Cache.Name = "zimraVfdProMulti_en-us";
            #region Updating Queries
            try
            {
                // Initialisation failures are only logged, so Run continues even if operations and
                // notifyControl stay unset.
                ServiceStarter handler = new ServiceStarter(null);
                handler.Initialize();
                handler.OnLoad();
                this.operations = VFDOperationManager.VfdOperations.GetOperationClass();
                this.notifyControl = new PdfProcessControl(this.operations);
            }
            catch (Exception exception)
            {
                VFDLogger.LogErrorMessage("Unable to Update Queries to New versions with Error:" + exception.Message);
            }
            #endregion Updating Queries
            // Removes leftover .png and .gif files from the temp folder before any new processing
            // can write more.
            CleanTempFiles();

            // Registers license data with the Docotic PDF library before any watcher that handles
            // PDFs is started.
            BitMiracle.Docotic.LicenseManager.AddLicenseData("PDF_LICENSE_KEY_PLACEHOLDER");
            VFD.DBManager.ManageVFDMaster manage = new VFD.DBManager.ManageVFDMaster();
            long status = 0;
            // A non-zero status and a null result are logged separately. Startup continues either
            // way, and the workers check vfdMaster for null on their own.
            this.vfdMaster = manage.GetActiveBusinessTINDetail(out status);
            if (status != 0)
            {
                VFDLogger.LogErrorMessage("Failed to get VFDMaster for this business: status:" + status);
            }
            if (this.vfdMaster == null)
            {
                VFDLogger.LogErrorMessage("Failed to get VFDMaster for this business.");
            }
            // Serial of the currently active device, kept for the service.
            this.activeVfdSerial = manage.GetActiveVFDSerial();
            // Device configurations walked by the reporting, close-hour and certificate threads.
            this.vfdConfigs = new VFD.DBManager.ManageVFDConfig().GetVFDConfigList(out status);
            #region Loading Configurations
            // The first and second database credential entries are passed as the DataManager's two
            // constructor arguments. The watchers below share this DataManager.
            this.dataManager = new Torvemex.VFDBox.Core.Interfaces.DataManager(Torvemex.VFDBox.Common.Global.GetDatabaseCredentials()[0].Value, Torvemex.VFDBox.Common.Global.GetDatabaseCredentials()[1].Value);
            Torvemex.VFDBox.Common.Xml.DataManager manager2 = new Torvemex.VFDBox.Common.Xml.DataManager();
            // Reads the configuration only if the file exists; otherwise driverConfig keeps its
            // defaults.
            if (File.Exists(this.driverConfig.FileName))
            {
                this.driverConfig.Config = manager2.GetDatafromConfig(this.driverConfig.FileName);
            }

            // Turns on file monitoring before the handler is attached. Any later edit to the
            // configuration then raises ConfigChangedEvent, which calls ReloadConfiguration.
            this.driverConfig.MonitorConfigurationChanges(true);
            this.driverConfig.ConfigChangedEvent += new Torvemex.VFDBox.Common.Xml.DriverAFileConfiguration.ConfigurationChangedDelegate(this.ReloadConfiguration);

            VFDLogger.LogInfoMessage(string.Format("Loaded Country code as: {0}-{1}", this.driverConfig.IsoCountryCode.Code, this.driverConfig.IsoCountryCode.FullName));
            // Starts the database invoice watcher with its last argument false, where
            // ReloadConfiguration passes true when it restarts the watcher.
            this.dbInvoiceControl = new PdfProcessControl(true, this.operations);
            this.dbInvoiceControl.StartWatching(this.driverConfig.DirPathDbInvoicesIn, this.driverConfig.DirPathDbInvoicesOut, this.dataManager, this.driverConfig.FilePathLastSigned, false);
            // The PDF folder watcher needs both an input and an output folder; if either one is
            // empty, no watcher is created.
            if (!string.IsNullOrEmpty(this.driverConfig.Config.PdfInputFolder) && !string.IsNullOrEmpty(this.driverConfig.Config.PdfOutputFolder))
            {
                this.pdfFolderControl = new PdfProcessControl(false, this.operations);
                this.pdfFolderControl.StartWatching(this.driverConfig.Config.PdfInputFolder, this.driverConfig.Config.PdfOutputFolder, this.dataManager, this.driverConfig.FilePathLastSigned, false);
            }
            this.licenseVerificationEnabled = true;
            #endregion Loading Configs

            #region Thread Initialization

            // Each guarded start checks the feature flag and whether the thread field is still
            // null, so this block never starts a second copy of a job that Run already started.
            if (this.config.IsGetCurrencyThreadRequired && this.currencyThread == null)
            {
                this.currencyThread = new Thread(new ThreadStart(this.UpdateCurrencyRates));
                this.currencyThread.Start();
            }

            if (this.config.IsGetHSNThreadRequired && this.hsCodeThread == null)
            {
                this.hsCodeThread = new Thread(new ThreadStart(this.UpdateHsCodes));
                this.hsCodeThread.Start();
            }

            if (this.config.IsGetTaxThreadRequired && this.taxThread == null)
            {
                this.taxThread = new Thread(new ThreadStart(this.UpdateTaxes));
                this.taxThread.Start();
            }
            if (this.config.IsOfflineTokenThreadRequired)
            {
                this.offlineQrThread = new Thread(new ThreadStart(this.FetchOfflineQrCodes));
                this.offlineQrThread.Start();
            }
            if (this.config.IsOfflineSignThreadRequired)
            {
                this.offlineSignThread = new Thread(new ThreadStart(this.ProcessOfflineSigning));
                this.offlineSignThread.Start();
            }
            if (this.config.IsGetJTBTINThreadRequired && this.jtbTinThread == null)
            {
                this.jtbTinThread = new Thread(new ThreadStart(this.FetchJtbTins));
                this.jtbTinThread.Start();
            }

            if (this.config.IsServerMessagingThreadRequired && this.serverMessagingThread == null)
            {
                this.serverMessagingThread = new Thread(new ThreadStart(this.ProcessServerMessages));
                this.serverMessagingThread.Start();
            }

            if (this.config.IsLicenseValidationThreadRequired && this.licenseValidationThread == null)
            {
                this.licenseValidationThread = new Thread(new ThreadStart(this.ValidateLicenses));
                this.licenseValidationThread.Start();
            }
            if (this.config.IsReportingFrequencyThreadRequired && this.reportingFrequencyThread == null)
            {
                this.reportingFrequencyThread = new Thread(new ThreadStart(this.ReportFrequencyCheck));
                this.reportingFrequencyThread.Start();
            }

            if (this.config.IsCheckUpdateThreadRequired && this.checkUpdateThread == null)
            {
                this.checkUpdateThread = new Thread(new ThreadStart(this.CheckForUpdates));
                this.checkUpdateThread.Start();
            }

            // A single flag controls two threads: one downloads new versions and one checks
            // whether a downloaded update is ready to install.
            if (this.config.IsDownloadUpdateThreadRequired)
            {
                if (this.downloadUpdateThread == null)
                {
                    this.downloadUpdateThread = new Thread(new ThreadStart(this.DownloadUpdates));
                    this.downloadUpdateThread.Start();
                }
                if (this.updateInstallThread == null)
                {
                    this.updateInstallThread = new Thread(new ThreadStart(this.CheckUpdateInstall));
                    this.updateInstallThread.Start();
                }
            }
            if (this.config.IsNotifyCloseHourThreadRequired && this.closeHourThread == null)
            {
                this.closeHourThread = new Thread(new ThreadStart(this.NotifyCloseHour));
                this.closeHourThread.Start();
            }
            if (this.config.IsCertificateRenewReminderThreadRequired && this.certificateReminderThread == null)
            {
                this.certificateReminderThread = new Thread(new ThreadStart(this.CheckCertificateExpiry));
                this.certificateReminderThread.Start();
            }

            // Replaces the earlier true with the configured value. ValidateLicenses waits two
            // minutes before its first check and then reads the field on every pass.
            this.licenseVerificationEnabled = this.config.IsLicenseVerificatioinThreadRequired;

            if (this.invoicesFolderThread == null)
            {
                if (this.notifyControl == null)
                {
                    this.notifyControl = new PdfProcessControl(this.operations);
                }
                this.invoicesFolderThread = new Thread(new ThreadStart(this.ProcessInvoicesFolder));
                this.invoicesFolderThread.Start();
            }
            // The invoice-folder and port-invoice jobs are started with no config flag. Each runs
            // once to queue files that were already waiting in the input folders.
            if (this.portInvoicesThread == null)
            {
                this.portInvoicesThread = new Thread(new ThreadStart(this.ProcessPortInvoices));
                this.portInvoicesThread.Start();
            }

            #endregion Thread Initialization
        }
        #endregion
        /// <summary>
        /// Waits two minutes, then makes one pass over vfdConfigs. For every entry whose
        /// CurrentFiscalDayStatus is 2 it starts a separate ping thread. Any exception ends the
        /// pass without logging.
        /// </summary>
        public void ReportFrequencyCheck()
        {
            System.Threading.Thread.Sleep(new TimeSpan(0, 2, 0));
            try
            {
                ProxyProperties proxyObj = this.GetProxyProperties();
                foreach (VFDConfig item in this.vfdConfigs)
                {
                    if (item.CurrentFiscalDayStatus == 2)
                    {
                        this.StartPingThread(item, proxyObj);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Runs once, thirty minutes after it starts. It warns about every device certificate whose
        /// expiry date parses and falls less than 15 days from today.
        /// </summary>
        public void CheckCertificateExpiry()
        {
            try
            {
                System.Threading.Thread.Sleep(new System.TimeSpan(0, 30, 0));
                foreach (var _Vmaster in this.vfdConfigs)
                {
                    DateTime output;
                    if (DateTime.TryParse(_Vmaster.CertificateValidTill, out output))
                    {
                        // Compares whole dates only. For example, with today's date and a validity
                        // date ten days later the difference is 10, which is under 15, so the
                        // warning is sent. A date already in the past gives a negative value and
                        // is warned as well.
                        if ((output.Date - DateTime.Now.Date).TotalDays < 15)
                        {
                            var message = "Your certificate( s/n:" + _Vmaster.DeviceSerialNo + " )";
                            message += " will expire on " + _Vmaster.CertificateValidTill + ". Please apply for a new certificate";
                            message += " through PublicPortal";

                            this.notifyControl.NotifyDaemonInfo(message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Starts one ping thread for the given device. A failure to start the thread is swallowed.
        /// </summary>
        private void StartPingThread(VFDConfig _master, ProxyProperties proxyObj)
        {
            try
            {
                Thread thread = new Thread(() => this.PingUntilStopped(_master, proxyObj));
                thread.Start();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Keeps pinging as long as the ping call returns true. The gap between pings is the number
        /// of minutes the server returns in retryAfterMins, so the server sets the pace.
        /// </summary>
        private void PingUntilStopped(VFDConfig _master, ProxyProperties proxyObj)
        {
            string txtMsg;
            while (true)
            {
                string pingStatus;
                int retryAfterMins;
                if (!VfdOperations.ZimraGetPingResponse(_master.TaxPayerTIN, _master.DeviceId, _master.DeviceModelName, _master.DeviceModelVersion, _master.DeviceSerialNo, proxyObj.ProxyAddress, proxyObj.ProxyPasscode, proxyObj.ProxyUserName, out txtMsg, out pingStatus, out retryAfterMins))
                {
                    break;
                }
                Thread.Sleep(new TimeSpan(0, retryAfterMins, 0));
            }
            // Runs only after the ping call returns false. It logs the message returned by that
            // last call.
            VFDLogger.LogErrorMessage(txtMsg);
        }

        /// <summary>
        /// Schedules one delayed reminder thread for each device whose fiscal close time parses and
        /// whose reminder time is still in the future. The call to GetProxyProperties builds a
        /// value that is not used.
        /// </summary>
        private void NotifyCloseHour()
        {
            try
            {
                this.GetProxyProperties();

                foreach (var _master in this.vfdConfigs)
                {
                    string closeHour = _master.CurrentFiscalCloseTime;
                    if (!string.IsNullOrEmpty(closeHour))
                    {
                        DateTime output;
                        if (DateTime.TryParse(closeHour, out output))
                        {
                            // Moves the reminder back from the close time by
                            // TaxpayerDayEndNotificationHours. For example, a close time of 18:00
                            // with 2 hours gives 16:00. A time-only string parses to today's date.
                            DateTime notifyStart = output.AddHours((-1) * _master.TaxpayerDayEndNotificationHours);
                            if (notifyStart > DateTime.Now)
                            {
                                // Continuing the example: at 13:30 the gap to 16:00 is 2 hours 30
                                // minutes. The new thread receives a TimeSpan built from the gap's
                                // Hours, Minutes and Seconds parts and sleeps for that long.
                                TimeSpan timeTo = notifyStart - DateTime.Now;
                                Thread thread = new Thread(() => this.NotifyCloseHourAfter(new TimeSpan(timeTo.Hours, timeTo.Minutes, timeTo.Seconds), _master.DeviceSerialNo, _master.TaxPayerName, closeHour));
                                thread.Start();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sleeps for the given delay, then sends a close-hour notice through notifyControl with
        /// response code -503 and the built message text.
        /// </summary>
        private void NotifyCloseHourAfter(TimeSpan timeTo, string serial, string business, string endTime)
        {
            Thread.Sleep(timeTo);
            string Address = string.Concat(new string[] { "Device ", business, "---- Reporting window for fiscal day", endTime, " will close in next ", serial });
            this.notifyControl.NotifyDaemonResponse(-503L, Address);
        }
        /// <summary>
        /// Deletes .png and .gif files in the temp directory. The extension match is
        /// case-sensitive. If one file cannot be deleted, the error is logged and the loop moves on
        /// to the next file.
        /// </summary>
        public void CleanTempFiles()
        {
            string[] files = Directory.GetFiles(this.driverConfig.DirPathTemp);
            foreach (string file in files)
            {
                if ((Path.GetExtension(file) == ".png") || (Path.GetExtension(file) == ".gif"))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        VFDLogger.LogErrorMessage("Unable to delete: " + file + " with Error: " + ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Asks the download manager to clear unsuccessful download attempts, and only logs any
        /// error.
        /// </summary>
        public void CleanDownloadAttempts()
        {
            try
            {
                VFD.DBManager.ManageDownloadManager manage = new VFD.DBManager.ManageDownloadManager();
                manage.CleanUnsuccessDownloadAttempts();
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("CleanUnsuccessDownloadAttempts: error- " + ex.Message);
            }
        }
        /// <summary>
        /// Stops whichever of the two folder watchers exists. A watcher that was never created is
        /// skipped.
        /// </summary>
        public void StopPdfProcesses()
        {
            if (this.dbInvoiceControl != null)
            {
                this.dbInvoiceControl.StopWatchers();
            }
            if (this.pdfFolderControl != null)
            {
                this.pdfFolderControl.StopWatchers();
            }
        }
        /// <summary>
        /// Handler for configuration file changes. It re-reads the file, stops both watchers,
        /// starts them again on the new paths with the reload flag set to true, and then launches
        /// the admin application.
        /// </summary>
        public void ReloadConfiguration()
        {
            try
            {
                Torvemex.VFDBox.Common.Xml.DataManager manager = new Torvemex.VFDBox.Common.Xml.DataManager();
                this.driverConfig.Config = manager.GetDatafromConfig(this.driverConfig.FileName);
                VFDLogger.LogErrorMessage("Configuration Change Event");
            }
            catch
            {
                VFDLogger.LogErrorMessage(string.Empty);
            }

            try
            {
                VFDLogger.LogErrorMessage("Configuration Change Event");
            }
            catch (Exception exception)
            {
                VFDLogger.LogErrorMessage("Error in Configuration Change Event" + exception.Message + ".");
            }
            // Both watchers are stopped before either one restarts. This keeps the old folder
            // paths from staying watched next to the new ones.
            if (this.dbInvoiceControl != null)
            {
                this.dbInvoiceControl.StopWatchers();
            }
            if (this.pdfFolderControl != null)
            {
                this.pdfFolderControl.StopWatchers();
            }
            #region CP
            if (this.dbInvoiceControl == null)
            {
                this.dbInvoiceControl = new PdfProcessControl(true, this.operations);
            }
            // The database invoice watcher is always restarted, and it is created first if Run
            // never created it.
            this.dbInvoiceControl.StartWatching(this.driverConfig.DirPathDbInvoicesIn, this.driverConfig.DirPathDbInvoicesOut, this.dataManager, this.driverConfig.FilePathLastSigned, true);
            #endregion

            #region VP
            // If the PDF folders were cleared in the new configuration, the PDF watcher was
            // stopped above and is not started again.
            if (!string.IsNullOrEmpty(this.driverConfig.Config.PdfInputFolder) && !string.IsNullOrEmpty(this.driverConfig.Config.PdfOutputFolder))
            {
                if (this.pdfFolderControl == null)
                {
                    this.pdfFolderControl = new PdfProcessControl(false, this.operations);
                }
                this.pdfFolderControl.StartWatching(this.driverConfig.Config.PdfInputFolder, this.driverConfig.Config.PdfOutputFolder, this.dataManager, this.driverConfig.FilePathLastSigned, true);
            }
            #endregion VP

            try
            {
                VFDLogger.LogDebugMessage("Path to go" + AppPath);
                // Opens VFDAdmin.exe after every configuration change. A launch failure is only
                // logged at debug level.
                WindowHelper.WindowHelper.OpenProcess(AppPath);
                VFDLogger.LogDebugMessage("Path went");
            }
            catch (Exception p)
            {
                VFDLogger.LogDebugMessage("Error on Config Change - " + p.Message + ".");
            }

            new Thread(() => 
            {
                Thread.Sleep(5);
            }).Start();
        }

        /// <summary>
        /// Checks for a new software version on a cycle of about 24 hours: it waits three minutes,
        /// runs the check with the current proxy and access settings, logs the version string, and
        /// then sleeps just under 24 hours.
        /// </summary>
        public void CheckForUpdates()
        {
            string downloadLink = null;
            while (true)
            {
                // With no device record the loop retries every minute and never reaches the update
                // check.
                if (this.vfdMaster != null)
                {
                    System.Threading.Thread.Sleep(new System.TimeSpan(0, 3, 0));
                    long num = 0;
                    string newversion = string.Empty;

                    VfdOperations operations = new VfdOperations();
                    ProxyProperties proxyObj = this.GetProxyProperties();
                    operations.CheckIfUpdateAvailable(this.vfdMaster, new VFD.DBManager.OperationInputParams { AccessKey = this.driverConfig.Config.AccessKey, ClientId = this.driverConfig.Config.ClinetId, ProxyAddress = proxyObj.ProxyAddress, ProxyPasscode = proxyObj.ProxyPasscode, ProxyUserName = proxyObj.ProxyUserName }, out num, out newversion, out downloadLink);
                    VFDLogger.LogInfoMessage(newversion);
                    // Three minutes plus 23:57:59 adds up to 24 hours and 58 seconds per full
                    // cycle.
                    System.Threading.Thread.Sleep(new TimeSpan(23, 57, 59));
                }
                else
                {
                    VFDLogger.LogErrorMessage("VFD master object is null. Unable to get Software Version");
                    System.Threading.Thread.Sleep(new TimeSpan(0, 1, 0));
                }
            }
        }
        /// <summary>
        /// Validates licences about every 20 minutes, a 2-minute wait before each check and an
        /// 18-minute wait after it. Only the RANameShort values "AURA" and "FLEETS" trigger a
        /// check; any other value does nothing.
        /// </summary>
        public void ValidateLicenses()
        {
            while (true)
            {
                Thread.Sleep(new TimeSpan(0, 2, 0));
                switch (config.RANameShort)
                {
                    case "AURA":
                        {
                            // For "AURA", licences are validated only when the device is not
                            // connected to a local server, meaning the flag is 0.
                            if (this.driverConfig.Config.IsDeviceConnectedToLocalServer == 0)
                            {
                                ValidateLicensesFor(config.RANameShort);
                            }
                            break;
                        }
                    case "FLEETS":
                        {
                            ValidateLicensesFor(config.RANameShort);
                            break;
                        }
                    default:
                        break;
                }
                Thread.Sleep(new TimeSpan(0, 18, 0));
            }
        }

        /// <summary>
        /// Loads the in-use device records and calls ValidateLicense for each eligible one, passing
        /// the current proxy, device address, port and serial-port settings.
        /// </summary>
        private void ValidateLicensesFor(string RANameShort)
        {
            VFD.DBManager.ManageVFDMaster manage = new VFD.DBManager.ManageVFDMaster();
            List<VFDMaster> collection = new List<VFDMaster>();
            int count;
            collection = manage.VFDList(0, 0, out count, string.Empty, "StatusDesc ='IN-USE'", "1");
            if (collection.Count > 0)
            {
                foreach (VFDMaster master in collection)
                {
                    bool flag = false;
                    // "AURA" devices qualify only when they are registered on the local server and
                    // have a licence expiry value. Every "FLEETS" device qualifies.
                    if (RANameShort == "AURA")
                    {
                        if ((master.IsRegisteredOnLocalServer == "YES") && !string.IsNullOrEmpty(master.SerialLicenseExpiry))
                        {
                            flag = true;
                        }
                    }
                    else if (RANameShort == "FLEETS")
                    {
                        flag = true;
                    }
                    if (flag)
                    {
                        long status;
                        string msg = string.Empty;
                        VfdOperations operations = new VfdOperations();
                        bool IsConnectedOnCom = false;
                        // A config value of exactly 1 means the device is reached over the serial
                        // port. Any other value leaves IsConnectedOnCom false.
                        if (this.driverConfig.Config.IsDeviceConnectedOnSerialPort == 1)
                        {
                            IsConnectedOnCom = true;
                        }
                        bool flag2 = operations.ValidateLicense(master.BusinessTIN, master.RegID, master.VFDSerial, this.GetProxyProperties(), this.driverConfig.Config.DevAdd, this.driverConfig.Config.DevPort, IsConnectedOnCom, this.driverConfig.Config.DeviceSerialPort, this.licenseVerificationEnabled, out status, out msg, false);
                    }
                }
            }        
        }
        /// <summary>
        /// Tries to download a new version about once an hour, a 5-minute wait before each try and
        /// a 55-minute wait after it.
        /// </summary>
        public void DownloadUpdates()
        {
            while (true)
            {
                Thread.Sleep(new TimeSpan(0, 5, 0));
                if (this.vfdMaster != null)
                {
                    VfdOperations operations = new VfdOperations();
                    ProxyProperties proxyObj = this.GetProxyProperties();
                    if (operations.DownloadNewVersion(this.vfdMaster, new VFD.DBManager.OperationInputParams { ProxyAddress = proxyObj.ProxyAddress, ProxyPasscode = proxyObj.ProxyPasscode, ProxyUserName = proxyObj.ProxyUserName, AccessKey = this.driverConfig.Config.AccessKey, ClientId = this.driverConfig.Config.ClinetId }))
                    {
                        // A successful download sends response code -777777. CheckUpdateInstall
                        // sends the same code when an update is ready to install.
                        this.notifyControl.NotifyDaemonResponse(-777777L, null);
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("VFD master object is null. Unable to download new version");
                }

                Thread.Sleep(new TimeSpan(0, 55, 0));
            }
        }
        /// <summary>
        /// Refreshes HS codes once at startup and then about once a day. A failure code is logged
        /// with its lookup text and the loop carries on.
        /// </summary>
        public void UpdateHsCodes()
        {
            while (true)
            {
                if (vfdMaster != null)
                {
                    ProxyProperties proxyObj = this.GetProxyProperties();
                    long errCode = 0;
                    VfdOperations.UpdateHSCodes(vfdMaster, proxyObj, this.driverConfig.Config.IsDeviceConnectedToLocalServer, out errCode, null);
                    if (errCode != 0)
                    {
                        VFDLogger.LogInfoMessage("Failed to update HSCode: " + Torvemex.VFDBox.Common.Global.GetValueofError(errCode) + " status: " + errCode.ToString());
                    }
                }
                else { VFDLogger.LogInfoMessage("VFD master object is null. Unable to Update HSCode."); }

                // The day-long sleep also follows a null device record, so a missing record is
                // only logged again after about a day.
                Thread.Sleep(new TimeSpan(23, 59, 59));
            }
        }
        /// <summary>
        /// Fetches currency conversion rates on the same daily cycle as the HS code refresh, with
        /// the first fetch made at once on start.
        /// </summary>
        public void UpdateCurrencyRates()
        {
            while (true)
            {
                if (vfdMaster != null)
                {
                    ProxyProperties proxyObj = this.GetProxyProperties();
                    long errCode = 0;
                    VfdOperations.GetCurrencyRates(vfdMaster, proxyObj, this.driverConfig.Config.IsDeviceConnectedToLocalServer, out errCode, null);
                    if (errCode != 0)
                    {
                        VFDLogger.LogErrorMessage("Failed to update currency conversion rates");
                        VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(errCode) + " status: " + errCode.ToString());
                    }
                }
                else { VFDLogger.LogInfoMessage("VFD master object is null. Unable to Get currency conversion rates."); }
                Thread.Sleep(new TimeSpan(23, 59, 59));
            }
        }
        /// <summary>
        /// Refreshes tax data on the daily cycle, passing errCode by reference, where the other
        /// refresh calls use an out parameter.
        /// </summary>
        public void UpdateTaxes()
        {
            while (true)
            {
                if (vfdMaster != null)
                {
                    ProxyProperties proxyObj = this.GetProxyProperties();
                    long errCode = 0;
                    VfdOperations.UpdateTaxes(vfdMaster, proxyObj, driverConfig.Config.IsDeviceConnectedToLocalServer, out errCode, null);
                    if (errCode != 0)
                    {
                        VFDLogger.LogInfoMessage("Failed to update Taxes ");
                        VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(errCode) + " status: " + errCode.ToString());
                    }
                }
                else { VFDLogger.LogInfoMessage("VFD master object is null. Unable to Update Tax."); }
                Thread.Sleep(new TimeSpan(23, 59, 59));
            }
        }
        /// <summary>
        /// Checks offline QR code stock every 25 minutes, a 1-minute wait before each pass and a
        /// 24-minute wait after it, across all in-use devices. An exception on one pass is logged
        /// and the next pass still runs.
        /// </summary>
        public void FetchOfflineQrCodes()
        {
            while (true)
            {
                Thread.Sleep(new TimeSpan(0, 1, 0));
                try
                {
                    VFD.DBManager.ManageVFDMaster manage = new VFD.DBManager.ManageVFDMaster();
                    List<VFDMaster> collection = new List<VFDMaster>();
                    int count;
                    collection = manage.VFDList(0, 0, out count, string.Empty, "StatusDesc ='IN-USE'", "1");
                    if (collection.Count > 0)
                    {
                        foreach (VFDMaster master in collection)
                        {
                            // Status 2 is the only value treated as registered here. For any other
                            // status the device is logged as not registered and skipped.
                            if (master.Status == 2)
                            {
                                // Fetches new offline QR codes only when the stock left has fallen
                                // to 40% of the device's QRCount or below.
                                if (IsQrReplenishmentNeeded(master.QRCount, master.BusinessTIN))
                                {
                                    long errCode; ProxyProperties proxyObj = this.GetProxyProperties();
                                    VfdOperations.GetOfflineQRCode(master, proxyObj, this.driverConfig.Config.IsDeviceConnectedToLocalServer, out errCode, null);
                                    if (errCode != 0)
                                    {
                                        VFDLogger.LogErrorMessage("Failed to get offline QR for BT" + master.BusinessTIN + " Error: " + Torvemex.VFDBox.Common.Global.GetValueofError(errCode) + " status: " + errCode.ToString());
                                    }
                                }
                                else
                                {
                                    VFDLogger.LogInfoMessage("No QR code needed for BT" + master.BusinessTIN);
                                }
                            }
                            else
                            {
                                VFDLogger.LogInfoMessage("Device not registered. Can't get QR Code for BT: " + master.BusinessTIN);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    VFDLogger.LogErrorMessage("VFD Master List get Error:" + ex.Message);
                }
                // Waits 24 minutes, which adds to the 1-minute wait at the top of the loop.
                Thread.Sleep(new TimeSpan(0, 24, 0));
            }
        }
        /// <summary>
        /// Waits one minute once, then once a day fetches a unit TIN for each in-use device that
        /// has none.
        /// </summary>
        public void FetchJtbTins()
        {
            Thread.Sleep(new TimeSpan(0, 1, 0));
            while (true)
            {
                try
                {
                    VFD.DBManager.ManageVFDMaster manage = new VFD.DBManager.ManageVFDMaster();
                    List<VFDMaster> collection = new List<VFDMaster>();
                    int count;
                    collection = manage.VFDList(0, 0, out count, string.Empty, "StatusDesc ='IN-USE'", "1");
                    if (collection.Count > 0)
                    {
                        foreach (VFDMaster master in collection)
                        {
                            // A device that already has a JTBTin is skipped and only logged. The
                            // fetch is made only when the field is empty and the device status is
                            // 2.
                            if (string.IsNullOrEmpty(master.JTBTin))
                            {
                                if (master.Status == 2)
                                {
                                    long errCode; ProxyProperties proxyObj = this.GetProxyProperties();
                                    VfdOperations.GetJTBTIN(master, proxyObj, this.driverConfig.Config.IsDeviceConnectedToLocalServer, out errCode, null);
                                    if (errCode != 0)
                                    {
                                        VFDLogger.LogErrorMessage("Failed to get UnitTIN for BT" + master.BusinessTIN + " Error: " + Torvemex.VFDBox.Common.Global.GetValueofError(errCode) + " status: " + errCode.ToString());
                                    }
                                }
                                else
                                {
                                    VFDLogger.LogInfoMessage("Device not registered. Can't get UnitTIN for BT: " + master.BusinessTIN);
                                }
                            }
                            else
                            {
                                VFDLogger.LogInfoMessage("No UnitTIN needed for BT" + master.JTBTin + "--" + master.BusinessTIN);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    VFDLogger.LogErrorMessage("VFD Master List Get Error On GetJTBTIn:" + ex.Message);
                }
                Thread.Sleep(new TimeSpan(23, 59, 59));
            }
        }
        /// <summary>
        /// Every 10 seconds, after a 5-second start delay, sends -999999 when the configured device
        /// address answers a ping, and -888888 when it does not or when no address is set. Errors
        /// are logged and the loop goes on.
        /// </summary>
        public void PingDeviceLoop()
        {
            System.Threading.Thread.Sleep(new System.TimeSpan(0, 0, 5));
            while (true)
            {
                try
                {
                    if (!string.IsNullOrEmpty(this.driverConfig.Config.DevAdd))
                    {
                        if (VfdOperations.PingDevice(this.driverConfig.Config.DevAdd))
                        {
                            this.notifyControl.NotifyDaemonResponse(-999999L, null);
                        }
                        else
                        {
                            this.notifyControl.NotifyDaemonResponse(-888888L, null);
                        }
                    }
                    else
                    {
                        this.notifyControl.NotifyDaemonResponse(-888888L, null);
                    }
                }
                catch (Exception exception)
                {
                    VFDLogger.LogErrorMessage("DeviceConnectionMonitoring Failed with Error:" + exception.Message);
                }
                System.Threading.Thread.Sleep(new System.TimeSpan(0, 0, 10));
            }
        }
        /// <summary>
        /// Builds a new ProxyProperties on each call from the current configuration. The proxy
        /// fields are filled only when IsProxyEnable is exactly 1; otherwise they keep their
        /// default values.
        /// </summary>
        private ProxyProperties GetProxyProperties()
        {
            ProxyProperties objProxyProperties = new ProxyProperties();
            if (this.driverConfig.Config.IsProxyEnable == 1)
            {
                objProxyProperties.ProxyAddress = this.driverConfig.Config.ProxyAddress;
                objProxyProperties.ProxyPasscode = this.driverConfig.Config.ProxyPasscode;
                objProxyProperties.ProxyUserName = this.driverConfig.Config.ProxyUserName;
            }
            return objProxyProperties;
        }
        private string GetDeviceAddress()
        {
            return this.driverConfig.Config.DevAdd;
        }
        public void Noop()
        {
        }
        /// <summary>
        /// Every 20 minutes, for each device returned by the list query, reads the installed
        /// software version and passes it to the server command call. A returned flag makes it send
        /// a maintenance notice.
        /// </summary>
        public void ProcessServerMessages()
        {
            while (true)
            {
                try
                {
                    VFD.DBManager.ManageVFDMaster manage = new VFD.DBManager.ManageVFDMaster();
                    int count;
                    List<VFDMaster> collection = new List<VFDMaster>();
                    // Unlike the other list queries, this one passes 1 as the first argument and
                    // no filter string.
                    collection = manage.VFDList(1, 0, out count, string.Empty, string.Empty, string.Empty);
                    if (collection.Count > 0)
                    {
                        foreach (VFDMaster master in collection)
                        {
                            int iStatus;
                            string version = new VFD.DBManager.ManageDownloadManager().GetCurrentVersion(out iStatus);
                            if (iStatus == 0)
                            {
                                if (!string.IsNullOrEmpty(version))
                                {
                                    ProxyProperties proxyObj = this.GetProxyProperties();
                                    bool flag;
                                    VfdOperations.ProcessServerCommandMessage(master, proxyObj, version, this.driverConfig.Config.IsDeviceConnectedToLocalServer, out flag, this.GetDeviceAddress());
                                    // A true flag sends an info message and then response code
                                    // -300 through notifyControl.
                                    if (flag)
                                    {
                                        this.notifyControl.NotifyDaemonInfo("There may some maintenance work, due to which VAT01 data uploading may be suspended temporarily. Will notify you in case of any update. We apologize for the inconvenience.");
                                        this.notifyControl.NotifyDaemonResponse(-300L, null);
                                    }
                                }
                                else
                                {
                                    VFDLogger.LogErrorMessage("Master object is null. Unable to update Software Version.");
                                }
                            }
                            else
                            {
                                VFDLogger.LogErrorMessage("Unable to get new version.");
                            }
                        }
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("No active vfd device found on this server.");
                    }
                }
                catch (Exception ex)
                {
                    VFDLogger.LogErrorMessage("Server Wait For Command Error:" + ex.Message);
                }
                Thread.Sleep(new TimeSpan(0, 20, 0));
            }
        }

        /// <summary>
        /// Uploads pending receipts every 20 seconds, after an 80-second start delay, for each
        /// active business TIN that the operations object allows to upload.
        /// </summary>
        public void ProcessOfflineSigning()
        {
            System.Threading.Thread.Sleep(new System.TimeSpan(0, 1, 20));

            while (true)
            {
                try
                {
                    // Creates the notifier if startup never created it, so later uploads still
                    // have an object to call.
                    if (this.notifyControl == null)
                    {
                        this.notifyControl = new PdfProcessControl(this.operations);
                    }

                    VFD.DBManager.ManageVFDMaster managevfdmaster = new VFD.DBManager.ManageVFDMaster();
                    List<string> list = new List<string>();
                    list = managevfdmaster.GetActiveBusinessTINList(true);
                    if (list.Count >0)
                    {                        
                        foreach (string businessTIN in list)
                        {
                            // Each TIN is checked separately, so a TIN that is not allowed is
                            // skipped without stopping the upload of the others.
                            if (this.operations.CheckIfLocallyProcessReceiptUploadingIsAllowed(businessTIN))
                            {
                                this.notifyControl.UploadPendingReceipts(businessTIN);
                            }
                        }
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("No active vfd device found on this server.");
                    }
                 
                }
                catch (Exception exception)
                {
                    VFDLogger.LogErrorMessage("Offline sign error - " + exception.Message);
                }
                Thread.Sleep(new TimeSpan(0, 0, 20));
            }      
        }


        /// <summary>
        /// Runs once on start. It queues the PDFs already in the database invoice input folder,
        /// oldest created first, through a new control object.
        /// </summary>
        public void ProcessInvoicesFolder()
        {
            List<string> stringsFromDirectory = this.GetSortedFilePaths(this.driverConfig.DirPathDbInvoicesIn, ".pdf");
            if (stringsFromDirectory.Count > 0)
            {
                PdfProcessControl control = new PdfProcessControl(true, this.operations);
                this.notifyControl.NotifyDaemonInfo("Adding old receipts to processing queue, please wait for few minutes to see updated status.");
                // 0x7d0 milliseconds is 2000 ms, so it waits two seconds after sending the notice
                // and before queueing starts.
                Thread.Sleep(0x7d0);
                foreach (string str in stringsFromDirectory)
                {
                    control.ProcessPortFile(false, str);
                }
            }
        }
        /// <summary>
        /// Runs once on start, like ProcessInvoicesFolder, but for .xml files in the port invoice
        /// input folder. It passes true as the first argument of ProcessPortFile, where the PDF
        /// folder passes false.
        /// </summary>
        public void ProcessPortInvoices()
        {
            List<string> stringsFromDirectory = this.GetSortedFilePaths(this.driverConfig.DirPathPortInvoicesIn, ".xml");
            if (stringsFromDirectory.Count > 0)
            {
                PdfProcessControl control = new PdfProcessControl(true, this.operations);
                this.notifyControl.NotifyDaemonInfo("Adding old receipts to processing queue, please wait for few minutes to see updated status.");
                Thread.Sleep(0x7d0);
                foreach (string str in stringsFromDirectory)
                {
                    control.ProcessPortFile(true, str);
                }
            }
        }
        /// <summary>
        /// Checks about once an hour, a 2-minute wait before each check and a 58-minute wait after
        /// it, whether a downloaded update is ready. If one is, it sends response code -777777.
        /// </summary>
        public void CheckUpdateInstall()
        {
            while (true)
            {
                Thread.Sleep(new TimeSpan(0, 2, 0));
                if (this.vfdMaster != null)
                {
                    try
                    {
                        VFD.DBManager.ManageDownloadManager manage = new VFD.DBManager.ManageDownloadManager();
                        if (manage.IsAnyUpdateReadyToInstall())
                        {
                            this.notifyControl.NotifyDaemonResponse(-777777L, null);
                        }
                    }
                    catch (Exception exception)
                    {
                        VFDLogger.LogErrorMessage("Error in automatic update check." + exception.Message);
                    }
                }
                else
                {
                    VFDLogger.LogInfoMessage("VFD master object is null. Unable to get Software Version");
                }
                Thread.Sleep(new TimeSpan(0, 58, 0));
            }
        }
        /// <summary>
        /// Returns the full paths of the files in path whose extension matches, ordered oldest
        /// created first. If reading the directory fails, for example because it does not exist, it
        /// logs the error and returns an empty list.
        /// </summary>
        public List<string> GetSortedFilePaths(string path, string extension)
        {
            List<string> list = new List<string>();
            try
            {
                FileInfo[] files = new DirectoryInfo(path).GetFiles();
                // Each file's extension is lower-cased before the comparison, so the extension
                // argument must be lower case and include the dot, as in ".pdf".
                var modifiedFiles = System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Where(files, f => f.Extension.ToLower() == extension), d => d.CreationTimeUtc);

                foreach (FileInfo info in modifiedFiles)
                {
                    VFDLogger.LogDebugMessage("PDF: " + info.FullName);
                    list.Add(info.FullName);
                } 
            }
            catch (Exception exception)
            {
                VFDLogger.LogErrorMessage("Error in getting Directory Path :" + exception.Message + " -- " + exception.StackTrace);
            }

            return list;
        }
        /// <summary>
        /// Decides whether the device's stock of unused QR codes is low enough to fetch more. Any
        /// QRCount of zero or below returns false without querying the database.
        /// </summary>
        public bool IsQrReplenishmentNeeded(int qrcount, string businessTIN)
        {
            bool flag = false;
            if (qrcount > 0)
            {
                try
                {
                    int stauts;
                    int num2 = new VFD.DBManager.ManageQRCodes().CountAvailableQR(businessTIN, out stauts);
                    if (stauts == 0)
                    {
                        // The threshold uses integer arithmetic. For example, a qrcount of 250
                        // gives 250*40/100 = 100, so 100 or fewer available codes returns true. A
                        // qrcount of 3 gives 120/100 = 1.
                        int num3 = (qrcount * 40) / 100;
                        if (num2 <= num3)
                        {
                            flag = true;
                        }
                        else
                        {
                            VFDLogger.LogInfoMessage("No need to get QR code for BT" + businessTIN + " as available QR codes are: " + num2.ToString());
                        }
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("Unable to Get Available QRCode Count" + stauts.ToString());
                    }
                }
                catch (Exception ex)
                {
                    VFDLogger.LogErrorMessage("VFD Master List get Error:" + ex.Message);
                }
            }
            return flag;
        }
    }
}
