/*
 * Lays out the driver's folder tree under the base class's DirPath, creates any missing folders,
 * fixes the settings file path and reports when that file is rewritten. The constructor composes
 * every path before creating folders, then points FileName at Config.xml in the driver folder and
 * starts Config with a fresh ConfigDrvA. Listeners subscribe through ConfigChangedEvent.
 * MonitorConfigurationChanges(true) starts a FileSystemWatcher whose Changed events reach
 * OnChanged, which calls the subscribers. Calling it with false stops the watcher and drops every
 * subscriber, so listeners must subscribe again after monitoring is turned back on.
 */
namespace Torvemex.VFDBox.Common.Xml
{
    using System.IO;

    using Torvemex.VFDBox.Core.Logging;

    /// <summary>
    /// This class handles the storage of driver A configuration files
    /// </summary>
    public class DriverAFileConfiguration : SignatureDriversFileConfiguration
    {
        #region private members

        /// <summary>
        /// Starts as a ConfigDrvA with defaults. The Config setter replaces it but neither reloads
        /// from nor saves to FileName.
        /// </summary>
        private ConfigDrvA config = null;
        private string m_FileName;
        private string m_FileName_Safe;
        private IsoCountryCode isoCountryCode;

        private string dirPathDrvA;
        private string dirPathDbModels;
        private string dirPathTraining;
        private string dirPathDbInvoicesIn;
        private string dirPathDbInvoicesInTemp;
        private string dirPathDbInvoicesOut;
        private string dirPathInvoiceCopyIn;
        private string dirPathLog;
        private string dirPathTemp;
        private string dirPathSignedBackup;
        private string dirPathPortInvoicesIn;    // To store PORT service input data
        private string filePathLastSigned;

        /// <summary>
        /// The combined invocation list behind ConfigChangedEvent. It changes only through the
        /// compare-exchange loops below, and turning monitoring off sets it to null.
        /// </summary>
        private ConfigurationChangedDelegate m_InternalDelegate = null;

        /// <summary>
        /// Created together with this object, but its path, filter and handler are set only in
        /// MonitorConfigurationChanges.
        /// </summary>
        private System.IO.FileSystemWatcher m_watcher = new System.IO.FileSystemWatcher();

        /// <summary>
        /// Extension of the configuration file.
        /// </summary>
        private string sExtensionFileName;

        /// <summary>
        /// Driver Configuration file name.
        /// </summary>
        private string sConfigFileName;

        #endregion private members

        #region public members

        /// <summary>
        /// Delegate used to notify configuration changes.
        /// </summary>
        public delegate void ConfigurationChangedDelegate();

        #region constructor

        public DriverAFileConfiguration() : base()
        {
            this.isoCountryCode = new IsoCountryCode(0);
            this.m_InternalDelegate = null;

            // Paths are joined by plain string concatenation, so the result depends on DirPath
            // ending with a separator. With DirPath C:\Data\, the driver folder is
            // C:\Data\DriverA\ and models go to C:\Data\DriverA\DB\Models.
            this.dirPathDrvA = DirPath + @"DriverA\";
            this.dirPathDbModels = this.dirPathDrvA + @"DB\Models";
            this.dirPathTraining = this.dirPathDrvA + @"Training";
            this.dirPathDbInvoicesIn = this.dirPathDrvA + @"DB\InvoicesIn";
            // Processing is nested inside InvoicesIn, so it is built from dirPathDbInvoicesIn and
            // not from the driver folder.
            this.dirPathDbInvoicesInTemp = this.dirPathDbInvoicesIn + @"\Processing";
            this.dirPathDbInvoicesOut = this.dirPathDrvA + @"DB\InvoicesOut";
            this.dirPathLog = this.dirPathDrvA + @"Logs";
            this.dirPathTemp = this.dirPathDrvA + @"DB\Temp";
            this.dirPathSignedBackup = this.dirPathDrvA + @"\SignedBackup";
            this.filePathLastSigned = this.dirPathDrvA + @"\receiptLastSigned.xml";
            this.dirPathInvoiceCopyIn = this.dirPathDrvA + @"InvoiceCopy";
            this.dirPathPortInvoicesIn = this.dirPathDrvA + @"DB\PORTInvoicesIn";

            this.m_FileName_Safe = @"Config";
            this.sExtensionFileName = ".xml";
            // LicenseConfig is exposed only through ConfigfileName; FileName is built from
            // m_FileName_Safe.
            this.sConfigFileName = "LicenseConfig";

            // Create the directory structure
            if (!Directory.Exists(this.dirPathDrvA))
            {
                // Directory.CreateDirectory also creates any missing parents. An IO or permission
                // failure throws out of the constructor, which leaves the object unbuilt.
                Directory.CreateDirectory(this.dirPathDrvA);
            }
            if (!Directory.Exists(this.dirPathDbModels))
            {
                Directory.CreateDirectory(this.dirPathDbModels);
            }
            if (!Directory.Exists(this.dirPathTraining))
            {
                Directory.CreateDirectory(this.dirPathTraining);
            }
            if (!Directory.Exists(this.dirPathDbInvoicesIn))
            {
                Directory.CreateDirectory(this.dirPathDbInvoicesIn);
            }
            if (!Directory.Exists(this.dirPathDbInvoicesOut))
            {
                Directory.CreateDirectory(this.dirPathDbInvoicesOut);
            }
            if (!Directory.Exists(this.dirPathLog))
            {
                Directory.CreateDirectory(this.dirPathLog);
            }
            if (!Directory.Exists(this.dirPathTemp))
            {
                Directory.CreateDirectory(this.dirPathTemp);
            }
            if (!Directory.Exists(this.dirPathInvoiceCopyIn))
            {
                Directory.CreateDirectory(this.dirPathInvoiceCopyIn);
            }
            if (!Directory.Exists(this.dirPathPortInvoicesIn))
            {
                Directory.CreateDirectory(this.dirPathPortInvoicesIn);
            }

            // With DirPath C:\Data\, this gives C:\Data\DriverA\Config.xml, which is the file the
            // watcher later filters on.
            this.m_FileName = this.dirPathDrvA + this.m_FileName_Safe + this.sExtensionFileName;
            this.config = new ConfigDrvA();
        }

        #endregion public members

        #region Properties

        public IsoCountryCode IsoCountryCode
        {
            get { return this.isoCountryCode; }
        }

        /// <summary>
        /// Path to Driver A storage
        /// </summary>
        public string DirPathDrvA
        {
            get { return this.dirPathDrvA; }
        }

        /// <summary>
        /// Path to location of sotred DB models
        /// </summary>
        public string DirPathDbModels
        {
            get { return this.dirPathDbModels; }
        }

        /// <summary>
        /// Path to Training folder
        /// </summary>
        public string DirPathTraining
        {
            get { return this.dirPathTraining; }
        }

        /// <summary>
        /// Path to input location of invoices to sign
        /// </summary>
        public string DirPathDbInvoicesIn
        {
            get { return this.dirPathDbInvoicesIn; }
        }

        /// <summary>
        /// Path to the temporary location for "DirPathDbInvoicesIn"
        /// </summary>
        public string DirPathDbInvoicesInTemp
        {
            get { return this.dirPathDbInvoicesInTemp; }
        }

        /// <summary>
        /// Path to input location of PORT service invoices
        /// </summary>
        public string DirPathPortInvoicesIn
        {
            get { return this.dirPathPortInvoicesIn; }
        }

        /// <summary>
        /// Path to output location of signed invoices
        /// </summary>
        public string DirPathDbInvoicesOut
        {
            get { return this.dirPathDbInvoicesOut; }
        }

        /// <summary>
        /// Path to input location of URL service invoices
        /// </summary>
        public string DirPathInvoiceCopyIn
        {
            get { return this.dirPathInvoiceCopyIn; }
        }

        /// <summary>
        /// Path to location of Driver A log files
        /// </summary>
        public string DirPathLog
        {
            get { return this.dirPathLog; }
        }

        /// <summary>
        /// Path to Driver A temporary storage
        /// </summary>
        public string DirPathTemp
        {
            get { return this.dirPathTemp; }
        }

        /// <summary>
        /// Gets the safe name of the configuration file.
        /// </summary>
        public string SafeFileName
        {
            get { return this.m_FileName_Safe; }
        }


        public string FileName
        {
            get { return this.m_FileName; }
        }

        /// <summary>
        /// Gets extension of the config file.
        /// </summary>
        public string ConfigfileExtension
        {
            get { return this.sExtensionFileName; }
        }

        /// <summary>
        /// Gets license config file name.
        /// </summary>
        public string ConfigfileName
        {
            get { return this.sConfigFileName; }
        }

        /// <summary>
        /// Path to the backup location of signed receipts
        /// </summary>
        public string DirPathSignedBackup
        {
            get { return this.dirPathSignedBackup; }
        }

        public string FilePathLastSigned
        {
            get { return this.filePathLastSigned; }
        }

        public ConfigDrvA Config
        {
            get { return this.config; }
            set { this.config = value; }
        }
        #endregion Properties

        #endregion public members

        #region Events

        /// <summary>
        /// Event used to notify configuration changes.
        /// </summary>
        public event ConfigurationChangedDelegate ConfigChangedEvent
        {
            // Lock-free subscription: read the current list, build a combined list, and store it
            // only if no other thread replaced the list in the meantime; otherwise retry with the
            // newer list.
            add
            {
                ConfigurationChangedDelegate oldEvent;
                ConfigurationChangedDelegate origEvent;

                do
                {
                    oldEvent = m_InternalDelegate;

                    ConfigurationChangedDelegate newEvent = (ConfigurationChangedDelegate)System.Delegate.Combine(oldEvent, value);

                    origEvent = System.Threading.Interlocked.CompareExchange<ConfigurationChangedDelegate>(ref m_InternalDelegate, newEvent, oldEvent);
                } while (origEvent != oldEvent);
            }

            // Uses the same retry loop as add. Removing a handler that is not subscribed leaves
            // the list as it was.
            remove
            {
                ConfigurationChangedDelegate oldEvent;
                ConfigurationChangedDelegate origEvent;

                do
                {
                    oldEvent = m_InternalDelegate;
                    ConfigurationChangedDelegate newEvent = (ConfigurationChangedDelegate)System.Delegate.Remove(oldEvent, value);
                    origEvent = System.Threading.Interlocked.CompareExchange<ConfigurationChangedDelegate>(ref m_InternalDelegate, newEvent, oldEvent);
                } while (origEvent != oldEvent);
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Set configuration file monitoring on/off.
        /// </summary>
        /// <param name="enable">True to enable monitoring</param>
        public void MonitorConfigurationChanges(bool enable)
        {
            if (enable)
            {
                // The watcher watches the settings file's folder, filtered to that file's name, so
                // writes to other files in the driver folder raise nothing.
                m_watcher.Path = System.IO.Path.GetDirectoryName(m_FileName);
                // Only changes to the last-write time are watched. A single save often raises more
                // than one Changed event, so subscribers may run several times per save.
                m_watcher.NotifyFilter = NotifyFilters.LastWrite;

                m_watcher.Filter = System.IO.Path.GetFileName(m_FileName);
                m_watcher.Changed -= new FileSystemEventHandler(OnChanged);
                m_watcher.Changed += new FileSystemEventHandler(OnChanged);

                // Path must name an existing folder, or FileSystemWatcher throws; the constructor
                // has already created that folder.
                m_watcher.EnableRaisingEvents = true;
            }
            else
            {
                if (m_watcher != null)
                {
                    m_watcher.EnableRaisingEvents = false;
                }
                // This clears every subscriber as well as stopping delivery.
                m_InternalDelegate = null;
            }
        }

        /// <summary>
        /// Event handler that is invoked when a change occurs in the configuration file.
        /// </summary>
        /// <param name="sender">Change notification sender.</param>
        /// <param name="e">Change event arguments.</param>
        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            // Runs on a watcher thread rather than the thread that enabled monitoring, so
            // subscribers must handle any thread switching themselves.
            VFDLogger.LogInfoMessage(@"Configuration file change notification.");

            ConfigurationChangedDelegate handler = m_InternalDelegate;
            if (handler != null)
            {
                handler();
            }
        }

        #endregion methods

    }
}
