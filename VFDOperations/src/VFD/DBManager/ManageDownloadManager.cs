/*
 * Tracks downloaded software versions in the common database: what is current, what is ready to
 * install, and which rows count as ignored, active or failed. Every method fetches the
 * common-database wrapper from GlobalDBManager, calls one query and turns its row count and error
 * code into a result, logging where noted. GetVersionNameToDownload depends on UpdateVersionStatus
 * to mark every older candidate with status -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class ManageDownloadManager
    {
        public ManageDownloadManager()
        {}

        /// <summary>
        /// Overload without error reporting; the other overload also logs when nError is non-zero.
        /// </summary>
        public string GetVersion(int Status)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetVersionName(Status);
        }

        public string GetVersion(int Status, out int nError)
        {
            string version = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetVersionName(Status, out nError);
            if (nError != 0)
            {
                VFDLogger.LogErrorMessage("Fetching version name fails.");
            }
            return version;
        }

        public DownloadManager GetVersionDetails(int status, out int nError)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetVersionDetails(status, out nError);
        }

        public string GetDownloadedFileNameFromDB()
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetDownloadedFileNameFromDb();
        }

        public int DeleteVersion(string version, out int nError)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).DeleteVersion(version, out nError);
        }

        public DownloadManager GetVersionDetailsByVersion(string Version, out int nError)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetVersionDetailsByVersion(Version, out nError);
        }

        public string GetCurrentVersion()
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetCurrentVersion();
        }

        public string GetCurrentVersion(out int nError)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetCurrentVersion(out nError);
        }

        /// <summary>
        /// True only when at least one row changed, so an unknown Version returns false.
        /// </summary>
        public bool UpdateVersionStatus(string Version, int Status)
        {
            bool isSucceeded = false;
            if (GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).UpdateVersionStatus(Version, Status) > 0)
            {
                isSucceeded = true;
            }
            return isSucceeded;
        }

        /// <summary>
        /// Returns the wrapper's row count unchanged; the log line only records whether any rows
        /// were affected.
        /// </summary>
        public int IgnorePreviousDownloadedVersion()
        {
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).IgnorePreviousDownloadedVersion();
            if (value > 0)
            {
                VFDLogger.LogInfoMessage("Previous downloaded versions ignored.");
            }
            else
            {
                VFDLogger.LogInfoMessage("No previous downloaded version to ignore.");
            }
            return value;
        }

        /// <summary>
        /// Returns whatever single name the wrapper gives, without the status updates that
        /// GetVersionNameToDownload performs.
        /// </summary>
        public string GetVersionNameToDownload1(out int nError)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetVersionNameToDownload(out nError);
        }

        /// <summary>
        /// Picks the highest candidate version and marks each other candidate with status -1.
        /// </summary>
        public string GetVersionNameToDownload(out int nError)
        {
            List<Version> lstVersions = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetVersionNamesToDownload(out nError);
            // An error, a null list or an empty list all give string.Empty, and no statuses are
            // changed.
            if (nError != 0 || lstVersions == null || lstVersions.Count == 0)
            {
                return string.Empty;
            }
            // System.Version compares by number, part by part. For example, from 1.2.0 and 1.10.0
            // the result is 1.10.0, and 1.2.0 then gets status -1.
            Version latestVersion = lstVersions.Max();
            string versionName = latestVersion.ToString();
            foreach (Version objVersion in lstVersions)
            {
                // Version's != compares values, so a duplicate of the latest version is also
                // skipped. A failed status update is only logged and does not stop the loop or
                // change the returned name.
                if (objVersion != latestVersion && !UpdateVersionStatus(objVersion.ToString(), -1))
                {
                    VFDLogger.LogErrorMessage("Status of version: " + objVersion.ToString() + " not updated.");
                }
            }
            return versionName;
        }

        /// <summary>
        /// True only when nError is 0 and the wrapper returns exactly 1; a count of 2 or any error
        /// gives false.
        /// </summary>
        public bool CheckForAlreadyEntered(string Version, out int nError)
        {
            bool isAvailable = false;
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).IsVersionAvailableInDB(Version, out nError);
            if (nError == 0)
            {
                isAvailable = value == 1;
            }
            return isAvailable;
        }

        /// <summary>
        /// Success depends only on nError. Zero affected rows still returns true, with an info log
        /// entry.
        /// </summary>
        public bool IgnorePreviousInstalledVersion(string Version, out int nError)
        {
            bool isSucceeded = false;
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).IgnorePreviousInstalledVersion(Version, out nError);
            if (nError == 0)
            {
                isSucceeded = true;
                if (value <= 0)
                {
                    VFDLogger.LogInfoMessage("No previous installed version to ignore.");
                }
            }
            return isSucceeded;
        }

        /// <summary>
        /// Same rule as IgnorePreviousInstalledVersion: with nError 0 the result is true even when
        /// no rows changed.
        /// </summary>
        public bool IgnorePrivousAvailableVersion(out int nError)
        {
            bool isSucceeded = false;
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).IgnorePrivousAvailableVersion(out nError);
            if (nError == 0)
            {
                isSucceeded = true;
                if (value <= 0)
                {
                    VFDLogger.LogInfoMessage("No previous available version to ignore.");
                }
            }
            return isSucceeded;
        }

        /// <summary>
        /// Needs both nError 0 and at least one row changed, so an unknown version returns false.
        /// </summary>
        public bool MakeVersionActive(string version, out int nError)
        {
            bool isSucceeded = false;
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).MakeVersionActive(version, out nError);
            if (nError == 0 && value > 0)
            {
                isSucceeded = true;
            }
            return isSucceeded;
        }

        /// <summary>
        /// True only when the insert reports no error and at least one row.
        /// </summary>
        public bool AddVersionInfo(DownloadManager objDownloadmanager, out int nError)
        {
            bool isSucceeded = false;
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).InsertDownloadManager(objDownloadmanager, out nError);
            if (nError == 0 && value > 0)
            {
                isSucceeded = true;
            }
            return isSucceeded;
        }

        /// <summary>
        /// The affected-row count is logged but not returned; a database error is logged with its
        /// text and code.
        /// </summary>
        public bool CleanFailedAttempts()
        {
            bool isSucceeded = false;
            int nError;
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).CleanFailedAttempts(out nError);
            if (nError == 0)
            {
                VFDLogger.LogInfoMessage("Failed attempts cleaned. Rows affected : " + value);
                isSucceeded = true;
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " . Error Code : " + nError);
            }
            return isSucceeded;
        }

        /// <summary>
        /// Calls the same CleanFailedAttempts query as CleanFailedAttempts, with the same logging
        /// and result.
        /// </summary>
        public bool CleanUnsuccessAttempts()
        {
            bool isSucceeded = false;
            int nError;
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).CleanFailedAttempts(out nError);
            if (nError == 0)
            {
                VFDLogger.LogInfoMessage("Failed attempts cleaned. Rows affected : " + value);
                isSucceeded = true;
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " . Error Code : " + nError);
            }
            return isSucceeded;
        }

        /// <summary>
        /// Clears unsuccessful download attempts through a separate query, following the same
        /// success and logging rules.
        /// </summary>
        public bool CleanUnsuccessDownloadAttempts()
        {
            bool isSucceeded = false;
            int nError;
            int value = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).CleanUnSuccessFullDownloadAttempt(out nError);
            if (nError == 0)
            {
                VFDLogger.LogInfoMessage("Unsuccessful download attempts cleaned. Rows affected : " + value);
                isSucceeded = true;
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " . Error Code : " + nError);
            }
            return isSucceeded;
        }

        /// <summary>
        /// The wrapper's boolean is returned even after an error, so a non-zero nError is visible
        /// only in the log.
        /// </summary>
        public bool IsAnyUpdateReadyToInstall()
        {
            int nError;
            bool isReady = GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).IsAnyUpdateReadyForInstall(out nError);
            if (nError != 0)
            {
                VFDLogger.LogErrorMessage("Checking for update ready to install fails.");
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " . Error Code : " + nError);
            }
            return isReady;
        }
    }
}
