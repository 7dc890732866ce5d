/*
 * Asks an update server whether a newer client version exists, then downloads and verifies the
 * files it lists. UpdateAvailable and DownloadUpdateFiles both go through CheckUpdate, which posts
 * to AppUpdate/CheckUpdate, reads the XML reply into _RemoteVersion and lstUpdateFiles, and
 * compares versions. DownloadUpdate then fetches each listed file in ranges from
 * AppDownload/DownloadFile and checks its SHA-1 digest, allowing up to three attempts per file.
 * The two public fields are the state shared between these steps and last as long as the instance,
 * so a later check on the same object adds to the file list instead of replacing it. Result codes
 * are 10001 for a missing client version, 10003 for an unusable reply, 10004 for repeated hash
 * mismatches, 10005 for an empty file list or nothing newer to download and -9991 for path or
 * file errors; other codes come from Core.Global.SendRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;

namespace Torvemex.VFDProcess.CoreClasses
{
    public class AppUpdator
    {

        #region private variables

        /// <summary>
        /// Set only by ParseResponse and never cleared. A value from an earlier reply on the same
        /// instance stays until a later reply carries a non-blank version. PerformDownload sends it
        /// as the version query parameter.
        /// </summary>
        public string _RemoteVersion;
        /// <summary>
        /// Filled by ParseResponse and never cleared. A file whose name and checksum both match an
        /// existing entry is not added again, but the same name with a new checksum gets a second
        /// entry.
        /// </summary>
        public List<UpdateFiles> lstUpdateFiles;

        #endregion

        #region constructor
        public AppUpdator()
        {
            lstUpdateFiles = new List<UpdateFiles>();
            _RemoteVersion = string.Empty;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Returns true only when the server's version is newer than the client version; nError is
        /// widened from CheckUpdate's int. A false result with nError 0 can also mean the server
        /// answered but offered nothing newer.
        /// </summary>
        public bool UpdateAvailable(string RequestURL, Core.UpdateRequestParams objRequestParams, Core.ProxyProperties objProxyProperties, ref List<Core.LogData> Logs, out long nError)
        {
            int nCheckError;
            bool bUpdateAvailable = CheckUpdate(RequestURL, objRequestParams, objProxyProperties, ref Logs, out nCheckError);
            nError = nCheckError;
            return bUpdateAvailable;
        }

        #region Utility methods

        private bool CheckUpdate(string RequestURL, Core.UpdateRequestParams objRequestParams, Core.ProxyProperties objProxyProperties, ref List<Core.LogData> Logs, out int nError)
        {
            // Checked before any network call, because the client version is both a request header
            // and the baseline for the comparison.
            if (string.IsNullOrWhiteSpace(objRequestParams.ClientVersion))
            {
                nError = 10001;
                return false;
            }
            // IsNonNTR picks TAXPAYER and otherwise NTR, so None is only the starting value. The
            // choice reaches the server as the key query parameter through GetOSType.
            ClientSetupType objClientSetupType = ClientSetupType.None;
            if (objRequestParams.IsNonNTR)
                objClientSetupType = ClientSetupType.TAXPAYER;
            else
                objClientSetupType = ClientSetupType.NTR;
            string strServerRes = string.Empty;
            string strResponse = PerformWebRequest(RequestURL, objRequestParams, objClientSetupType, objProxyProperties, ref Logs, out nError, out strServerRes);
            // On an empty reply nError keeps whatever PerformWebRequest set; this method assigns
            // no code of its own here.
            if (string.IsNullOrWhiteSpace(strResponse))
            {
                Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "CheckUpdate request : Server response is empty"));
                return false;
            }
            bool bParsing = ParseResponse(strResponse, ref Logs);
            if (!bParsing)
            {
                Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "CheckUpdate request : Issue while parsing response."));
                nError = 10003;
                return false;
            }
            nError = 0;
            // The versions are compared part by part as numbers, so remote "1.10" is newer than
            // client "1.9".
            if (new Version(_RemoteVersion) > new Version(objRequestParams.ClientVersion))
                return true;
            else
            {
                Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Remote version available is not greater than current version."));
                return false;
            }
        }

        /// <summary>
        /// Builds the check request. Credentials and the version go as headers, with Serial added
        /// only when a VFD serial is present, and the version plus the setup key go as query
        /// parameters. Returns the decoded reply text, or null when the request failed.
        /// </summary>
        private string PerformWebRequest(string url, Core.UpdateRequestParams objRequestParameters, ClientSetupType eClientSetupType, Core.ProxyProperties objProxyProperties, ref List<Core.LogData> Logs, out int nError, out string strServerRes)
        {
            Dictionary<string, string> dicHeader = new Dictionary<string, string>();
            dicHeader.Add("AuthToken", objRequestParameters.AuthToken);
            dicHeader.Add("ClientVersion", objRequestParameters.ClientVersion);
            dicHeader.Add("AuthKey", objRequestParameters.AuthKey);
            dicHeader.Add("ClientID", objRequestParameters.ClientID);
            if (!string.IsNullOrWhiteSpace(objRequestParameters.VFDSerial))
                dicHeader.Add("Serial", objRequestParameters.VFDSerial);

            Dictionary<string, string> dicqueryParameters = new Dictionary<string, string>();
            dicqueryParameters.Add("version", objRequestParameters.ClientVersion);
            dicqueryParameters.Add("key", GetOSType(eClientSetupType));
            strServerRes = string.Empty;
            long nTime;
            // Only a positive nError or null bytes count as failure here; a zero or negative
            // nError that comes with a body is passed on as text.
            byte[] byRes = Core.Global.SendRequest(url, "AppUpdate/CheckUpdate", new byte[0], "application/x-www-form-urlencoded", dicHeader, dicqueryParameters, "POST", objProxyProperties, objRequestParameters.LicenseExpiryDate, ref Logs, out nError,out nTime, true, out strServerRes);
            if ((nError > 0) || (byRes == null))
            {
                Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Error in http response, nError=" + nError));
                return null;
            }
            return Core.Global.GetString(byRes);
        }

        /// <summary>
        /// Reads a psHistory reply into _RemoteVersion and lstUpdateFiles. Returns true only when a
        /// version and at least one file with a checksum are both present after the walk.
        /// </summary>
        private bool ParseResponse(string data, ref List<Core.LogData> Logs)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the parser does not fetch external entities or DTDs that the
                // reply refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(data);

                // Access the root node
                XmlElement root = xmlDoc.DocumentElement;
                // Lower-casing the name makes the root-name check case-insensitive; the root is then
                // selected by its own spelling, such as psHistory.
                string strRoot = root.Name.ToLower();
                if (strRoot != "pshistory")
                {
                    Logs.Add(new Core.LogData(Core.LogLevel.ERROR,
                        "Root node is not psHistory : " + root));
                    return false;
                }

                XmlNodeList nodeList = xmlDoc.SelectNodes(root.Name);
                if (nodeList == null || nodeList.Count < 1)
                {
                    Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "No child nodes in root node found."));
                    return false;
                }
                // Each of these names is searched with a "ps" prefix under the root.
                string[] strArr = new string[] { "version", "sqlupdate" };
                // Iterate through all node
                foreach (XmlNode node in nodeList)
                {
                    foreach (string str in strArr)
                    {
                        foreach (XmlNode cNode in node.SelectNodes("ps" + str.ToLower()))
                        {
                            if (cNode.Name.ToLower() == "psversion"
                                && !string.IsNullOrWhiteSpace(cNode.InnerText))
                                this._RemoteVersion = cNode.InnerText;
                            else if (cNode.Name.ToLower() == "pssqlupdate")
                            {
                                // Within one sqlupdate element the last file child and the last
                                // checksum child win; children with other names are ignored.
                                XmlNodeList cNodeList = cNode.ChildNodes;
                                string strFileName = null;
                                string strChecksum = null;
                                foreach (XmlNode nd in cNodeList)
                                {
                                    switch (nd.Name.ToLower())
                                    {
                                        case "file":
                                            strFileName = nd.InnerText;
                                            break;
                                        case "checksum":
                                            strChecksum = nd.InnerText;
                                            break;
                                    }
                                }
                                // An entry needs both a non-blank file name and a non-blank
                                // checksum. bFound stays true unless the same pair is already
                                // listed, and only then is the entry added.
                                if (!string.IsNullOrWhiteSpace(strFileName) && !string.IsNullOrWhiteSpace(strChecksum))
                                {
                                    bool bFound = true;
                                    if (lstUpdateFiles.Count != 0)
                                    {
                                        foreach (UpdateFiles item in lstUpdateFiles)
                                        {
                                            if (item.Filename == strFileName && item.Checksum == strChecksum)
                                            {
                                                bFound = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (bFound)
                                        lstUpdateFiles.Add(new UpdateFiles(strFileName, strChecksum));
                                }
                            }
                        }
                    }
                }
                // A reply with a version but no files, or with files but no version, counts as a
                // parse failure, which CheckUpdate reports as 10003.
                if (!string.IsNullOrWhiteSpace(_RemoteVersion) && lstUpdateFiles.Count > 0)
                {
                    return true;
                }
                else
                {
                    Logs.Add(new Core.LogData(Core.LogLevel.ERROR,
                                "Version or File options with checksum is not available"));
                    return false;
                }
            }
            catch (Exception Exp)
            {
                // Malformed XML, or any other exception while walking the reply, is logged and
                // returned as a parse failure instead of being thrown.
                Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Exception while parsing response:" + Exp.Message));
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Returns 0 once every listed file has been downloaded and its checksum has matched;
        /// otherwise returns the first error code met.
        /// </summary>
        public int DownloadUpdateFiles(string RequestURL, string CheckUpdateURL, Core.DownloadRequestParams objRequestParams, Core.ProxyProperties objProxyProperties, ref List<Core.LogData> Logs)
        {
            return DownloadUpdate(RequestURL, CheckUpdateURL, objRequestParams, objProxyProperties, ref Logs);
        }

        /// <summary>
        /// Runs CheckUpdate again against CheckUpdateURL first, so that _RemoteVersion and the file
        /// list are set, and uses the download parameters as the check parameters.
        /// </summary>
        private int DownloadUpdate(string RequestUrl, string CheckUpdateURL, Core.DownloadRequestParams objRequestParams, Core.ProxyProperties objProxyProperties, ref List<Core.LogData> Logs)
        {
            int nError;
            bool bCheckUpdate = CheckUpdate(CheckUpdateURL, objRequestParams, objProxyProperties, ref Logs, out nError);
            if (!bCheckUpdate)
            {
                Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Error in check update,nError=" + nError));
                // A check that found nothing newer, or no reply, has nothing to download.
                return nError != 0 ? nError : 10005;
            }
            if (lstUpdateFiles.Count > 0)
            {
                foreach (UpdateFiles item in lstUpdateFiles)
                {
                    // i is declared outside the loop so that its final value shows the outcome: a
                    // break leaves it below 3, while three checksum mismatches leave it at 3.
                    int i = 0;
                    for (; i < 3; i++)
                    {
                        string strFilePath = PerformDownload(RequestUrl, objRequestParams, objProxyProperties, item.Filename, ref Logs, out nError);
                        // A request or write failure ends the whole download at once, with no
                        // retry; only checksum mismatches are retried. Files already fetched stay
                        // on disk.
                        if (nError != 0 || string.IsNullOrWhiteSpace(strFilePath))
                        {
                            Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Issue while downloading file:" + nError));
                            return nError;
                        }
                        else
                        {
                            bool result = CheckIntegerityOfDownload(item.Checksum, strFilePath);
                            if (result)
                                break;
                            Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Download Attempt " + (i + 1) + "," + item.Filename));
                        }
                    }
                    if (i == 3)
                    {
                        Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Failed attempt to download the update (3 times)"));
                        return 10004;
                    }
                }
                return 0;
            }
            else
                return 10005;
        }

        /// <summary>
        /// Downloads one file into BasePathToDownload in ranges and returns its path, or returns
        /// null with nError set. The version query parameter comes from _RemoteVersion, so a check
        /// must have run first.
        /// </summary>
        private string PerformDownload(string RequestUrl, Core.DownloadRequestParams objRequestParams, Core.ProxyProperties objProxyProperties, string FileName, ref List<Core.LogData> Logs, out int nError)
        {
            Dictionary<string, string> dicHeader = new Dictionary<string, string>();
            dicHeader.Add("AuthToken", objRequestParams.AuthToken);
            dicHeader.Add("ClientVersion", objRequestParams.ClientVersion);
            if (!string.IsNullOrWhiteSpace(objRequestParams.VFDSerial))
                dicHeader.Add("Serial", objRequestParams.VFDSerial);

            Dictionary<string, string> dicQueryParams = new Dictionary<string, string>();
            dicQueryParams.Add("filename", FileName);
            dicQueryParams.Add("version", _RemoteVersion);
            dicHeader.Add("AuthKey", objRequestParams.AuthKey);
            dicHeader.Add("ClientID", objRequestParams.ClientID);
            ClientSetupType eClientSetupType;
            if (objRequestParams.IsNonNTR)
                eClientSetupType = ClientSetupType.TAXPAYER;
            else
                eClientSetupType = ClientSetupType.NTR;
            dicQueryParams.Add("key", GetOSType(eClientSetupType));
            // Chunks are 32768 bytes. nContShiftOffset is the first byte of the next range and
            // nRangeStart is its last byte, starting at 0 and 32767.
            long nRangeEnd = 32768;
            long nRangeStart = nRangeEnd - 1;
            long nContLength = 0;
            long nContEndOffset = 0;
            long nContShiftOffset = 0;
            byte[] byResponse = null;
            if (!Directory.Exists(objRequestParams.BasePathToDownload))
                Directory.CreateDirectory(objRequestParams.BasePathToDownload);
            string strFilePath = Path.Combine(objRequestParams.BasePathToDownload, FileName);
            // A file name such as "..\x.dll" resolves outside the folder and is rejected with
            // -9991 before any file is created, though the folder itself may already have been
            // created above.
            if (!IsPathInsideFolder(objRequestParams.BasePathToDownload, strFilePath))
            {
                Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Update file name points outside the download folder: " + FileName));
                nError = -9991;
                return null;
            }
            string strServerRes = string.Empty;
            try
            {
                // File.Create truncates any earlier copy, so a retry starts from an empty file.
                using (FileStream fs = File.Create(strFilePath, 32768))
                {
                    do
                    {
                        byResponse = Core.Global.SendRequest(RequestUrl, "AppDownload/DownloadFile", new byte[0], "application/x-www-form-urlencoded", dicHeader, dicQueryParams, "POST", objProxyProperties, objRequestParams.LicenseExpiryDate, ref Logs, out nError, out nContLength, true,out strServerRes, nContShiftOffset, nRangeStart);
                        if ((nError > 0) || (byResponse == null || byResponse.Length < 1))
                        {
                            Logs.Add(new Core.LogData(Core.LogLevel.ERROR, "Error in http response, nError=" + nError));
                            return null;
                        }
                        // If SendRequest reports the full file size in nContLength on every call,
                        // a 70000-byte file is fetched as 0-32767, 32768-65535 and 65536-69999.
                        // The remaining count drops to 37232 and then 4464, and the last range
                        // shrinks to 4464 bytes. A file under 32768 bytes is fetched as a single
                        // range of its own length.
                        if (nContLength < nRangeEnd)
                        {
                            nRangeStart = nContLength - 1;
                            nRangeEnd = nContLength;
                        }
                        nContEndOffset = nRangeStart + 1;
                        nContLength = nContLength - nContEndOffset;
                        nContShiftOffset = nRangeStart + 1;
                        // Write assumes the reply holds at least nRangeEnd bytes; a shorter reply
                        // throws and ends as -9991.
                        fs.Write(byResponse, 0, Convert.ToInt32(nRangeEnd));
                        if (nContLength < nRangeEnd)
                            nRangeEnd = nContLength;
                        nRangeStart = nRangeStart + nRangeEnd;
                    } while (nContLength > 0);
                    return strFilePath;
                }
            }
            catch (Exception)
            {
                // Any exception in the request or write loop leaves a partly written file behind
                // and returns -9991.
                nError = -9991;
                return null;
            }

        }

        /// <summary>
        /// Resolves both paths to full form and checks that the file lies under the base folder. An
        /// empty base means the current directory, and any path error returns false.
        /// </summary>
        private static bool IsPathInsideFolder(string basePath, string filePath)
        {
            try
            {
                string strBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
                // The trailing separator stops a sibling path such as C:\dl2\a.dll from passing as
                // inside C:\dl.
                if (!strBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    strBase += Path.DirectorySeparatorChar;
                string strFull = Path.GetFullPath(filePath);
                // The comparison is ordinal and ignores case, matching how Windows compares paths.
                return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps OS width and setup type to the key query value: NTR gives "4" on 64-bit and "3" on
        /// 32-bit, and the taxpayer setup gives "7" and "6". For example, a taxpayer install on
        /// 64-bit Windows sends "7".
        /// </summary>
        private string GetOSType(ClientSetupType eClientSetupType)
        {
            short nOSBit;
            bool bIsNTR = eClientSetupType == ClientSetupType.NTR ? true : false;
            if (Core.OsUtils.Is64bitOS())
            {
                if (bIsNTR)
                    nOSBit = 4;
                else
                    nOSBit = 7;
            }
            else
            {
                if (bIsNTR)
                    nOSBit = 3;
                else
                    nOSBit = 6;
            }
            return nOSBit.ToString();
        }
        /// <summary>
        /// The comparison is ordinal and case-sensitive, and GetSha1Hash yields 40 upper-case hex
        /// digits, so the server checksum must be in the same form to match.
        /// </summary>
        private bool CheckIntegerityOfDownload(string checkSum, string strFilePath)
        {
            string strNewCheckSum = GetSha1Hash(strFilePath);
            if (!string.IsNullOrWhiteSpace(strNewCheckSum) && checkSum == strNewCheckSum)
                return true;
            return false;
        }

        /// <summary>
        /// Streams the whole file through SHA-1 and joins the digest bytes as hex without dashes. A
        /// file that cannot be opened throws to the caller, and DownloadUpdate does not catch it.
        /// </summary>
        public static string GetSha1Hash(string filePath)
        {
            using (FileStream fs = File.OpenRead(filePath))
            {
                var sha1Obj = new System.Security.Cryptography.SHA1Managed();
                return BitConverter.ToString(sha1Obj.ComputeHash(fs)).Replace("-", string.Empty);
            }
        }

        #endregion



    }
}
