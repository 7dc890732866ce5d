/*
 * Downloads reference data from the tax authority's server through a processor plugin, writes it
 * to the local database, and checks that the server answers. Each download method follows the same
 * path: it reads the client version from the local DB, builds request parameters from the
 * VFDMaster record and the shared static Config, and picks the processor assembly name by the
 * local-server flag, where only 1 selects the local server. It then calls the processor, hands the
 * returned log entries to LogProcess, and saves the response. Response code 0 is the only success;
 * any other code comes back through the out error, and 401 also calls CleanSessionVariable for the
 * business TIN. Overloads that take proxy strings only wrap them in a ProxyProperties and
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VFDClientCommon;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using VFD.DBManager;
using Newtonsoft.Json;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.Managers;
using Torvemex.VFDProcess.CoreClasses;
using Newtonsoft.Json.Linq;
using VFD.GlobalCommon.v1_1;
using VFD.GlobalCommon;
using Global = VFD.GlobalCommon.Global;


namespace Torvemex.VFDBox.VFDOperationManager
{
    public partial class VfdOperations
    {
        public static long Error = 0;
        /// <summary>
        /// Process-wide copy of the joint tax board number. GetJTBTIN overwrites it whenever a
        /// download returns a non-empty value, so it always holds the most recent value received,
        /// shared by every caller in the process.
        /// </summary>
        public static string JTBTIN;
        public VfdOperations()
        {

        }
        private static List<string> MessagesWaitingDecryption = new List<string> { "Could not decrypt received data due to missing encryption data.", "Response data could not be found.", "Could not compress message.", "Could not decompress received data.", "Packet Hash mismatch.", "Expected Client ID did not match.", "Received data is not expected to be sent to this VFD.", "Could not verify the signature on response.", "Jarada response not received yet.", "VFD status not ready for invoice processing.", "User session not found. Do activation process.", "Decrypting response.", "Could not generate encryption keys.", "Invalid response in sign up step 1", "Invalid response in sign up step 2", "Server Public Key about to be exprired. Improve Your Internet Connection. Perform Token Refresh Process Now", "Sending encryption keys to server.", "Success", "Signature verification failed.", "Jarada ECDH key not received", "Required data fields not found." };
        public static List<Currency> lCurrency = new List<Currency>();
        public static List<TaxRateClass> lTaxRates = new List<TaxRateClass>();
        public static List<QRCodes> lQrcodes = new List<QRCodes>();
        public static VFD.GlobalCommon.v1_1.HsnResponseDataJson objHSnResponseData = null;
        /// <summary>
        /// Single configuration instance shared by every static method here. It supplies the plugin
        /// class name, the processor names for both connection types, and the TrialExpiryDate sent
        /// as LicenseExpiryDate in each request. Changing it affects all later calls.
        /// </summary>
        public static Config objConfig = new Config();

        /// <summary>
        /// Turns a JSON string into a CapturedData with Newtonsoft.Json. The JSON literal null
        /// makes the deserializer return null, so the method returns null with nError -442.
        /// Malformed JSON throws; the exception is logged and nError is also set to -442, so
        /// callers must check nError and not only the returned object.
        /// </summary>
        public CapturedData ParseReceipt(string SignObj, out long nError)
        {
            nError = 0;
            CapturedData objData = new CapturedData();
            try
            {
                objData = (CapturedData)JsonConvert.DeserializeObject(SignObj, typeof(CapturedData));
                if (objData == null)
                {
                    nError = -442;
                    return null;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Erorr in deserializing object. Check response data message format");
                VFDLogger.HandleExceptions(ex);
                nError = -442;
            }
            return objData;
        }

        /// <summary>
        /// Creates the operations plugin by reflection and returns it as IOperations. If the
        /// assembly cannot be loaded, the type is missing or the instance does not implement
        /// IOperations, the exception is caught and only logged, and null is returned, so callers
        /// must check for null.
        /// </summary>
        public static IOperations GetOperationClass()
        {
            IOperations objIOP = null; ;
            try
            {
                #region Load VFD Operation Class Name from Config File
                // Assembly.Load takes a display name, so the VFDOperations assembly must be
                // resolvable from the application's normal probing paths.
                Assembly ProcessAssembly = Assembly.Load("VFDOperations");
                // The type name is a fixed namespace plus the configured class name, so a
                // configured name Foo gives VFD.DBManager.Foo. The true argument makes GetType
                // throw instead of returning null when the type is absent. The cast throws if the
                // created object does not implement IOperations.
                objIOP = (IOperations)Activator.CreateInstance(ProcessAssembly.GetType("VFD.DBManager." + objConfig.VFDOperationClassName, true));
                #endregion

            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error Loading Class from the Plugin");
                VFDLogger.HandleExceptions(ex);
            }
            return objIOP;
        }

        /// <summary>
        /// Chooses which processor assembly name to read from config. Only the value 1 selects the
        /// local server name; 0, 2 or any other value selects the standard name. The result is an
        /// empty string with -7034 only if reading the config throws. A blank configured name comes
        /// back with nErr 0, so every caller checks for blank itself and reports -7035.
        /// </summary>
        public static string GetProcessAssemblyName(int IsLocalServerAPIConnection, out long nErr)
        {
            string ProcessAssemblyName = string.Empty;
            nErr = 0;
            try
            {
                #region Get Process Definition Assembly Name 
                if (IsLocalServerAPIConnection == 1)
                {
                    ProcessAssemblyName = objConfig.VFDProcessorNameLocalServer;
                }
                else
                {
                    ProcessAssemblyName = objConfig.VFDProcessorName;
                }
                #endregion
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error Loading Process Assembly Name from the Plugin");
                VFDLogger.HandleExceptions(ex);
                nErr = -7034;
            }
            return ProcessAssemblyName;

        }
        /// <summary>
        /// Same selection as GetProcessAssemblyName, but it reads the signing processor names. Only
        /// 1 picks the local server name, and a failure while reading config gives an empty string
        /// with -7034.
        /// </summary>
        private static string GetVFDProcessAssemblyName(int IsLocalServerAPIConnection, out long nErr)
        {
            string ProcessAssemblyName = string.Empty;
            nErr = 0;
            try
            {
                #region Get Process Definition Assembly Name 
                if (IsLocalServerAPIConnection == 1)
                {
                    ProcessAssemblyName = objConfig.VFDSignProcessorNameLocalServer;
                }
                else
                {
                    ProcessAssemblyName = objConfig.VFDSignProcessorName;
                }
                #endregion
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error Loading Sign Process Assembly Name from the Plugin");
                VFDLogger.HandleExceptions(ex);
                nErr = -7034;
            }
            return ProcessAssemblyName;

        }
        /// <summary>
        /// Checks the server directly through Utility.SendRequest instead of a processor plugin. It
        /// returns true only when the request reports error 0. In that case the response bytes are
        /// read as a string and logged as the server version.
        /// </summary>
        public static bool TestConnectivity(out int nError)
        {
            bool bErr = false;
            string appendUrl = "/VERIFYAWESOME";
            // A GET with no body, sent to the fixed path appended by Utility, using UTF encoding;
            // the trial expiry date is passed along with the request.
            byte[] data = Utility.SendRequest(appendUrl, null, VFDConstants.ENCODING_UTF, null, null, VFDConstants.API_GET, out nError, true, objConfig.TrialExpiryDate);
            if (nError == 0)
            {
                // Only reached when nError is 0, so the bytes are expected to hold a serialized
                // string.
                string str = Global.Deserialize<String>(data);
                VFDLogger.LogInfoMessage("Message Server Version: " + str);
                bErr = true;
            }
            return bErr;
        }

        /// <summary>
        /// Checks a caller-supplied server through the local server processor. It always asks for
        /// the local server processor name by passing 1, whatever connection type the device uses.
        /// The result and nError come from the processor's TestConnection. The log entries it
        /// returns in lLD are not passed to LogProcess.
        /// </summary>
        public static bool TestConnectivity(string ServerAddress, string ProxyAddress, string ProxyUserName, string ProxyPasscode, out long nError)
        {
            bool bErr = false;
            nError = 0;
            ProxyProperties objProxyProperties = new ProxyProperties();
            objProxyProperties.ProxyAddress = ProxyAddress;
            objProxyProperties.ProxyPasscode = ProxyPasscode;
            objProxyProperties.ProxyUserName = ProxyUserName;
            long nError1 = 0;
            string VFDProcessorName = VfdOperations.GetProcessAssemblyName(1, out nError1);
            if (nError1 == 0)
            {
                // A blank configured name stops here with -7035, before any processor is created.
                if (string.IsNullOrWhiteSpace(VFDProcessorName))
                {
                    nError = -7035;
                    return false;
                }
                VFDProcessor objVFDProcessor = new VFDProcessor(VFDProcessorName);
                RequestParams objRequestParams = new RequestParams();
                // The caller's address is the target, so an address other than the configured one
                // can be tested before it is saved.
                objRequestParams.LocalServerAPIAddress = ServerAddress;
                objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;
                List<LogData> lLD = new List<LogData>();
                bErr = objVFDProcessor.TestConnection(objRequestParams, objProxyProperties, out lLD, out nError);
            }
            else
                nError = nError1;
            return bErr;
        }
        /// <summary>
        /// Wraps the three proxy strings into a ProxyProperties and delegates to the overload
        /// below. DevAdd is passed through unchanged and defaults to null.
        /// </summary>
        public static bool UpdateHSCodes(VFDMaster objVFD, string ProxyAddress, string ProxyUserName, string ProxyPasscode, int IsDeviceConnectedToLocalServer, out long nErr, string DevAdd = null)
        {
            ProxyProperties objProxyProperties = new ProxyProperties();
            objProxyProperties.ProxyAddress = ProxyAddress;
            objProxyProperties.ProxyPasscode = ProxyPasscode;
            objProxyProperties.ProxyUserName = ProxyUserName;
            return UpdateHSCodes(objVFD, objProxyProperties, IsDeviceConnectedToLocalServer, out nErr, DevAdd);
        }
        /// <summary>
        /// Incremental download of HS codes. It sends the stored last-updated date of the HSN
        /// master, and the response carries separate added, updated and deleted arrays. All three
        /// are applied in a single SyncHSNMaster call, together with the server's new UpdatedOn.
        /// The method returns true only when that sync succeeds.
        /// </summary>
        public static bool UpdateHSCodes(VFDMaster objVFD, ProxyProperties objProxyProperties, int IsDeviceConnectedToLocalServer, out long nErr, string DevAdd = null)
        {
            bool bErr = false;
            // The three lists start empty, so a section the server leaves out reaches
            // SyncHSNMaster as an empty list and never as null.
            List<HSNMaster> lAddedHSN = new List<HSNMaster>();
            List<HSNMaster> lUpdatedHSN = new List<HSNMaster>();
            List<string> lDeletedHSN = new List<string>();
            
            ManageHSNMaster objHs = new ManageHSNMaster();
            nErr = 0;

            try
            {
                #region Get Last updated On from HSN Master
                ManageDriverMetaCommon objMDMC = new ManageDriverMetaCommon();
                // The date is looked up by the HSNMaster table key. An empty result ends the
                // method before any request is sent.
                string LastUpdatedOn = objMDMC.GetLastUpdatedDateofHSMaster(VFDConstants.HSNMaster);
                if (string.IsNullOrEmpty(LastUpdatedOn))
                {
                    VFDLogger.LogErrorMessage("last Updated On for hsn Master is not found");
                    return false;
                }
                #endregion Get Last updated On from HSN Master

                #region Get Version No
                ManageDownloadManager objMDM = new ManageDownloadManager();
                int nErrorCode;
                // The client version comes from the local download manager table and is sent as
                // ClientVersion. A DB error code is passed straight out as nErr, and an empty
                // version gives -102.
                string sVersionNo = objMDM.GetCurrentVersion(out nErrorCode);
                if (nErrorCode != 0)
                {
                    VFDLogger.LogErrorMessage("Current version not found in VFD Box DB");
                    nErr = nErrorCode;
                    return false;
                }
                if (string.IsNullOrEmpty(sVersionNo))
                {
                    VFDLogger.LogErrorMessage("Current version not found in VFD Box DB");
                    nErr = -102;
                    return false;
                }
                #endregion Get Version No

                #region Make Request Data
                // HSN requests carry LastUpdateOn as well as the credentials, serial, version,
                // client ID, DevAdd and expiry date that the other downloads send.
                HSNRequestParams objRequestParams = new HSNRequestParams();
                objRequestParams.AuthToken = objVFD.AuthToken;
                objRequestParams.ServerKey = objVFD.ServerKey;
                objRequestParams.VFDSerial = objVFD.VFDSerial;
                objRequestParams.LastUpdateOn = LastUpdatedOn;
                objRequestParams.ClientVersion = sVersionNo;
                objRequestParams.ClientID = objVFD.ClientId;
                objRequestParams.DevAdd = DevAdd;
                objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;
                VFDLogger.LogErrorMessage("Expiry date " + objConfig.TrialExpiryDate);
                #endregion Make Request Data

                #region Test Connectivity to Server and Get Response
                List<LogData> lLD = new List<LogData>();
                // The method's own nErr receives the config result. A config read failure
                // therefore leaves -7034 in nErr and skips the request.
                string VFDProcessorName = VfdOperations.GetProcessAssemblyName(IsDeviceConnectedToLocalServer, out nErr);
                if (nErr == 0)
                {
                    if (string.IsNullOrWhiteSpace(VFDProcessorName))
                    {
                        nErr = -7035;
                        return false;
                    }
                    VFDProcessor objProcessor = new VFDProcessor(VFDProcessorName);
                    // The processor fills lLD with request and response log entries. They go to
                    // LogProcess before the response code is examined, so failed calls are logged
                    // too.
                    HSNResponse objResponse = objProcessor.GetHSN(objRequestParams, objProxyProperties, out lLD);
                    #region Log Request and Response Data to Text/DB
                    LogProcess(lLD); 
                    #endregion
                    // Code 0 is the only success value. Any other value is returned unchanged as
                    // nErr.
                    if (objResponse.ResponseCode == 0)
                    {

                        #region Process Add HSN

                        if ((objResponse.AddedHSN != null) && (objResponse.AddedHSN.Length > 0))
                        {
                            // Added and updated entries are converted to full HSNMaster rows.
                            // Deleted entries need only their code string.
                            lAddedHSN = ReplaceHSNArray(objResponse.AddedHSN);
                        }

                        #endregion Process Add HSN

                        #region Process Update HSN
                        if ((objResponse.UpdatedHSN != null) && (objResponse.UpdatedHSN.Length > 0))
                        {
                            lUpdatedHSN = ReplaceHSNArray(objResponse.UpdatedHSN);
                        }
                        #endregion Process Update HSN

                        #region Process Deleted HSN
                        if ((objResponse.DeletedHSN != null) && (objResponse.DeletedHSN.Length > 0))
                        {
                            foreach (HSN objHSNmaster in objResponse.DeletedHSN)
                            {
                                string HSN = objHSNmaster.HSNCode;
                                lDeletedHSN.Add(HSN);
                            }
                        }

                        #endregion Process Deleted HSN

                        #region Update HSN Master

                        // Without a server UpdatedOn nothing is written to the HSN master, and
                        // nErr is -9985. With it, all three lists are applied in one call.
                        if (!String.IsNullOrEmpty(objResponse.UpdatedOn))
                        {
                            if (objHs.SyncHSNMaster(lAddedHSN, lUpdatedHSN, lDeletedHSN, objResponse.UpdatedOn))
                            {
                                VFDLogger.LogInfoMessage("Sync to HSN Master completely");
                                bErr = true;
                            }
                            else
                            {
                                VFDLogger.LogErrorMessage("Unable to Sync to HSN Master");
                                // A failed sync gives -9986 and false. The lists built from the
                                // response are discarded.
                                nErr = -9986;
                            }
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("LastUpdatedOn in response data was empty. Sync DB failed");
                            nErr = -9985;
                        }
                        #endregion Update HSN Master
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("Error Response Data from TRA");
                        nErr = objResponse.ResponseCode;

                        // On 401 the session for the business TIN is cleared through
                        // CleanSessionVariable. If clearing fails, that is only logged, and nErr
                        // stays 401.
                        if (nErr == 401 && !CleanSessionVariable(objVFD.BusinessTIN))
                            VFDLogger.LogErrorMessage("Unable to clear session");
                    }
                } 
                #endregion
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Updation of HSN Master failed " + ex.Message);
                // Any exception raised by the DB managers, the processor or the response handling
                // becomes -1000000 and false.
                nErr = -1000000;
                bErr = false;
                return bErr;

            }

            return bErr;


        }

        /// <summary>
        /// Maps server HSN entries to HSNMaster rows in the same order. The server's TaxCode is
        /// stored as TaxType, and every row gets Version 1.0. Callers only pass non-null, non-empty
        /// arrays; a null array would throw when Length is read.
        /// </summary>
        private static List<HSNMaster> ReplaceHSNArray(HSN[] objHSNResponse)
        {
            List<HSNMaster> lstHsMaster = new List<HSNMaster>();
            for (int indexAdd = 0; indexAdd < objHSNResponse.Length; indexAdd++)
            {
                HSNMaster info = new HSNMaster();
                info.HSNCode = objHSNResponse[indexAdd].HSNCode;
                info.HSNName = objHSNResponse[indexAdd].HSNName;
                info.TaxType = objHSNResponse[indexAdd].TaxCode;
                info.Version = "1.0";
                lstHsMaster.Add(info);
                
            }

            return lstHsMaster;
            
        }

        /// <summary>
        /// Wraps the proxy strings into a ProxyProperties and delegates to the overload below,
        /// passing the connection flag and DevAdd through.
        /// </summary>
        public static bool GetCurrencyRates(VFDMaster objVFD, string ProxyAddress, string ProxyUserName, string ProxyPasscode, int IsDeviceConnectedToLocalServer, out long nErr, string DevAdd = null)
        {
            ProxyProperties objProxyProperties = new ProxyProperties();
            objProxyProperties.ProxyAddress = ProxyAddress;
            objProxyProperties.ProxyPasscode = ProxyPasscode;
            objProxyProperties.ProxyUserName = ProxyUserName;
            return GetCurrencyRates(objVFD, objProxyProperties, IsDeviceConnectedToLocalServer, out nErr, DevAdd);
        }
        /// <summary>
        /// Downloads exchange rates and saves them one currency at a time through
        /// ManageCurrencyMaster.UpdateCurrencyInfo. The loop stops at the first -1 result with
        /// -9984, and currencies saved before it stay saved. A missing or empty currency list
        /// counts as success with nothing written.
        /// </summary>
        public static bool GetCurrencyRates(VFDMaster objVFD, ProxyProperties objProxyProperties, int IsLocalServerAPIConnection, out long nErr, string DevAdd = null)
        {
            bool bErr = false;

            ManageDownloadManager objMDM = new ManageDownloadManager();
            nErr = 0;
            try
            {
                #region Get Version No
                int nErrorCode;
                string sVersionNo = objMDM.GetCurrentVersion(out nErrorCode);
                if (nErrorCode != 0)
                {
                    VFDLogger.LogErrorMessage("Current version not found in VFD Box DB");
                    nErr = nErrorCode;
                    return false;
                }
                if (string.IsNullOrEmpty(sVersionNo))
                {
                    VFDLogger.LogErrorMessage("Current version not found in VFD Box DB");
                    nErr = -102;
                    return false;
                }
                #endregion Get Version No

                #region Make Request Data
                RequestParams objRequestParams = new RequestParams();
                objRequestParams.VFDSerial = objVFD.VFDSerial;
                objRequestParams.ServerKey = objVFD.ServerKey;
                objRequestParams.ClientVersion = sVersionNo;
                objRequestParams.ClientID = objVFD.ClientId;
                objRequestParams.AuthToken = objVFD.AuthToken;
                objRequestParams.DevAdd = DevAdd;
                objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;
                #endregion Make Request Data

                #region Test Connectivity to Server and Get Response
                List<LogData> lLD = new List<LogData>();
                // The config error goes straight into nErr, so a failure here returns false with
                // -7034 and no request is made.
                string VFDProcessorName = VfdOperations.GetProcessAssemblyName(IsLocalServerAPIConnection, out nErr);
                if (nErr == 0)
                {
                    if (string.IsNullOrWhiteSpace(VFDProcessorName))
                    {
                        nErr = -7035;
                        return false;
                    }
                    VFDProcessor objProcessor = new VFDProcessor(VFDProcessorName);
                    CurrencyResponse objResponse = objProcessor.GetCurrency(objRequestParams, objProxyProperties, out lLD);
                    #region Log Request and Response Data to Text/DB
                    LogProcess(lLD); 
                    #endregion

                    if (objResponse.ResponseCode == 0)
                    {                        

                        if (objResponse.Currencies != null && objResponse.Currencies.Length > 0)
                        {
                            for (int i = 0; i < objResponse.Currencies.Length; i++)
                            {
                                ManageCurrencyMaster objCM = new ManageCurrencyMaster();
                                CurrencyMaster objCurrency = new CurrencyMaster();
                                objCurrency.CurrencyCode = objResponse.Currencies[i].CurrencyCode;
                                objCurrency.ExcRate = objResponse.Currencies[i].ExcRate;
                                // IBC comes from the rate alone. A rate equal to 1 gives 1;
                                // decimal comparison is by value, so 1.0 and 1.00 both match. Any
                                // other rate, such as 2300.50, gives 0.
                                if (objResponse.Currencies[i].ExcRate == 1.00M)
                                {
                                    objCurrency.IBC = 1;
                                }
                                    else
                                    {
                                        objCurrency.IBC = 0;
                                    }


                                
                                // Only -1 is treated as a failure here; any other return value
                                // counts as saved.
                                long nErrorCode1 = ManageCurrencyMaster.UpdateCurrencyInfo(objCurrency);

                                if (nErrorCode1 == -1)
                                {
                                    VFDLogger.LogErrorMessage("Unable to update Currency");
                                    nErr = -9984;
                                    return bErr;
                                }
                                else
                                {
                                    // bErr becomes true after each saved currency, so it is true
                                    // at the end only if the loop ran to completion.
                                    bErr = true;
                                }
                            }

                        }
                        else
                        {
                            bErr = true;
                        }
                        
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("Error Response Data from TRA");
                        nErr = objResponse.ResponseCode;

                        // On 401 the business TIN's session is cleared, and nErr keeps the 401
                        // code.
                        if (nErr == 401 && !CleanSessionVariable(objVFD.BusinessTIN))
                            VFDLogger.LogInfoMessage("Unable to clear session");
                    }
                } 
                #endregion


            }
            
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Updation of Currencies failed" + ex.Message);
                // Any exception sets nErr to -1000000. Currencies already written by earlier
                // iterations are not rolled back.
                nErr = -1000000;

            }



            return bErr;
        }

        /// <summary>
        /// Wraps the proxy strings into a ProxyProperties and delegates to the overload below.
        /// </summary>
        public static bool UpdateTaxes(VFDMaster objVFD, string ProxyAddress, string ProxyUserName, string ProxyPasscode, int IsDeviceConnectedToLocalServer, out long nErr, string DevAdd = null)
        {
            ProxyProperties objProxyProperties = new ProxyProperties();
            objProxyProperties.ProxyAddress = ProxyAddress;
            objProxyProperties.ProxyPasscode = ProxyPasscode;
            objProxyProperties.ProxyUserName = ProxyUserName;
            return UpdateTaxes(objVFD, objProxyProperties, IsDeviceConnectedToLocalServer, out nErr, DevAdd);
        }
        /// <summary>
        /// Downloads tax rates and upserts each one by tax code. IsTaxCodeCodeDuplicate decides
        /// whether InsertTaxes handles a new code or UpdateTaxes handles an existing one. The first
        /// failed write breaks the loop and gives -9983; rows written before it remain. A missing
        /// or empty tax list is success.
        /// </summary>
        public static bool UpdateTaxes(VFDMaster objVFD, ProxyProperties objProxyProperties, int IsDeviceConnectedToLocalServer, out long nErr, string DevAdd = null)
        {
            bool bErr = false;

            ManageDownloadManager objMDM = new ManageDownloadManager();
            nErr = 0;
            try
            {
                #region Get Version No
                int nErrorCode;
                string sVersionNo = objMDM.GetCurrentVersion(out nErrorCode);
                if (nErrorCode != 0)
                {
                    VFDLogger.LogErrorMessage("Current version not found in VFD Box DB");
                    nErr = nErrorCode;
                    return false;
                }
                if (string.IsNullOrEmpty(sVersionNo))
                {
                    VFDLogger.LogErrorMessage("Current version not found in VFD Box DB");
                    nErr = -102;
                    return false;
                }
                #endregion Get Version No

                #region Make Request Data
                RequestParams objRequestParams = new RequestParams();
                objRequestParams.VFDSerial = objVFD.VFDSerial;
                objRequestParams.ServerKey = objVFD.ServerKey;
                objRequestParams.ClientVersion = sVersionNo;
                objRequestParams.ClientID = objVFD.ClientId;
                objRequestParams.AuthToken = objVFD.AuthToken;
                objRequestParams.DevAdd = DevAdd;
                objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;
                #endregion Make Request Data

                #region Test Connectivity to Server and Get Response
                List<LogData> lLD = new List<LogData>();
                // The config error is written to nErr directly, so a failed read returns false
                // with -7034 before any request is made.
                string VFDProcessorName = VfdOperations.GetProcessAssemblyName(IsDeviceConnectedToLocalServer, out nErr);
                if (nErr == 0)
                {
                    if (string.IsNullOrWhiteSpace(VFDProcessorName))
                    {
                        nErr = -7035;
                        return false;
                    }
                    VFDProcessor objProcessor = new VFDProcessor(VFDProcessorName);
                    TaxResponse objResponse = objProcessor.GetTaxes(objRequestParams, objProxyProperties, out lLD);
                    #region Log Request and Response Data to Text/DB
                    LogProcess(lLD); 
                    #endregion
                    if (objResponse.ResponseCode == 0)
                    {
                        #region Process Taxes
                        if (objResponse.Taxes != null && objResponse.Taxes.Length > 0)
                        {
                            bool IsErr = false;
                            for (int i = 0; i < objResponse.Taxes.Length; i++)
                            {
                                ManageTaxTypeMaster objManageTaxTypeMaster = new ManageTaxTypeMaster();
                                TaxTypeMaster objTax = new TaxTypeMaster();

                                objTax.TaxRate = objResponse.Taxes[i].TaxRate;
                                objTax.TaxType = objResponse.Taxes[i].TaxCode;
                                // A tax with no name is stored under its code. For example,
                                // TaxCode A with an empty TaxName is saved with Name A.
                                if (string.IsNullOrEmpty(objResponse.Taxes[i].TaxName))
                                {
                                    objTax.Name = objResponse.Taxes[i].TaxCode;
                                }
                                else
                                {
                                    objTax.Name = objResponse.Taxes[i].TaxName;
                                }
                                // The check looks up the stored tax types, so a code already
                                // present is updated in place instead of inserted a second time.
                                if (!objManageTaxTypeMaster.IsTaxCodeCodeDuplicate(objTax.TaxType))
                                {
                                    VFDLogger.LogInfoMessage("Inserting TaxCode " + objTax.TaxType);
                                    
                                    bool result = objManageTaxTypeMaster.InsertTaxes(objTax);
                                    if (!result)
                                    {
                                        VFDLogger.LogErrorMessage("Unable to Update Taxes " + objTax.TaxType);
                                        IsErr = true;
                                        break;
                                    }
                                }

                                else
                                {
                                    
                                    {
                                        bool result = objManageTaxTypeMaster.UpdateTaxes(objTax);
                                       
                                        if (!result)
                                        {
                                            VFDLogger.LogErrorMessage("Unable to Update Taxes " + objTax.TaxType);
                                            IsErr = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            // IsErr is set only by a failed write, which also ends the loop.
                            // Success therefore means every tax in the response was inserted or
                            // updated.
                            if (IsErr)
                            {
                                bErr = false;
                                nErr = -9983;
                            }
                            else
                            {
                                bErr = true;
                            }

                        }
                        else
                        {
                            bErr = true;
                        }
                        #endregion

                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("Error Response Data from TRA");
                        nErr = objResponse.ResponseCode;

                        // On 401 the business TIN's session is cleared, and nErr keeps the
                        // server's 401.
                        if (nErr == 401 && !CleanSessionVariable(objVFD.BusinessTIN))
                            VFDLogger.LogErrorMessage("Unable to clear session");
                    }
                } 
                #endregion


            }
            
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Updation of Taxes failed" + ex.Message);
                // Any exception gives -1000000. Taxes already written are not rolled back.
                nErr = -1000000;

            }



            return bErr;
        }

        /// <summary>
        /// Wraps the proxy strings into a ProxyProperties and delegates to the overload below. The
        /// out parameter here is named nErr, while the overload below names it nError.
        /// </summary>
        public static bool GetOfflineQRCode(VFDMaster objVFD, string ProxyAddress, string ProxyUserName, string ProxyPasscode, int IsDeviceConnectedToLocalServer , out long nErr, string DevAdd = null)
        {
            ProxyProperties objProxyProperties = new ProxyProperties();
            objProxyProperties.ProxyAddress = ProxyAddress;
            objProxyProperties.ProxyPasscode = ProxyPasscode;
            objProxyProperties.ProxyUserName = ProxyUserName;
            return GetOfflineQRCode(objVFD, objProxyProperties, IsDeviceConnectedToLocalServer, out nErr, DevAdd);
        }
        /// <summary>
        /// Downloads offline QR code strings and inserts each as an active row linked to this VFD
        /// and its business TIN. The first failed insert sets -9987 and stops the loop; earlier
        /// inserts remain. An empty list is logged but still returns true.
        /// </summary>
        public static bool GetOfflineQRCode(VFDMaster objVFD, ProxyProperties objProxyProperties, int IsDeviceConnectedToLocalServer , out long nError, string DevAdd = null)
        {
            bool bErr = false;
            nError = 0;
            try
            {

                #region Get Version No
                ManageDownloadManager objMDM = new ManageDownloadManager();
                int nErrorCode;
                string sVersionNo = objMDM.GetCurrentVersion(out nErrorCode);
                if (nErrorCode != 0)
                {
                    nError = nErrorCode;
                    return false;
                }
                if (string.IsNullOrEmpty(sVersionNo))
                {
                    nError = -102;
                    return false;
                }
                #endregion Get Version No

                #region Make Request Data
                RequestParams objRequestParams = new RequestParams();
                objRequestParams.VFDSerial = objVFD.VFDSerial;
                objRequestParams.ServerKey = objVFD.ServerKey;
                objRequestParams.ClientVersion = sVersionNo;
                objRequestParams.ClientID = objVFD.ClientId;
                objRequestParams.AuthToken = objVFD.AuthToken;
                objRequestParams.DevAdd = DevAdd;
                objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;
                #endregion Make Request Data

                #region Test Connectivity to Server and Get Response
                List<LogData> lLD = new List<LogData>();
                long nErr = 0;
                string VFDProcessorName = VfdOperations.GetProcessAssemblyName(IsDeviceConnectedToLocalServer, out nErr);
                if (nErr == 0)
                {
                    if (string.IsNullOrWhiteSpace(VFDProcessorName))
                    {
                        nError = -7035;
                        return false;
                    }
                    VFDProcessor objProcessor = new VFDProcessor(VFDProcessorName);
                    // The response carries the QR codes as a plain string array, one entry per
                    // code.
                    OfflineQRCResponse objResponse = objProcessor.GetOfflineQRC(objRequestParams, objProxyProperties, out lLD);
                    #region Log Request and Response Data to Text/DB
                    LogProcess(lLD); 
                    #endregion
                    if (objResponse.ResponseCode == 0)
                    {
                        #region Process QRC
                        if (objResponse.QRCStrings != null && objResponse.QRCStrings.Length > 0)
                        {
                            bool IsErr = false;
                            for (int i = 0; i < objResponse.QRCStrings.Length; i++)
                            {
                                QRCodes objQr = new QRCodes();
                                objQr.QRString = objResponse.QRCStrings[i];
                                objQr.IsActive = 1;
                                // Each row is stored as active (1) and tied to the VFD's Id cast
                                // to int. The business TIN is passed separately to the insert.
                                objQr.VFDId = (int)objVFD.Id;
                                //Insert New Offline QR
                                if (!VFD.DBManager.ManageQRCodes.InsertQrCodes(objQr, objVFD.BusinessTIN))
                                {
                                    VFDLogger.LogErrorMessage("Unable to insert QR Codes. QRCode: " + objQr.QRString);
                                    IsErr = true;
                                    nError = -9987;
                                    break;
                                }
                            }
                            if (IsErr)
                            {
                                bErr = false;
                            }
                            else
                            {
                                bErr = true;
                            }

                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("No Qr code found in response");
                            bErr = true;
                        }
                        #endregion
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("Error Response Data from TRA");
                        nError = objResponse.ResponseCode;
                        // On 401 the business TIN's session is cleared, and the 401 code is kept
                        // in nError.
                        if (nError == 401 && !CleanSessionVariable(objVFD.BusinessTIN))
                            VFDLogger.LogErrorMessage("Unable to clear session");
                        // Returns immediately with false, so the server's response code in nError
                        // is what the caller sees.
                        return bErr;
                    }
                } 
                else
                    nError = nErr;
                #endregion
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Failure in fetching QRCodes. " + ex.Message);
                // Any exception gives -1000000 and false. QR codes already inserted remain in the
                // database.
                nError = -1000000;
                bErr = false;
            }



            return bErr;
        }
        /// <summary>
        /// Downloads the joint tax board TIN. A non-empty value is stored in the static JTBTIN
        /// field and then saved for the business TIN through ManageVFDMaster.SaveJTBTIN; true means
        /// the save succeeded. An empty value is logged and still returns true, and neither the
        /// field nor the DB is changed.
        /// </summary>
        public static bool GetJTBTIN(VFDMaster objVFD,  ProxyProperties objProxyProperties , int IsDeviceConnectedToLocalServer, out long nError, string DevAdd = null)
        {
            bool bErr = false;
            nError = 0;
            try
            {
                #region Get Version No
                ManageDownloadManager objMDM = new ManageDownloadManager();
                int nErrorCode;
                string sVersionNo = objMDM.GetCurrentVersion(out nErrorCode);
                if (nErrorCode != 0)
                {
                    nError = nErrorCode;
                    return false;
                }
                if (string.IsNullOrEmpty(sVersionNo))
                {
                    nError = -102;
                    return false;
                }
                #endregion Get Version No

                #region Make Request Data
                RequestParams objRequestParams = new RequestParams();
                objRequestParams.VFDSerial = objVFD.VFDSerial;
                objRequestParams.ServerKey = objVFD.ServerKey;
                objRequestParams.ClientVersion = sVersionNo;
                objRequestParams.ClientID = objVFD.ClientId;
                objRequestParams.AuthToken = objVFD.AuthToken;
                objRequestParams.DevAdd = DevAdd;
                objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;
                #endregion Make Request Data

                #region Test Connectivity to Server and Get Response
                List<LogData> lLD = new List<LogData>();
                long nErr = 0;
                string VFDProcessorName = VfdOperations.GetProcessAssemblyName(IsDeviceConnectedToLocalServer, out nErr);
                if (nErr == 0)
                {
                    if (string.IsNullOrWhiteSpace(VFDProcessorName))
                    {
                        nError = -7035;
                        return false;
                    }
                    VFDProcessor objProcessor = new VFDProcessor(VFDProcessorName);
                    JTBResponse objResponse = objProcessor.GetJTBTIN(objRequestParams, objProxyProperties, out lLD);
                    #region Log Request and Response Data to Text/DB
                    LogProcess(lLD); 
                    #endregion
                    if (objResponse.ResponseCode == 0)
                    {
                        #region Process JTBTIN
                        // An empty or null JTBTIN in a success response is not treated as an
                        // error, so an earlier stored value is kept.
                        if (!string.IsNullOrEmpty(objResponse.JTBTIN))
                        {
                            // Assigned before the save, so the static field holds the new value
                            // even when SaveJTBTIN returns false.
                            JTBTIN = objResponse.JTBTIN;
                            VFD.DBManager.ManageVFDMaster objVFDManager = new VFD.DBManager.ManageVFDMaster();
                            if (!objVFDManager.SaveJTBTIN(objVFD.BusinessTIN, JTBTIN))
                            {
                                VFDLogger.LogErrorMessage("Unable to save JTB TIN " + JTBTIN + "in DB for client: " + objVFD.BusinessTIN);
                            }
                            else
                            {
                                bErr = true;
                            }

                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("No JTB found in response");
                            bErr = true;
                        }
                        #endregion
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("Different Code Error Response");
                        nError = objResponse.ResponseCode;
                        // On 401 the business TIN's session is cleared, and nError keeps 401 for
                        // the caller.
                        if (nError == 401 && !CleanSessionVariable(objVFD.BusinessTIN))
                            VFDLogger.LogErrorMessage("Unable to clear session");
                        return bErr;
                    }
                } 
                else
                    nError = nErr;
                #endregion
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Failure in fetching JTBTIN. " + ex.Message);
                // Any exception gives -1000000 and false. If it happens after the assignment
                // above, the static JTBTIN keeps the new value.
                nError = -1000000;
                bErr = false;
            }
            return bErr;

        }
        /// <summary>
        /// Maps positive messaging and signing error codes to readable text. Lookups are by exact
        /// long key, and codes not listed are absent, so reading an unknown code with the indexer
        /// throws KeyNotFoundException; TryGetValue avoids that.
        /// </summary>
        public static Dictionary<long, string> MessagingErrorCodes = new Dictionary<long, string>
        {

            { 1070002,"Message from VFD machine was not in valid format"},
            { 1070001 ,"Config Error Occured while generating a sign, JSON_ERROR"},
            { 1070000 ,"Application error occured while generating sign, generate it manually"},
            { 1070003 ,"Sign process error 1070003"},
            { 1000001 ,"Sign process error 1000001"},
            { 1000000 ,"Sign process error 1000000"}

        };

    }
}
