/*
 * Fetches reference data for invoicing from the tax service and returns each result as a response
 * object with a result code and a new log list. Each fetch builds the same three headers: access
 * key, client id and model type 1. It sends a GET with no body through SendRequest, which adds the
 * action name to BASE_URL and passes the call to Global.SendRequest, and then parses the UTF-8
 * JSON reply. A non-zero transport code is passed back as the result code; otherwise the service's
 * own error code and message are copied, and fixed negative codes mark null payloads or
 * exceptions. Update checks and downloads go through AppUpdator to a separate update handler
 * instead.
 */
using Torvemex.Client.Core.Interface;
using Torvemex.SignProcess.Core;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;


namespace Torvemex.Client.VFD
{
    /// <summary>
    /// Holds no state apart from constants, so each call is independent and builds its own headers,
    /// log list and response.
    /// </summary>
    public partial class VFDProcessor : IVFDProcessor
    {
        /// <summary>
        /// Every SendRequest call adds its action name straight onto this prefix, so it must end
        /// with a slash; for example "taxes" becomes BASE_URL + "taxes".
        /// </summary>
        private static string BASE_URL { get { return Global.ServerUrl("https://demo.taxgateway.example/firs/api/core/"); } }
        private const string ServerBaseAddress = "https://demo.taxgateway.example/firs/api/core/";
        private const string OTA_URL = "https://demo.taxgateway.example/firs/api/update/";

        /// <summary>
        /// Calls the standard endpoint first and the VAT-exempt endpoint second, then merges both
        /// lists and drops duplicate codes. The order matters: a code returned by both endpoints
        /// keeps its standard entry. The exempt call runs even if the standard call fails, and its
        /// result can turn an earlier failure into success.
        /// </summary>
        public HSNResponse GetHSN(HSNRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            // Logs is assigned before the try so the catch block can always add to it, and every
            // caller gets a list even on failure.
            Logs = new List<LogData>();
            // A null AuthKey falls back to the device's AuthToken (what VfdOperations sends);
            // unlike the other fetches, a null ClientID becomes an empty header value here. The
            // same header dictionary is reused for both calls.
            try
            {
                // ✅ Prepare headers
                Dictionary<string, string> headerParams = new Dictionary<string, string>()
        {
            { "access-key", objRequestParams.AuthKey ?? objRequestParams.AuthToken ?? "" },
            { "client-id",  objRequestParams.ClientID ?? "" },
            { "model-type", "1" }
        };

                // ==========================================
                // 1️⃣ Call Standard HSN Endpoint
                // ==========================================
                int nError1;
                // nError1 is the transport-level code from Global.SendRequest; the service's own
                // errorCode is only read when it is 0. The trial-expiry flag and date come from
                // the request params.
                byte[] standardResponseBytes = SendRequest(
                    ActionName: "hsn",
                    ContentType: "application/json",
                    RequestName: "GETHSN",
                    ContentBytes: new byte[0],
                    HeaderParams: headerParams,
                    URLParams: new Dictionary<string, string>(),
                    Method: "GET",
                    AllowAterTrailExpiry: objRequestParams.IsRequestAllowedAfterTrialExpiry,
                    TrialExpiryDate: objRequestParams.LicenseExpiryDate,
                    ObjProxyProperties: objProxyParams,
                    Logs: ref Logs,
                    nError: out nError1
                );

                // Null response bytes become an empty string, so the debug log line never fails.
                // The text is only parsed when nError1 is 0.
                string standardJson = Encoding.UTF8.GetString(standardResponseBytes ?? new byte[0]);
                Logs.Add(new LogData(LogLevel.Debug, "HSN standard response: " + standardJson));

                // Starts as the transport code (0 on success). It is overwritten by the service's
                // errorCode on success, and it may later be reset by the exempt call.
                HSNResponse objHSNResponse = new HSNResponse
                {
                    ResponseCode = nError1 == 0 ? 0 : nError1
                };

                List<FIRSHSNResponse> allHsnList = new List<FIRSHSNResponse>();

                if (nError1 == 0)
                {
                    HSCodeResponse standardResp = Global.Deserialize<HSCodeResponse>(standardJson);
                    // If parsing gives null, the code becomes 0 and the message null, so an empty
                    // reply counts as success with no items.
                    objHSNResponse.ResponseCode = standardResp?.errorCode ?? 0;
                    objHSNResponse.ErrMessage = standardResp?.errorMessage;

                    if (standardResp?.responseData != null)
                    {
                        // Standard items are marked not exempt and carry no tariff or heading
                        // fields; only the exempt endpoint supplies those.
                        foreach (var item in standardResp.responseData)
                        {
                            allHsnList.Add(new FIRSHSNResponse
                            {
                                HSNCode = item.hscode,
                                HSNName = item.description,
                                IsVatExempt = false
                            });
                        }
                    }
                }
                else
                {
                    // The failure code stays nError1, but the method goes on to the exempt call
                    // rather than returning.
                    Logs.Add(new LogData(LogLevel.Error, "Standard HSN call returned error" + nError1 + "."));
                    objHSNResponse.ErrMessage = "Standard HSN fetch failed.";
                }

                // ==========================================
                // 2️⃣ Call VAT-Exempt HSN Endpoint
                // ==========================================
                int nError2;
                // Called whatever the first call's outcome, with the same headers and trial
                // settings.
                byte[] exemptResponseBytes = SendRequest(
                    ActionName: "hsn-vatexempt",
                    ContentType: "application/json",
                    RequestName: "GETZEROHSN",
                    ContentBytes: new byte[0],
                    HeaderParams: headerParams,
                    URLParams: new Dictionary<string, string>(),
                    Method: "GET",
                    AllowAterTrailExpiry: objRequestParams.IsRequestAllowedAfterTrialExpiry,
                    TrialExpiryDate: objRequestParams.LicenseExpiryDate,
                    ObjProxyProperties: objProxyParams,
                    Logs: ref Logs,
                    nError: out nError2
                );

                string exemptJson = Encoding.UTF8.GetString(exemptResponseBytes ?? new byte[0]);
                Logs.Add(new LogData(LogLevel.Debug, "HSN exempt response: " + exemptJson));

                if (nError2 == 0)
                {
                    HsnVatExemptResponse exemptResp = Global.Deserialize<HsnVatExemptResponse>(exemptJson);

                    // Recovery rule: if the standard call failed, either in transport or through a
                    // non-zero service errorCode, and the exempt reply has errorCode 0, the
                    // overall result becomes success. A null exemptResp makes the comparison
                    // false, so the earlier failure code is kept.
                    if (objHSNResponse.ResponseCode != 0)
                    {
                        // if first failed but second status 0, set response ok
                        if (exemptResp?.errorCode == 0)
                        {
                            objHSNResponse.ResponseCode = 0;
                            // Takes the exempt reply's errorMsg, or its exceptionMsg when errorMsg
                            // is null, and replaces the standard failure message.
                            objHSNResponse.ErrMessage = exemptResp?.errorMsg ?? exemptResp?.exceptionMsg;
                        }
                    }

                    // Exempt items are added whenever responseData is present, even if the exempt
                    // errorCode is non-zero and the result code shows failure.
                    if (exemptResp?.responseData != null)
                    {
                        foreach (var item in exemptResp.responseData)
                        {
                            allHsnList.Add(new FIRSHSNResponse
                            {
                                HSNCode = item.harmonized_system_code,
                                HSNName = item.description,
                                IsVatExempt = true,
                                Tariff = item.tariff,
                                TariffCategory = item.tariff_category,
                                HeadingNumber = item.heading_no
                            });
                        }
                    }
                }
                else
                {
                    Logs.Add(new LogData(LogLevel.Error, "Exempt HSN call returned error" + nError2 + "."));
                    // An exempt transport failure changes the result only when the standard call
                    // succeeded and gave no items. If standard items exist, the result stays 0 and
                    // only the log shows the failure. If the standard call failed, its code is
                    // kept.
                    if (objHSNResponse.ResponseCode == 0 && allHsnList.Count == 0)
                    {
                        objHSNResponse.ResponseCode = nError2;
                        objHSNResponse.ErrMessage = "Exempt HSN fetch failed.";
                    }
                }

                // ==========================================
                // 3️⃣ Combine Results + Deduplicate
                // ==========================================
                Logs.Add(new LogData(LogLevel.Error, "Total Received HSN:" + allHsnList.Count));

                // GroupBy keeps groups in the order each key first appears, and First keeps the
                // earliest item. If code "0101" arrives from both endpoints, the standard entry
                // (IsVatExempt false, no tariff) is kept and the exempt one is dropped. Items with
                // a null HSNCode share one group and reduce to one entry.
                var finalHsnList = allHsnList
                    .GroupBy(u => u.HSNCode)
                    .Select(g => g.First())
                    .ToList();

                // The count before and after merging shows how many duplicate codes were removed.
                Logs.Add(new LogData(LogLevel.Error, "Total Final HSN:" + finalHsnList.Count));

                objHSNResponse.AdditionalData = finalHsnList;
                // The same list as the added codes of an update dated now, as VfdOperations.UpdateHSCodes
                // reads the reply.
                objHSNResponse.AddedHSN = finalHsnList.ToArray();
                objHSNResponse.UpdatedOn = DateTime.Now.ToString("yyyyMMddHHmmss");
                return objHSNResponse;
            }
            catch (Exception ex)
            {
                // Any exception, including one from parsing, discards the partial list and returns
                // -5000 with the exception message.
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch HSN Process: " + ex.Message));
                return new HSNResponse { ResponseCode = -5000, ErrMessage = ex.Message };
            }
        }


        /// <summary>
        /// Result codes: the transport code from SendRequest; the service errorCode with its
        /// messages; -5019 when the reply has no data; -5018 when parsing gives null; -5004 on
        /// exception, with details only in Logs.
        /// </summary>
        public TaxResponse GetTaxes(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            try
            {
                Dictionary<string, string> headerParams = new Dictionary<string, string>();
                headerParams.Add("access-key", objRequestParams.AuthKey ?? objRequestParams.AuthToken);
                headerParams.Add("client-id", objRequestParams.ClientID);
                headerParams.Add("model-type", "1");

                int nError;
                byte[] response = SendRequest(
                    ActionName: "taxes",                 // hits BASE_URL/taxes
                    ContentType: "application/json",
                    RequestName: "GetTaxes",
                    ContentBytes: new byte[0],           // IMPORTANT: GET → no body
                    HeaderParams: headerParams,
                    URLParams: new Dictionary<string, string>(),
                    Method: "GET",
                    AllowAterTrailExpiry: objRequestParams.IsRequestAllowedAfterTrialExpiry,
                    TrialExpiryDate: objRequestParams.LicenseExpiryDate,
                    ObjProxyProperties: objProxyParams,
                    Logs: ref Logs,
                    nError: out nError
                );

                if (nError == 0)
                {
                    // The reply is only decoded when the transport succeeded.
                    TaxesResponse objResp = Global.Deserialize<TaxesResponse>(Encoding.UTF8.GetString(response));
                    TaxResponse objTaxesResponse = new TaxResponse();

                    if (objResp != null)
                    {
                        if (objResp.errorCode == 0)
                        {
                            List<Tax> lstTaxes = new List<Tax>();
                            if (objResp.responseData != null)
                            {
                                foreach (TaxInfo objResponse in objResp.responseData)
                                {
                                    decimal taxRate;
                                    bool isTaxEditable = false;

                                    // Rate rules: a rate of null, empty or "not available" in any
                                    // letter case gives rate 0 and marks the tax editable, so the
                                    // caller can enter a rate. Text that fails to parse also gives
                                    // 0 but is not editable. For example, "7.5" gives 7.5 (not
                                    // editable), "Not Available" gives 0 (editable) and "abc"
                                    // gives 0 (not editable).
                                    if (string.IsNullOrEmpty(objResponse.percent) || objResponse.percent.ToLower() == "not available")
                                    {
                                        taxRate = 0;
                                        isTaxEditable = true;
                                    }
                                    else if (!decimal.TryParse(objResponse.percent, NumberStyles.Number, CultureInfo.InvariantCulture, out taxRate))
                                    {
                                        taxRate = 0;
                                    }

                                    lstTaxes.Add(new Tax
                                    {
                                        TaxCode = objResponse.code,
                                        TaxName = objResponse.value,
                                        TaxRate = taxRate,
                                        IsTaxEditable = isTaxEditable
                                    });
                                }

                                // Taxes is only filled on this path; ResponseCode is left unset
                                // here.
                                objTaxesResponse.Taxes = lstTaxes.ToArray();
                            }
                            else
                            {
                                objTaxesResponse.ResponseCode = -5019;
                                objTaxesResponse.ErrMessage = "Tax Response Data is received as Null.";
                            }
                        }
                        else
                        {
                            objTaxesResponse.ResponseCode = objResp.errorCode;
                            objTaxesResponse.ErrMessage = objResp.errorMsg;
                            objTaxesResponse.ExceptionMsg = objResp.exceptionMsg;
                        }
                    }
                    else
                    {
                        objTaxesResponse.ResponseCode = -5018;
                        objTaxesResponse.ErrMessage = "Tax Response is received as Null.";
                    }

                    return objTaxesResponse;
                }
                else
                {
                    // A transport failure returns only the code, with no message and no Taxes.
                    return new TaxResponse { ResponseCode = nError };
                }
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch Tax Process.:" + ex.Message));
                // The exception text goes only to Logs; the response carries just -5004.
                return new TaxResponse { ResponseCode = -5004 };
            }
        }

        /// <summary>
        /// The access-key header here comes from AuthToken, as in GetCountries, while the other
        /// fetches use AuthKey. The trial-expiry arguments are fixed values, so the licence fields
        /// of the request params play no part in this call.
        /// </summary>
        public CurrencyResponse GetCurrency(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            try
            {
                Dictionary<string, string> headerParams = new Dictionary<string, string>();
                headerParams.Add("access-key", objRequestParams.AuthToken);
                headerParams.Add("client-id", objRequestParams.ClientID);
                headerParams.Add("model-type", "1");


                int nError;
                byte[] response = SendRequest("currencies", "application/json", "GetCurrency", new byte[0],
                    HeaderParams: headerParams, new Dictionary<string, string>(), "GET",
                    true, "2025-09-11 15:45:30", objProxyParams, ref Logs, out nError);

                if (nError == 0)
                {
                    // The service's errorCode and errorMsg are copied as they are, whether they
                    // report success or failure, and any data present is still mapped.
                    CurrenciesResponse objResp = Global.Deserialize<CurrenciesResponse>(Encoding.UTF8.GetString(response));
                    CurrencyResponse objCurrencyResponse = new CurrencyResponse();
                    objCurrencyResponse.ResponseCode = objResp.errorCode;
                    objCurrencyResponse.ErrMessage = objResp.errorMsg;

                    List<CurrencyData> lstCurrency = new List<CurrencyData>();
                    if (objResp.responseData != null)
                    {
                        foreach (CurrencyInfoData objResponse in objResp.responseData)
                        {
                            // Only the currency code is taken from each entry.
                            lstCurrency.Add(new CurrencyData
                            {
                                CurrencyCode = objResponse.code
                            });
                        }
                    }

                    // With no responseData, Currencies becomes an empty array rather than null.
                    objCurrencyResponse.Currencies = lstCurrency.ToArray();
                    return objCurrencyResponse;
                }
                else
                {
                    return new CurrencyResponse()
                    {
                        ResponseCode = nError
                    };
                }
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch Currencies Process.:" + ex.Message));
                // Any exception, including one from a null parse result, returns -5003 and logs
                // the message.
                return new CurrencyResponse() { ResponseCode = -5003 };
            }
        }

        /// <summary>
        /// Returns the same type it parses: the parsed reply's errorCode and errorMsg are copied
        /// onto a new instance, and its entries become the Countries array. A transport failure
        /// sets errorCode to the transport code; an exception gives -5013.
        /// </summary>
        public CountriesResponse GetCountries(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            try
            {
                Dictionary<string, string> headerParams = new Dictionary<string, string>();
                headerParams.Add("access-key", objRequestParams.AuthToken);
                headerParams.Add("client-id", objRequestParams.ClientID);
                headerParams.Add("model-type", "1");


                int nError;
                byte[] response = SendRequest("countries", "application/json", "GetCountries", new byte[0],
                    HeaderParams: headerParams, new Dictionary<string, string>(), "GET",
                    true, "2025-09-11 15:45:30", objProxyParams, ref Logs, out nError);

                if (nError == 0)
                {
                    // Uses the same trial settings and AuthToken-based header as GetCurrency.
                    CountriesResponse objResp = Global.Deserialize<CountriesResponse>(Encoding.UTF8.GetString(response));

                    CountriesResponse objSubmitSalesResponse = new CountriesResponse();
                    objSubmitSalesResponse.errorCode = objResp.errorCode;
                    objSubmitSalesResponse.errorMsg = objResp.errorMsg;

                    List<Country> lstCountries = new List<Country>();
                    if (objResp.responseData != null)
                    {
                        foreach (CountryInfo objResponse in objResp.responseData)
                        {
                            lstCountries.Add(new Country
                            {
                                CountryCode = objResponse.country_code,
                                CountryName = objResponse.name
                            });
                        }
                    }

                    // Countries is an empty array when the reply had no data.
                    objSubmitSalesResponse.Countries = lstCountries.ToArray();
                    return objSubmitSalesResponse;
                }
                else
                {
                    // On transport failure only errorCode is set; Countries and errorMsg are left
                    // unset.
                    return new CountriesResponse() { errorCode = nError };
                }
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch Countries Process.:" + ex.Message));
                return new CountriesResponse() { errorCode = -5013 };
            }
        }

        /// <summary>
        /// Result codes, checked in this order: the transport code; -5015 for an empty or null
        /// body; -5016 when parsing gives null; the service errorCode with its messages; -5017 when
        /// responseData is null; -5014 on exception. On success, duplicate codes are removed before
        /// returning.
        /// </summary>
        public ServiceCodeResponse GetServiceCodes(HSNRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();

            try
            {
                ServiceCodeResponse objReturn = new ServiceCodeResponse();
                Dictionary<string, string> requestData = new Dictionary<string, string>();
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();

                dicHeader.Add("access-key", objRequestParams.AuthKey);
                dicHeader.Add("client-id", objRequestParams.ClientID);
                dicHeader.Add("model-type", "1");


                int nError;
                // A null body is passed here, while the other fetches pass an empty array.
                byte[] baRequest = null;
                // The allow-after-expiry flag is fixed as true, but the expiry date comes from the
                // request params.
                byte[] serviceCodesResponse = SendRequest("servicecodes", "application/json", "GetServiceCodes",
                baRequest, dicHeader, requestData, "GET", true, objRequestParams.LicenseExpiryDate,
                 objProxyParams, ref Logs, out nError);

                if (nError == 0)
                {
                    if (serviceCodesResponse != null && serviceCodesResponse.Length > 0)
                    {
                        // Parses the raw bytes directly instead of decoding them to a string
                        // first.
                        FIRSServiceCodeResponse objHSCodeResponse = Global.Deserialize<FIRSServiceCodeResponse>(serviceCodesResponse);
                        if (objHSCodeResponse != null)
                        {
                            if (objHSCodeResponse.errorCode == 0)
                            {
                                if (objHSCodeResponse.responseData != null)
                                {
                                    List<ServiceCode> serviceCodes = new List<ServiceCode>();

                                    for (int i = 0; i < objHSCodeResponse.responseData.Length; i++)
                                    {
                                        ServiceCode objTemp = new ServiceCode();
                                        objTemp.Code = objHSCodeResponse.responseData[i].code;
                                        objTemp.Description = objHSCodeResponse.responseData[i].description;
                                        serviceCodes.Add(objTemp);
                                    }

                                    // An empty data array leaves ServiceCodes unset and
                                    // ResponseCode unchanged; only the log records it.
                                    if (serviceCodes.Count > 0)
                                    {
                                        Logs.Add(new LogData(LogLevel.Error, "Total Received Service Codes:" + serviceCodes.Count));
                                        // Keeps the first entry for each Code, in received order.
                                        // For example, two entries with code "S1" reduce to the
                                        // one that came first.
                                        var distinctServiceCodes = serviceCodes.GroupBy(u => u.Code).
                                                                Select(grp => grp.First()).ToList();
                                        objReturn.ServiceCodes = distinctServiceCodes.ToArray();
                                    }
                                    else
                                    {
                                        Logs.Add(new LogData(LogLevel.Error, "No Service Codes Received:"));
                                    }
                                }
                                else
                                {
                                    objReturn.ResponseCode = -5017;
                                }
                            }
                            else
                            {
                                objReturn.ResponseCode = objHSCodeResponse.errorCode;
                                objReturn.ErrMessage = objHSCodeResponse.errorMsg;
                                objReturn.ExceptionMsg = objHSCodeResponse.exceptionMsg;
                            }
                        }
                        else
                        {
                            objReturn.ResponseCode = -5016;
                        }
                    }
                    else
                    {
                        objReturn.ResponseCode = -5015;
                    }
                }
                else
                {
                    objReturn.ResponseCode = nError;
                }

                return objReturn;
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch ServiceCodes Process.:" + ex.Message));
                return new ServiceCodeResponse() { ResponseCode = -5014 };
            }
        }

        /// <summary>
        /// Reports errors through two channels. nError carries the updater's code, or -5010 on
        /// exception. ResponseCode carries -5011 when no remote version was read and -5012 when the
        /// file list is empty. If no update is available, or nError is non-zero, an empty response
        /// is returned, so callers must check nError first.
        /// </summary>
        public CheckUpdateResponse CheckUpdate(UpdateRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nError)
        {
            CheckUpdateResponse objResponse = new CheckUpdateResponse();
            nError = 0;
            Logs = new List<LogData>();

            try
            {
                AppUpdator objAppUpdator = new AppUpdator();
                // Update calls use a separate handler path and do not go through SendRequest or
                // BASE_URL.
                string strGetUpdateURL = Global.ServerUrl("https://demo.taxgateway.example/firs/api/update/handler/GetUpdateSchema");

                // ✅ Check update availability
                bool blnUpdateAvailable = objAppUpdator.UpdateAvailable(strGetUpdateURL, objRequestParams, objProxyProperties, ref Logs, out nError);
                // UpdateAvailable fills _RemoteVersion and lstUpdateFiles on the updater instance,
                // so these fields are read only after that call.
                if (nError == 0 && blnUpdateAvailable)
                {
                    // The version is checked before the file list. An update with neither a
                    // version nor files returns -5011, not -5012.
                    if (string.IsNullOrEmpty(objAppUpdator._RemoteVersion))
                    {
                        objResponse.ResponseCode = -5011;
                        return objResponse;
                    }
                    else if (objAppUpdator.lstUpdateFiles.Count == 0)
                    {
                        objResponse.ResponseCode = -5012;
                        return objResponse;
                    }
                    // ✅ Update available response
                    objResponse.FileName = objAppUpdator.lstUpdateFiles[0].Filename;
                    // Only the first listed file name is returned, with the remote version.
                    objResponse.RemoteVersion = objAppUpdator._RemoteVersion;
                }
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception during Check update. Ex.Msg: " + ex.Message));
                nError = -5010;
            }

            return objResponse;
        }


        /// <summary>
        /// The outcome is reported in nErr: 0 on success, the downloader's own code on failure, or
        /// -5010 on exception. The downloader receives both the file handler address and the schema
        /// handler address.
        /// </summary>
        public bool DownloadOTAUpdate(DownloadRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nErr)
        {
            bool blnReturn = false;
            Logs = new List<LogData>();
            nErr = 0;
            try
            {
                AppUpdator objAppUpdator = new AppUpdator();

                string strURLDownLoadFile = Global.ServerUrl("https://demo.taxgateway.example/firs/api/update/handler/GetUpdateFile");
                string strGetUpdateURL = Global.ServerUrl("https://demo.taxgateway.example/firs/api/update/handler/GetUpdateSchema");
                // DownloadUpdateFiles returns 0 on success; any other value is copied into nErr.
                int nErrDownload = objAppUpdator.DownloadUpdateFiles(strURLDownLoadFile, strGetUpdateURL, objRequestParams, objProxyProperties, ref Logs);
                if (nErrDownload == 0)
                {
                    blnReturn = true;
                }
                else
                {
                    nErr = nErrDownload;
                }
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception during Check update. Ex.Msg: " + ex.Message));
                nErr = -5010;
            }

            return blnReturn;
        }


        /// <summary>
        /// Builds the full address from BASE_URL and the action name, logs it, and passes every
        /// other argument to Global.SendRequest unchanged. nError comes straight from that call,
        /// and 0 is the only value the callers treat as success.
        /// </summary>
        private static byte[] SendRequest(string ActionName, string ContentType, string RequestName, byte[] ContentBytes, Dictionary<string, string> HeaderParams,
                                         Dictionary<string, string> URLParams, string Method, bool AllowAterTrailExpiry, string TrialExpiryDate,
                                         ProxyProperties ObjProxyProperties,
                                         ref List<LogData> Logs, out int nError)
        {
            long lnResTimeMS = 0;

            // ActionName is added without encoding; query values travel separately in URLParams.
            string strURL = BASE_URL + ActionName;

            Logs.Add(new LogData(LogLevel.Error, "URL" + strURL));

            string strMsg = "";

            // The response time and message outputs are discarded; only the body bytes and nError
            // reach the callers.
            byte[] responseArray = Global.SendRequest(strURL, RequestName, ContentBytes, ContentType, HeaderParams, URLParams, Method, ObjProxyProperties, TrialExpiryDate, ref Logs, out nError, out lnResTimeMS, AllowAterTrailExpiry, out strMsg, -1, -1);

            return responseArray;
        }
    }
}
