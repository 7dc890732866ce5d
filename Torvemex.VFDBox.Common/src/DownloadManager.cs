/*
 * Describes one downloadable file by name, version and date, with an integer status and active
 * flag, and defines the integer codes for those states.
 */
namespace Torvemex.VFDBox.Common
{
    using System;

    public class DownloadManager
    {
        /// <summary>
        /// Codes -1 to 2 (IGNORE, OLD_VERSION, DONE, AVAIALABLE) sort a version, while codes 3 to 8
        /// follow a download from permission granted through the install result.
        /// </summary>
        public const int AVAIALABLE = 2;
        public const int DONE = 1;
        private string date;
        private string fileName;
        public const int IGNORE = -1;
        private int isActive;
        public const int OLD_VERSION = 0;
        /// <summary>
        /// Status and IsActive accept any int; nothing restricts them to the constants above.
        /// </summary>
        private int status;
        public const int DOWNLOAD_COMPLETED = 6;
        public const int DOWNLOAD_PERSMISSION_GRANTED = 3;
        public const int DOWNLOAD_STARTED = 4;
        public const int DOWNLOADING_FAILED = 5;
        public const int INSTALLATION_FAILED = 8;
        public const int INSTALLED_SUCCESSFULLY = 7;
        private string version;

        public string Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        public string FIleName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        public int IsActive
        {
            get { return this.isActive; }
            set { this.isActive = value; }
        }

        public int Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }
    }
}
