/*
 * Sends HTTP requests to a licensing web service and returns either the raw response bytes or a
 * deserialized VfdResponse, and also fetches the server's TLS certificate, picks a network adapter
 * address and encrypts text. Every public SendRequest overload funnels into the private
 * SendRequest with IsServerRequest false. That method first checks the license expiry, then builds
 * the address from BASE_URL, the action name and a query string. It applies the shared static
 * proxy settings, adds headers, an optional byte range and a POST/PUT body, and reads the possibly
 * compressed reply. Failures are reported through nError. The proxy fields are filled once by
 * DoInit from the static constructor, so they are set before any request or certificate fetch
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using VFD;
using VFD.GlobalCommon;
using Global = VFD.GlobalCommon.Global;
using VfdBaseResponse = Torvemex.SignProcess.Core.VfdBaseResponse;
using VfdResponse = Torvemex.SignProcess.Core.VfdResponse;

namespace VFDClientCommon
{
    public class Utility
    {
        /// <summary>
        /// Calls Global.ServerUrl with a default address on every read, so the value is whatever
        /// that call returns at the time. Action names are appended directly, with no separator
        /// added.
        /// </summary>
        public static string BASE_URL { get { return Global.ServerUrl("https://license.vendor.example/api/v2.0/"); } }
        public const string ServerBaseAddress = "https://license.vendor.example/";

        /// <summary>
        /// Shared by SendRequest and GetServerCertImpl and set by DoInit. An empty ProxyAddress
        /// makes requests go out with no proxy at all.
        /// </summary>
        public static string ProxyAddress;
        public static string ProxyUsername;
        public static string ProxyPasscode;
        /// <summary>
        /// DoInit reads the configuration only while this is false, and both of its branches set it
        /// to true.
        /// </summary>
        public static bool _IsProxyVariableSet;

        /// <summary>
        /// Runs once, before the first use of any static member, so the proxy fields are populated
        /// before any request code reads ProxyAddress.Length.
        /// </summary>
        static Utility()
        {
            DoInit();
        }

        #region Public Method Definition
        /// <summary>
        /// Returns a VfdResponse in every case. On failure it is built as VfdResponse(0, nError),
        /// so callers must read the error from the object rather than expect null.
        /// </summary>
        public static VfdBaseResponse SendRequest(string ActionName, byte[] ContentBytes,
                                Dictionary<string, string> HeaderParams, string Method, bool AllowAterTrailExpiry, string LicenseExpiryDate)
        {
            return SendRequestGeneric(ActionName, ContentBytes, HeaderParams, Method, AllowAterTrailExpiry, LicenseExpiryDate);
        }

        /// <summary>
        /// Sends with the versioned vendor media type as ContentType and no URL parameters. Any
        /// positive nError, or a null body, becomes VfdResponse(0, nError). For example, a 401 from
        /// the server gives VfdResponse(0, 401), and an expired license gives the iLicenseExpired
        /// code. On success nError is 0 and the body bytes go to Global.Deserialize.
        /// </summary>
        private static VfdBaseResponse SendRequestGeneric(string ActionName, byte[] ContentBytes, Dictionary<string, string> HeaderParams, string Method, bool AllowAfterTrailExpiry, string LicenseExpiryDate)
        {
            int nError;
            var result = SendRequest(ActionName, ContentBytes, "application/vnd.torvemex.v2+json", HeaderParams, null, Method, out nError, AllowAfterTrailExpiry, LicenseExpiryDate);

            if ((nError > 0) || (result == null))
            {
                return new VfdResponse(0, nError);
            }
            else
            {
                return Global.Deserialize<VfdResponse>(result);
            }
        }

        /// <summary>
        /// Passes -1 for both range bounds, so no Range header is sent, and discards the reported
        /// content length.
        /// </summary>
        public static byte[] SendRequest(string ActionName, byte[] ContentBytes, string ContentType, Dictionary<string, string> HeaderParams, Dictionary<string, string> URLParams, string Method, out int nError, bool AllowAfterTrailExpiry, string LicenseExpiryDate)
        {
            long temp;

            return SendRequest(ActionName, ContentBytes, ContentType, HeaderParams, URLParams, Method, out nError, out temp, AllowAfterTrailExpiry, LicenseExpiryDate, false, -1, -1);
        }

        /// <summary>
        /// Range-aware public entry. With both bounds at 0 or more, a 206 reply is accepted and
        /// ActualContentLength receives the total size from Content-Range.
        /// </summary>
        public static byte[] SendRequest(string ActionName, byte[] ContentBytes, string ContentType, Dictionary<string, string> HeaderParams,
               Dictionary<string, string> URLParams, string Method, out int nError, out long ActualContentLength, bool AllowAterTrailExpiry, string LicenseExpiryDate, long RangeStart, long RangeEnd)
        {
            return SendRequest(ActionName, ContentBytes, ContentType, HeaderParams, URLParams, Method, out nError, out ActualContentLength, AllowAterTrailExpiry, LicenseExpiryDate, false, RangeStart, RangeEnd);
        }

        /// <summary>
        /// Matching is case-insensitive through ToLower, so "ProcessDDA" and "processdda" log the
        /// same text. Unknown names are logged as given, and a null or blank name logs nothing.
        /// </summary>
        public static void LogRequest(string ActionName)
        {
            if (String.IsNullOrWhiteSpace(ActionName))
                return;

            switch (ActionName.ToLower())
            {
                case "checkserverstatus":
                    Global.LogDebug("* Request : Check Server Status.");
                    break;
                case "processdda":
                    Global.LogDebug("* Request : Process DDA.");
                    break;
                case "postlogsinformation":
                    Global.LogDebug("* Request : Post Logs Information.");
                    break;
                case "postlogsinfo":
                    Global.LogDebug("* Request : Post Logs Information.");
                    break;
                case "convertandupload":
                    Global.LogDebug("* Request : Convert and Upload.");
                    break;
                case "isauthenticated":
                    Global.LogDebug("* Request : User Authentication.");
                    break;
                case "genredirectioncert":
                    Global.LogDebug("* Request : Geneartion of certificate.");
                    break;
                case "logbundle":
                    Global.LogDebug("* Request : Logs bundle.");
                    break;
                case "getchecksum":
                    Global.LogDebug("* Request : Log check sum.");
                    break;
                case "getmasterdata":
                    Global.LogDebug("* Request : Get master data.");
                    break;
                case "getdepartmentdata":
                    Global.LogDebug("* Request : Get department data.");
                    break;
                case "getportdata":
                    Global.LogDebug("* Request : Get port data.");
                    break;
                default:
                    Global.LogDebug("* Request : " + ActionName);
                    break;
            }

            return;
        }
        #endregion

        #region Method Definition
        /// <summary>
        /// Every path assigns nError: 0 on success, the HTTP status for non-accepted replies, or a
        /// CustomExceptionCode value. Every failure returns null. ActualContentLength stays 0
        /// unless a range request succeeds.
        /// </summary>
        private static byte[] SendRequest(string ActionName, byte[] ContentBytes, string ContentType, Dictionary<string, string> HeaderParams,
                                    Dictionary<string, string> URLParams, string Method, out int nError, out long ActualContentLength, bool AllowAterTrailExpiry, string LicenseExpiryDate, bool IsServerRequest, long RangeStart, long RangeEnd)
        {
            ActualContentLength = 0;
            var httpWebResponse = (HttpWebResponse)null;

            try
            {
                // The license is checked before any network call, so a disallowed expired license
                // costs no traffic. A null or malformed expiry string makes ParseExact throw
                // inside this try, and the general catch turns that into
                // iUnableToCommunicateWithLicenseKE.
                var bolAllowExpiredLicense = CheckLicenseValidity(AllowAterTrailExpiry, LicenseExpiryDate);
                if (!bolAllowExpiredLicense)
                {
                    nError = (int)CustomExceptionCode.iLicenseExpired;
                    return null;
                }

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;

                // ServicePointManager is process-wide, so this limits every later connection in
                // the process to TLS 1.1 or 1.2, including GetServerCertImpl.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // Keys and values are percent-escaped and each pair ends with '&'. For example,
                // {a:"1", b:"x y"} yields "?a=1&b=x%20y&". A null value makes EscapeDataString
                // throw, which ends in the general catch.
                string queryString = string.Empty;
                if (URLParams != null && URLParams.Count > 0)
                {
                    foreach (var item in URLParams)
                    {
                        queryString = queryString + Uri.EscapeDataString(item.Key) + "=" + Uri.EscapeDataString(item.Value) + "&";
                    }
                    queryString = "?" + queryString;
                }

                string ServerAddress = string.Empty;
                // Both public overloads pass false, so their address is always BASE_URL followed
                // by ActionName. A blank ActionName sends the request to BASE_URL itself.
                if (IsServerRequest)
                {
                    ServerAddress = ActionName;
                }
                else
                {
                    ServerAddress = BASE_URL;
                    if (!string.IsNullOrWhiteSpace(ActionName))
                    {
                        ServerAddress += ActionName;
                    }
                }

                VFDLogger.LogErrorMessage("Requesting to URL:" + ServerAddress);

                var httpWebRequest = (HttpWebRequest)WebRequest.Create(ServerAddress + queryString);

                LogRequest(ActionName);

                // Timeout is in milliseconds, here 30 seconds, and covers both GetRequestStream
                // and GetResponse.
                httpWebRequest.UseDefaultCredentials = true;
                httpWebRequest.KeepAlive = true;
                httpWebRequest.Accept = "application/vnd.torvemex.v2+json";
                httpWebRequest.Timeout = 30000;
                var proxy = new WebProxy();
                // Setting Proxy to null below bypasses any system default proxy rather than
                // falling back to it.
                if (ProxyAddress.Length > 0)
                {
                    Global.LogDebug("ProxyAddress = " + ProxyAddress + "/" + ProxyUsername);
                    var proxyaddress = new Uri(ProxyAddress);
                    proxy.Address = proxyaddress;
                    proxy.Credentials = new NetworkCredential(ProxyUsername, ProxyPasscode);
                    httpWebRequest.Proxy = proxy;
                }
                else
                {
                    httpWebRequest.Proxy = null;
                }

                // Runs after Accept is set. HeaderParams therefore cannot change Accept through
                // this path, because restricted names make Headers.Add throw.
                UpdateHttpWebRequest(HeaderParams, ref httpWebRequest);

                //Check if download is in progress
                var IsDownloadInProgress = false;
                // Both bounds must be non-negative. For example, 0 and 1023 requests the first
                // 1024 bytes, and -1 in either bound disables the range.
                if ((RangeStart > -1) && (RangeEnd > -1))
                {
                    IsDownloadInProgress = true;
                }

                if (IsDownloadInProgress)
                    httpWebRequest.AddRange(RangeStart, RangeEnd);

                httpWebRequest.Method = Method;
                // The measured span covers only opening the request stream and writing the body,
                // and ends before GetResponse. For GET it is close to zero.
                var watch = new Stopwatch();
                watch.Start();
                // Method is compared case-insensitively. For POST and PUT the Accept header is
                // replaced with plain JSON, and ContentBytes must be non-null, or the general
                // catch sets iUnableToCommunicateWithLicenseKE. Bodies are not sent for other
                // methods.
                if(Method.ToLower() == "post" || Method.ToLower() == "put")
                {
                    httpWebRequest.Accept = "application/json";
                    httpWebRequest.ContentType = ContentType;
                    httpWebRequest.ContentLength = ContentBytes.Length;
                    using (var requestStream = httpWebRequest.GetRequestStream())
                    {
                        requestStream.Write(ContentBytes, 0, ContentBytes.Length);
                        requestStream.Close();
                    }
                }
                
                watch.Stop();
                var ts = watch.Elapsed;

                Global.LogDebug(string.Format("Receive Response ts : {0}:{1}:{2}:{3}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds));
    
                // GetResponse throws WebException for error statuses such as 4xx and 5xx, so those
                // reach the catch below. The else branch only sees non-error statuses that are not
                // accepted, such as 204 or a 206 that was not requested.
                using (httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    Global.LogDebug("Request : Success.");

                    // A 200 is always accepted. A 206 is accepted only when a range was requested.
                    if (httpWebResponse.StatusCode == HttpStatusCode.OK || (IsDownloadInProgress && httpWebResponse.StatusCode == HttpStatusCode.PartialContent))
                    {
                        int intRangeEnd;
                        int.TryParse(httpWebResponse.GetResponseHeader("Content-Length"), out intRangeEnd);

                        if (IsDownloadInProgress)
                        {
                            // Takes the total file size from Content-Range, because Content-Length
                            // of a partial reply is only the slice length.
                            ActualContentLength = GetFileSizeFromRange(httpWebResponse.GetResponseHeader("Content-Range"));
                        }

                        // Reads the whole body into memory after undoing gzip or deflate encoding.
                        var retBytes = Global.StreamToBytes(GetResponseStream(httpWebResponse));

                        //Response received, Clear nError
                        nError = 0;
                        httpWebResponse.Close();

                        return retBytes;
                    }
                    else
                    {
                        // The raw status becomes the error, for example 204, and
                        // SendRequestGeneric then treats it as a failure.
                        nError = (int)httpWebResponse.StatusCode;
                        Global.LogDebug(string.Format("Response Received, Error = {0}", nError));
                        httpWebResponse.Close();

                        return null;
                    }
                }
            }
            catch (WebException ex)
            {
                // When the server sent a reply, 500 and 503 collapse into iGenericServerError and
                // other statuses such as 404 pass through as their number. When there is no reply,
                // as with a timeout, DNS failure or refused connection, the result is also
                // iGenericServerError.
                Global.HandleException(ex);
                var httpWebResponse1 = ex.Response as HttpWebResponse;

                if (httpWebResponse1 != null)
                {
                    Global.LogDebug(string.Format("Request : Failed. Status Code : {0}", (int)httpWebResponse1.StatusCode));

                    if(httpWebResponse1.StatusCode == HttpStatusCode.InternalServerError || httpWebResponse1.StatusCode == HttpStatusCode.ServiceUnavailable)
                    {
                        nError = (int)CustomExceptionCode.iGenericServerError;
                    }
                    else
                        nError = (int)httpWebResponse1.StatusCode;
                    httpWebResponse1.Close();
                }
                else
                {
                    nError = (int)CustomExceptionCode.iGenericServerError;
                }
            }
            catch (Exception ex)
            {
                // Covers everything else: bad expiry dates, bad URLs, null bodies, rejected
                // headers and I/O failures while reading.
                Global.HandleException(ex);
                nError = (int)CustomExceptionCode.iUnableToCommunicateWithLicenseKE;
            }

            // Reached only after one of the catch blocks, each of which has already set nError.
            return null;
        }

        /// <summary>
        /// ParseExact with a null provider uses the current culture, and the parsed date is
        /// midnight at the start of the expiry day. From that midnight onward the license counts as
        /// expired, so the connection is refused unless bAllowAfterTrailExpiry is true. Parse
        /// errors propagate to the caller.
        /// </summary>
        private static bool CheckLicenseValidity(bool bAllowAfterTrailExpiry, string LicenseExpiryDate)
        {
            bool bolAllowConnection = true;

            if (DateTime.ParseExact(LicenseExpiryDate, "yyyy-MM-dd", null) >= DateTime.Now)
            {
                bolAllowConnection = true;
            }
            else
            {
                if (bAllowAfterTrailExpiry)
                {
                    bolAllowConnection = true;
                }
                else
                {
                    bolAllowConnection = false;
                }
            }

            return bolAllowConnection;
        }

        /// <summary>
        /// Splits a header such as "bytes 0-1023/5000" on '/' and returns 5000. A total of "*", an
        /// unparsable total, a missing header or extra slashes all give 0.
        /// </summary>
        private static long GetFileSizeFromRange(string Header)
        {
            if (!string.IsNullOrWhiteSpace(Header))
            {
                var tokens = Header.Split(new string[] { "/" }, StringSplitOptions.None);
                if ((tokens != null) && (tokens.Length == 2))
                {
                    long tmp;
                    long.TryParse(tokens[1], out tmp);
                    return tmp;
                }
            }

            return 0;
        }

        public static X509Certificate2 GetServerCert()
        {
            VFDLogger.LogDebugMessage("Entering Method...");

            return GetServerCertImpl();
        }

        /// <summary>
        /// Sends a GET to the server-status path, closes the reply and then reads the certificate
        /// the server presented on that connection. Unlike SendRequest it sets no timeout, so the
        /// HttpWebRequest default of 100 seconds applies. It also relies on whatever
        /// SecurityProtocol was last set process-wide.
        /// </summary>
        private static X509Certificate2 GetServerCertImpl()
        {
            try
            {
                VFDLogger.LogDebugMessage("Will Connect to Server and fetch server certificate..");

                var httpWebRequest = (HttpWebRequest)WebRequest.Create(BASE_URL + CommonStaticPath.CHECK_SERVER_STATUS_REST_REQUEST_URL);
                httpWebRequest.UseDefaultCredentials = true;
                httpWebRequest.KeepAlive = true;
                httpWebRequest.Accept = "application/vnd.torvemex.v2+json";

                if (ProxyAddress.Length > 0)
                {
                    var proxy = new WebProxy();
                    var proxyaddress = new Uri(ProxyAddress);
                    proxy.Address = proxyaddress;
                    proxy.Credentials = new NetworkCredential(ProxyUsername, ProxyPasscode);
                    httpWebRequest.Proxy = proxy;
                }
                else
                {
                    httpWebRequest.Proxy = null;
                }

                ((HttpWebResponse)httpWebRequest.GetResponse()).Close();

                // ServicePoint.Certificate is null when the connection was not TLS. In that case
                // an error is logged and null is returned.
                var certificate = httpWebRequest.ServicePoint.Certificate;
                if (certificate != null)
                {
                    var cert = new X509Certificate2(certificate);

                    var name = cert.Issuer;

                    // date like 4/6/2009:
                    var expdate = cert.GetExpirationDateString();
                    var publicKey = cert.GetPublicKeyString();

                    return cert;
                }
                Global.LogError("No Certificate Received From Server");
            }
            catch (Exception ex)
            {
                VFDLogger.LogDebugMessage("Unable to fetch server certificate..");
                Global.HandleException(ex);
                // Closing the error response releases its connection back to the pool.
                WebException webEx = ex as WebException;
                if (webEx != null && webEx.Response != null)
                    webEx.Response.Close();
            }

            return null;
        }

        /// <summary>
        /// A null dictionary is a no-op. Headers.Add throws ArgumentException for restricted names
        /// such as Content-Type or Accept, and SendRequest catches that as a general failure.
        /// </summary>
        private static void UpdateHttpWebRequest(Dictionary<string, string> headerParams, ref HttpWebRequest httpWebRequestRequest)
        {
            if (headerParams == null)
            {
                return;
            }

            foreach (string key in headerParams.Keys)
            {
                httpWebRequestRequest.Headers.Add(key, headerParams[key]);
            }
        }

        /// <summary>
        /// Any load failure is only logged, and the code falls back to a new ConfigDrvA. Proxy
        /// settings apply only when IsProxyEnable is exactly 1. The stored passcode goes through
        /// EncryptDecryptText with a fixed key and the flag false before it is kept.
        /// </summary>
        private static void DoInit()
        {
            if (!_IsProxyVariableSet)
            {
                var config = new DriverAFileConfiguration();
                try
                {
                    var xmlManager = new DataManager();
                    config.Config = xmlManager.GetDatafromConfig(config.FileName);
                }
                catch (CustomException ex)
                {
                    if (ex.Error_code == CustomExceptionCode.iConfigurationNotFound)
                    {
                        VFDLogger.LogErrorMessage(ex.Error_description);
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage(ex.Error_description);
                    }
                }
                catch (Exception ex)
                {
                    VFDLogger.LogErrorMessage("Api DLL - Error = " + ex.Message);
                }
                //Read Configuration data from configuration xml file (only required fields as needed).
                //HandleNull the value from configuration file                   
                if (config.Config == null)
                {
                    // Ensures the IsProxyEnable read below always has an object, which avoids a
                    // NullReferenceException inside the static constructor.
                    config.Config = new ConfigDrvA();
                }

                if (config.Config.IsProxyEnable == 1)
                {
                    ProxyAddress = config.Config.ProxyAddress;
                    ProxyUsername = config.Config.ProxyUserName;
                    if (!string.IsNullOrEmpty(config.Config.ProxyPasscode))
                    {
                        ProxyPasscode = Torvemex.VFDBox.Common.Global.EncryptDecryptText(config.Config.ProxyPasscode, "Torvemex", false);
                    }
                    else
                    {
                        ProxyPasscode = string.Empty;
                    }

                    _IsProxyVariableSet = true;
                    Global.LogDebug(String.Format("ProxyAddress = {0} , ProxyUsername  = {1}", ProxyAddress, ProxyUsername));
                }
                else
                {
                    Global.LogDebug("Proxy Disabled.");
                    // These are set to empty rather than left null because SendRequest and
                    // GetServerCertImpl read ProxyAddress.Length directly.
                    ProxyUsername = string.Empty;
                    ProxyPasscode = string.Empty;
                    ProxyAddress = string.Empty;
                    _IsProxyVariableSet = true;
                }
            }
        }

        /// <summary>
        /// Returns the response stream for the passed request.
        /// For handling gzip encoding
        /// </summary>
        /// <param name="webResponse">Http request response.</param>
        private static Stream GetResponseStream(HttpWebResponse webResponse)
        {
            // Decompression is done by hand here. The encoding check is case-insensitive, and an
            // unrecognised or empty encoding returns the raw stream.
            var responseStream = webResponse.GetResponseStream();

            if (webResponse.ContentEncoding.ToLower().Contains("gzip"))
            {
                responseStream = new GZipStream(responseStream, CompressionMode.Decompress);
            }
            else if (webResponse.ContentEncoding.ToLower().Contains("deflate"))
            {
                responseStream = new DeflateStream(responseStream, CompressionMode.Decompress);
            }

            return responseStream;
        }

        /// <summary>
        /// Returns oldAddress when it is still among the adapter addresses, otherwise the last
        /// address found, or null when there are none. For example, with ["A1","B2"]: "A1" gives
        /// "A1", while "C3" or null gives "B2".
        /// </summary>
        public static string GetMacAddress(string OldAddress = null)
        {
            return GetMacAddressImpl(OldAddress);
        }

        private static string GetMacAddressImpl(string oldAddress)
        {
            return FindInList(GetAddressList(), oldAddress);
        }

        private static string[] GetAddressList()
        {
            var addressList = new List<string>();
            var allInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            // Adapters are filtered only by type, not by operational status, so disconnected
            // Ethernet or Wi-Fi adapters are included. PhysicalAddress.ToString yields hex digits
            // without separators.
            foreach (var netInterface in allInterfaces)
            {
                if ((netInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    || (netInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    || (netInterface.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx)
                    || (netInterface.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT))
                {
                    addressList.Add(netInterface.GetPhysicalAddress().ToString());
                }
            }

            // Returns null rather than an empty array, which FindInList treats as the no-adapter
            // case.
            return addressList.Count > 0 ? addressList.ToArray() : null;
        }

        private static string FindInList(string[] addressList, string oldAddress)
        {
            string displayText = null;
            if (addressList == null)
            {
                Global.LogError("There are no network interfaces");
                return null;
            }
            foreach (var thisAddress in addressList)
            {
                // The last entry examined is kept as the fallback, so order depends on how
                // GetAllNetworkInterfaces enumerates adapters.
                displayText = thisAddress;
                if ((oldAddress != null) && (oldAddress == thisAddress))
                {
                    return thisAddress;
                }
            }

            return displayText;
        }


        public static string Encrypt(string inputText, bool bNeedParameter)
        {
            return EncryptTextImpl(inputText, bNeedParameter);
        }

        /// <summary>
        /// The input is encoded as UTF-16 and encrypted with Rijndael at its defaults, 128-bit
        /// blocks and CBC with PKCS7. The 32-byte key and 16-byte IV are taken in turn from one
        /// PasswordDeriveBytes stream with a fixed password and salt, so identical input always
        /// yields identical output. Null input throws from GetBytes.
        /// </summary>
        private static string EncryptTextImpl(string inputText, bool bNeedParameter)
        {
            var passwordBytes = Encoding.ASCII.GetBytes("3");
            var myRijndael = new RijndaelManaged();
            var encryptedBytes = Encoding.Unicode.GetBytes(inputText);
            var rfc2898 = new PasswordDeriveBytes("ENCRYPTION_PASSWORD_PLACEHOLDER", passwordBytes);

            using (var encryptor = myRijndael.CreateEncryptor(rfc2898.GetBytes(32), rfc2898.GetBytes(16)))
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    cs.Write(encryptedBytes, 0, encryptedBytes.Length);
                    // FlushFinalBlock writes the final padded block before ms is read. The Base64
                    // text is not URL-escaped, so '+', '/' and '=' appear unchanged after the
                    // "parameter=" prefix.
                    cs.FlushFinalBlock();
                    return (bNeedParameter ? "parameter=" : "") + Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string GetBaseUrl()
        {
            return GetBaseUrlImpl();
        }

        /// <summary>
        /// Evaluates BASE_URL at call time, so it reflects the current result of Global.ServerUrl.
        /// </summary>
        private static string GetBaseUrlImpl()
        {
            return BASE_URL;
        }

        #endregion
    }
}
