/*
 * Static helpers for the signing process: text and JSON conversion, random keys and HMAC, date
 * formatting, an HTTP sender, receipt total checks, MAC lookup, the XML exchange with the device,
 * and per-currency sales summaries. A device call goes through SendXMLRequest, which writes XML
 * over TCP or a serial port and returns the reply text, and then ParseXMLResponse, which turns
 * that text into a DeviceXMLResponse. A receipt check goes from ValidateReceiptContent to
 * CalculateSubtotal, then per item to CalculateAmount and CalculatePercentage, and ends in
 * CompareTotals. CalculateSubtotal rewrites S and C items on the caller's CapturedData before any
 * amount is worked out. State shared between calls is the named mutex for serial exchanges,
 * FIELD_SEPARATOR, and the process-wide ServicePointManager protocol that SendRequest sets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;
using Newtonsoft.Json;
using EFDMS.EncryptionManager.TeaCrypto;
using System.Net.NetworkInformation;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Linq;
using System.Diagnostics;
using Torvemex.SignProcess.Core;
using SaleType = Torvemex.SignProcess.Core.TypeOfSale;

namespace Torvemex.VFDProcess.Core
{
    public class Global
    {
        /// <summary>
        /// A named mutex is shared by every process that opens the same name, not only by this one.
        /// In this class it is taken only around the serial-port branch of SendXMLRequest, so two
        /// callers cannot interleave writes and reads on a device port.
        /// </summary>
        public static Mutex SingleProcessing = new Mutex(false,"SingleProcessingMutex");
        /// <summary>
        /// The single byte 0x1F decoded as UTF-8 is the one-character string U+001F, the ASCII unit
        /// separator.
        /// </summary>
        public static String FIELD_SEPARATOR = GetString(new byte[] { 0x1F });
        /// <summary>
        /// The server URL the code names, with its scheme and host replaced by the ServerHost
        /// setting of the settings module's file beside this assembly, when one is set.
        /// </summary>
        public static string ServerUrl(string Url)
        {
            // The settings file is looked for in the folder of this assembly and is named after
            // Config.AssemblyName with ".settings" added. It is read again on every call; nothing
            // is cached.
            string file = Path.Combine(Path.GetDirectoryName(typeof(Global).Assembly.Location), Torvemex.VFDBox.Core.Configuration.Config.AssemblyName + ".settings");
            // Only the first line whose trimmed text starts with "ServerHost=" counts. A missing
            // file gives null here, so the code Url is used unchanged.
            string line = File.Exists(file) ? File.ReadAllLines(file).FirstOrDefault(l => l.Trim().StartsWith("ServerHost=")) : null;
            // The setting's value loses its trailing slashes, and the path of Url is appended to
            // it. For example, a Url with the path /api/sign and the setting ServerHost=H/ give
            // "H/api/sign". AbsolutePath excludes the query string, so any query on Url is
            // dropped. Url must be absolute, or the Uri constructor throws. A bare "ServerHost="
            // line leaves only the path.
            return string.IsNullOrEmpty(line) ? Url : line.Trim().Substring("ServerHost=".Length).TrimEnd('/') + new Uri(Url).AbsolutePath;
        }
        
        /// <summary> 
        /// Generates the random key. 
        /// </summary> 
        /// <returns></returns> 
        public static byte[] GenerateRandomKey() 
        { 
            // The key comes from the cryptographic random number generator, and the using block
            // disposes the generator once the bytes are filled.
            using (RandomNumberGenerator Gen = new RNGCryptoServiceProvider()) 
            { 
                // The key is fixed at 32 bytes; GetBytes fills every byte of the array.
                byte[] Key = new byte[32]; 
                Gen.GetBytes(Key); 
                return Key; 
            } 
        } 
        /// <summary>
        /// Return converted string value from byte array
        /// </summary>
        /// <param name="InputBytes"></param>
        /// <returns></returns>
        public static string GetString(byte[] InputBytes) 
        { 
            // A null array gives an empty string rather than an exception. An empty array also
            // gives "" through UTF-8 decoding.
            if (InputBytes == null) 
            { 
                return string.Empty; 
            } 
            // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing, so
            // any byte array yields some string.
            return Encoding.UTF8.GetString(InputBytes); 
        }
        /// <summary>
        /// Convert Stream To Bytes
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream input) 
        { 
            // The stream is read in 16 KB pieces until Read returns 0, which marks its end. The
            // input stream is not disposed here and stays owned by the caller.
            var buffer = new byte[16384];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                // ToArray returns exactly the bytes written, not the whole internal buffer of the
                // MemoryStream.
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Returns the 32 byte HMAC-SHA256 signature of the given bytes.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="BytesToHash"></param>
        /// <returns></returns>
        public static byte[] ComputeHmac(byte[] key, byte[] BytesToHash) 
        { 
            // HMACSHA256 accepts a key of any length, and the result is always 32 bytes. A null
            // key or a null input throws ArgumentNullException.
            using (HMACSHA256 Hmac = new HMACSHA256(key))
            {
                return Hmac.ComputeHash(BytesToHash);
            }
        } 
        /// <summary>
        /// Parse date from string to datetime(custom) object
        /// </summary>
        /// <param name="InputDate"></param>
        /// <param name="InputDateFormat"></param>
        /// <param name="dtConvertedDate"></param>
        /// <returns></returns>
        public static bool ParseDateAccordingToInputFormat(string InputDate, string InputDateFormat, out DateTime dtConvertedDate)
        {
            // The text must match InputDateFormat exactly in the invariant culture. With
            // AssumeLocal, text without an offset is taken as local time. On failure the method
            // returns false and dtConvertedDate is DateTime.MinValue.
            return DateTime.TryParseExact(InputDate, InputDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dtConvertedDate);
        }
        /// <summary>
        /// Date format converter
        /// yyMMddhhmmss to yyyy-MM-ddTHH:mm:ss
        /// yyyy-MM-ddTHH:mm:ss to yyMMddhhmmss
        /// </summary>
        /// <param name="InputDate"></param>
        /// <param name="objDateMode"></param>
        /// <param name="InputDateFormat"></param>
        /// <returns></returns>
        public static string GetFormatedDate(string InputDate, DateMode objDateMode, string InputDateFormat = "")
        {
            // The method returns an empty string when the input cannot be parsed, and also when
            // the mode is neither CURRENT_ZIMRA, COUNTRY nor VFD.
            string OutFormatedDate = string.Empty;
            // The 'T' is not a format specifier and is copied as written. The zzz part adds the
            // offset, e.g. a local time at UTC+2 ends in "14:05:09.123+02:00".
            string yyyy_MM_dd_T_HH_mm_ss_zFormat = "yyyy-MM-ddTHH:mm:ss.fffzzz"; //includes TZ offset info
            // Twelve digits with a 24-hour clock, so 2:05:09 in the afternoon gives the last six
            // digits "140509".
            string yyMMddhhmmssFormat = "yyMMddHHmmss";
            if (objDateMode == DateMode.CURRENT_ZIMRA)
            {
                // In CURRENT_ZIMRA mode InputDate and InputDateFormat are ignored, and the current
                // local time is formatted.
                OutFormatedDate = DateTime.Now.ToString(yyyy_MM_dd_T_HH_mm_ss_zFormat);
            }
            else
            {
                DateTime dt;
                if (string.IsNullOrEmpty(InputDateFormat))
                {
                    // With no format given, DateTime.TryParse uses the current culture, so the
                    // same text can parse differently, or fail, on machines with different
                    // regional settings.
                    if (!DateTime.TryParse(InputDate, out dt))
                    {
                        return string.Empty;
                    }
                    if (objDateMode == DateMode.COUNTRY)
                    {
                        // For a parsed value whose Kind is Unspecified, zzz writes the local
                        // machine's offset.
                        OutFormatedDate = dt.ToString(yyyy_MM_dd_T_HH_mm_ss_zFormat);//updated on 2020-09-05 to include TZ offset info
                    }
                    else if (objDateMode == DateMode.VFD)
                    {
                        OutFormatedDate = dt.ToString(yyMMddhhmmssFormat);
                    }
                }
                else if (ParseDateAccordingToInputFormat(InputDate, InputDateFormat, out dt))
                {
                    // This branch gives the same outputs as the one above, but for text that
                    // matched InputDateFormat exactly.
                    if (objDateMode == DateMode.COUNTRY)
                    {
                        OutFormatedDate = dt.ToString(yyyy_MM_dd_T_HH_mm_ss_zFormat);//updated on 2020-09-05 to include TZ offset info
                    }
                    else if (objDateMode == DateMode.VFD)
                    {
                        OutFormatedDate = dt.ToString(yyMMddhhmmssFormat);
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            return OutFormatedDate;
        }
        /// <summary> 
        /// Serializes the object. 
        /// </summary> 
        /// <param name="obj">The obj.</param> 
        /// <returns></returns> 
        public static string SerializeObject(object obj) 
        { 
            // Json.NET default settings are used, so property names and null handling follow the
            // defaults of that library.
            return JsonConvert.SerializeObject(obj); 
        }
        /// <summary>
        /// Serialize different types of object such int,string,class etc to byte
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="thisObj"></param>
        /// <returns></returns>
        public static byte[] Serialize<T>(T thisObj) 
        { 
            // The JSON text is turned into UTF-8 bytes through GetBytes. Json.NET never writes
            // whitespace-only text, so the result is never empty.
            return GetBytes(JsonConvert.SerializeObject(thisObj)); 
        } 
        /// <summary>
        /// Deserialize different types of object such int,string,class etc  from byte
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static T Deserialize<T>(byte[] bytes) 
        { 
            // A null array reaches Json.NET as an empty string through GetString.
            return JsonConvert.DeserializeObject<T>( GetString(bytes)); 
        }
        /// <summary>
        /// Return converted string to byte array
        /// </summary>
        /// <param name="InputString"></param>
        /// <returns></returns>
        public static byte[] GetBytes(string InputString)
        {
            // Whitespace-only text becomes an empty array. For example, "  " comes back from
            // GetString as "", not as the two spaces.
            if (string.IsNullOrWhiteSpace(InputString))
            {
                return new byte[0];
            }
            else
            {
                return Encoding.UTF8.GetBytes(InputString);
            }
        }
        /// <summary> 
        /// Deserializes the specified data. 
        /// </summary> 
        /// <typeparam name="T"></typeparam> 
        /// <param name="data">The data.</param> 
        /// <returns></returns> 
        public static T Deserialize<T>(string data) 
        { 
            return JsonConvert.DeserializeObject<T>(data); 
        } 
        /// <summary>
        /// Add parameter to request as header(key value pair)
        /// </summary>
        /// <param name="PostParams"></param>
        /// <param name="request"></param>
        public static void AddHeaderValues(Dictionary<string, string> PostParams, ref HttpWebRequest request)
        {
            // A null dictionary leaves the request untouched.
            if (PostParams == null) return;
            foreach (string key in PostParams.Keys)
            {
                // WebHeaderCollection rejects restricted headers such as Accept, Content-Type or
                // Range with an ArgumentException. Those must be set through request properties
                // instead, as SendRequest does.
                request.Headers.Add(key, PostParams[key]);
            }
        }
        /// <summary>
        /// Extract total no of bytes downloaded so far from content range header in http response.
        /// </summary>
        /// <param name="ContentRangeHeaderValue"></param>
        /// <returns></returns>
        public static long ExtractTotalBytesToDownload(string ContentRangeHeaderValue)
        {
            if (!string.IsNullOrWhiteSpace(ContentRangeHeaderValue))
            {
                // For "bytes 0-1023/5000" the split gives "bytes 0-1023" and "5000", and 5000 is
                // returned: the full length after the slash. A total of "*" fails TryParse and
                // gives 0.
                string[] Temp = ContentRangeHeaderValue.Split(new string[] { "/" }, StringSplitOptions.None);//Input => bytes 9437184-10485759/567874587575
                if (Temp != null)
                {
                    if (Temp.Length == 2)
                    {
                        long TotalBytesToDownload = 0;
                        long.TryParse(Temp[1], out TotalBytesToDownload);
                        return TotalBytesToDownload;
                    }
                }
            }
            // A missing header, or one without exactly one slash, gives 0.
            return 0L;
        }
        /// <summary>
        /// Add decoding to response stream if response stream is compressed!!
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static Stream DeflateIfNeeded(HttpWebResponse response)
        {
            Stream responseStream = response.GetResponseStream();
            // The Content-Encoding header is matched case-insensitively, with gzip checked before
            // deflate. Any other encoding, or none, returns the raw stream.
            if (response.ContentEncoding.ToLower().Contains("gzip"))
            {
                // The GZip and Deflate wrappers close the inner response stream when they are
                // disposed.
                responseStream = new System.IO.Compression.GZipStream(responseStream, System.IO.Compression.CompressionMode.Decompress);
            }
            else if (response.ContentEncoding.ToLower().Contains("deflate"))
            {
                responseStream = new System.IO.Compression.DeflateStream(responseStream, System.IO.Compression.CompressionMode.Decompress);
            }
            return responseStream;
        }
        /// <summary>
        /// format date time for file system
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string FormatDateTime(DateTime? dt)
        {
            if (!dt.HasValue)
            {
                return string.Empty;
            }
            // The result looks like yyyyMMdd_HHmmss. For example, 9:05:07 in the morning ends in
            // "_090507". The year is not padded, so it has four digits only from year 1000 on.
            DateTime _dt = dt.Value;
            return _dt.Year + _dt.Month.ToString("00") + _dt.Day.ToString("00") + "_" + _dt.Hour.ToString("00") + _dt.Minute.ToString("00") + _dt.Second.ToString("00");
        }
        /// <summary>
        /// Send any HTTP request messages, return received response in byte format, if error then update nError according to protocol
        /// </summary>
        /// <param name="RequestURL"></param>
        /// <param name="RequestName"></param>
        /// <param name="ContentBytes"></param>
        /// <param name="ContentType"></param>
        /// <param name="HeaderParams"></param>
        /// <param name="URLParams"></param>
        /// <param name="Method"></param>
        /// <param name="objProxyProperties"></param>
        /// <param name="LicenseExpiryDate"></param>
        /// <param name="nError"></param>
        /// <param name="AllowAfterTrailExpiry"></param>
        /// <param name="Logs"></param>
        /// <returns></returns>
        public static byte[] SendRequest(string RequestURL, string RequestName, byte[] ContentBytes, string ContentType, Dictionary<string, string> HeaderParams, Dictionary<string, string> URLParams, string Method, ProxyProperties objProxyProperties, string LicenseExpiryDate, ref List<LogData> Logs, out int nError, out long ActualContentLength, bool AllowAterTrailExpiry, out string message, long RangeStart = -1, long RangeEnd = -1)
        {
            // Every return path assigns nError. The message stays empty unless a WebException
            // carries a readable response body.
            ActualContentLength = 0L;
            HttpWebResponse response = null; 
            message = string.Empty;

            try
            {
                // The licence check comes before any network work. An expiry text that does not
                // match yyMMddHHmmss throws FormatException inside IsLicenseValid, and that ends
                // in the general catch with nError UNKNOWN.
                if (IsLicenseValid(AllowAterTrailExpiry, LicenseExpiryDate))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;
                    // The second assignment replaces the first, so the protocols in force are TLS
                    // 1.1 and 1.2. ServicePointManager is process-wide, so this also applies to
                    // every later connection made in the process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    string URLParameterString = string.Empty;
                    // Each pair is escaped and followed by '&'. For example, {a:"x y", b:"1"}
                    // gives "?a=x%20y&b=1&", with the trailing ampersand kept.
                    if (URLParams != null && URLParams.Count > 0)//set url parameters for post or get
                    {
                        foreach (KeyValuePair<string, string> pm in URLParams)
                        {
                            URLParameterString += Uri.EscapeDataString(pm.Key) + "=" + Uri.EscapeDataString(pm.Value) + "&";
                        }
                        URLParameterString = "?" + URLParameterString;
                    }
                    string EndPoint = RequestURL;
                    Logs.Add(new LogData(LogLevel.ERROR, "Api Url=>" + RequestURL));
                    // A URL whose scheme is not http or https makes the cast fail, and the general
                    // catch turns that into UNKNOWN.
                    HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(EndPoint + URLParameterString);
                    Logs.Add(new LogData(LogLevel.INFO, "[" + RequestName + "] Http Request created!!"));
                    // With default credentials, the current Windows account answers any
                    // authentication challenge from the server.
                    request.UseDefaultCredentials = true;
                    request.KeepAlive = true;
                    request.Accept = "*/*";

                    // The 30 second timeout covers GetRequestStream and GetResponse. A timeout
                    // raises a WebException without a Response, which the catch maps to
                    // ZIMRA_SERVER_ERROR.
                    request.Timeout = 30000;//30 sec

                    WebProxy proxy = new WebProxy();

                    // ProxyAddress must not be null, or the NullReferenceException ends as
                    // UNKNOWN. An empty address sets Proxy to null, which also bypasses any system
                    // default proxy.
                    if (objProxyProperties.ProxyAddress.Length > 0)
                    {
                        Logs.Add(new LogData(LogLevel.ERROR, "Proxy Info=>" + objProxyProperties.ProxyAddress + "/" + objProxyProperties.ProxyUserName));
                        Uri urll = new Uri(objProxyProperties.ProxyAddress);
                        proxy.Address = urll;
                        String Pwd = String.Empty;
                        if (!String.IsNullOrEmpty(objProxyProperties.ProxyPasscode))
                        {
                            // The proxy passcode arrives encrypted and is decrypted with the same
                            // fixed key that the two-argument EncryptDecryptText uses. It must
                            // therefore have been produced by that pair of methods.
                            Pwd = EncryptDecryptText(objProxyProperties.ProxyPasscode, "ExpDate=2014-12-31", false);
                        }
                        else
                        {
                            Pwd = string.Empty;
                        }
                        proxy.Credentials = new NetworkCredential(objProxyProperties.ProxyUserName, Pwd);
                        request.Proxy = proxy;
                    }
                    else
                    {
                        request.Proxy = null;
                    }

                    AddHeaderValues(HeaderParams, ref request);

                    bool DownloadInChunks = false;
                    // Ranged download is used only when both bounds are zero or more. Leaving
                    // either at its default of -1 sends a normal request.
                    if (RangeStart > -1 && RangeEnd > -1)
                    {
                        DownloadInChunks = true;
                    }
                    if (DownloadInChunks)
                    {
                        // AddRange sends an inclusive byte range, so a start of 0 and an end of
                        // 1023 ask for the first 1024 bytes.
                        request.AddRange(RangeStart, RangeEnd);
                    }

                    request.Method = Method;
                    request.ProtocolVersion = HttpVersion.Version10;

                    // The stopwatch covers only opening the request stream and writing the body.
                    // For a GET nothing runs between Start and Stop, so the logged time is close
                    // to zero.
                    Stopwatch oStopWatch = new Stopwatch();//start Stop Watch to Measure Transaction Time
                    oStopWatch.Start();

                    // The method name is compared without regard to case. Only POST and PUT send a
                    // body, and for these ContentBytes must not be null. Accept is also switched
                    // to application/json for them.
                    if (Method.ToLower() == "post" || Method.ToLower() == "put")
                    {
                        request.Accept = "application/json";
                        request.ContentType = ContentType;
                        request.ContentLength = ContentBytes.Length;
                        using (Stream stream = request.GetRequestStream())
                        {
                            stream.Write(ContentBytes, 0, ContentBytes.Length);
                            stream.Close();
                        }
                    }

                    oStopWatch.Stop();
                    TimeSpan oTimeSpan = oStopWatch.Elapsed;
                    Logs.Add(new LogData(LogLevel.INFO, "[" + RequestName + "] HTTP Request Transmitted Over Network in :" + oTimeSpan.Hours + ":" + oTimeSpan.Minutes + ":" + oTimeSpan.Seconds + ":" + oTimeSpan.Milliseconds)); 
                    // GetResponse throws a WebException for 4xx and 5xx statuses, so the code
                    // below sees only success and redirect-class responses.
                    using (response = (HttpWebResponse)request.GetResponse())
                    {
                        Logs.Add(new LogData(LogLevel.INFO, "[" + RequestName + "] HTTP Response Received!!")); 
                        // A 206 Partial Content counts as success only when a range was requested.
                        // A 206 to a plain request goes to the else branch.
                        if (response.StatusCode == HttpStatusCode.OK || (DownloadInChunks && response.StatusCode == HttpStatusCode.PartialContent))
                        {
                            int ExpectedContentLength = 0;
                            int.TryParse(response.GetResponseHeader("Content-Length"), out ExpectedContentLength);
                            if (DownloadInChunks)
                            {
                                // For ranged downloads, ActualContentLength receives the full
                                // resource length from Content-Range, e.g. 5000 for "bytes
                                // 0-1023/5000". The caller can use it to plan the next range.
                                ActualContentLength = ExtractTotalBytesToDownload(response.GetResponseHeader("Content-Range"));
                            }
                            // The whole body is read into memory, after gzip or deflate decoding
                            // when the server declared it.
                            byte[] ReceivedData = StreamToBytes(DeflateIfNeeded(response));
                            nError = (int)KeyMgmError.NO_ERROR;
                            response.Close();
                            return ReceivedData;
                        }
                        else
                        {
                            // A non-error status other than 200 gives nError as the raw HTTP
                            // number, e.g. 204, with a null body.
                            nError = (int)response.StatusCode;
                            response.Close();
                            return null;
                        }
                    }
                }
                else
                {
                    // An expired licence returns before any connection is opened.
                    nError = (int)KeyMgmError.LICENSE_EXPIRED;
                    return null;
                }
            }
            catch (WebException ex)
            {

                try
                {
                    // The server's error body is kept in message so that callers can show it. A
                    // failure while reading it is only logged and does not change nError.
                    if (ex.Response != null)
                    {
                        var responseStream = ex.Response.GetResponseStream();
                        if (responseStream != null)
                        using (var reader = new StreamReader(responseStream))
                        {
                            message = reader.ReadToEnd();
                        }
                    }
                   
                }
                catch (Exception Ex)
                {
                    Logs.Add(new LogData(LogLevel.ERROR, "Response fetch exception=>" + Ex.Message)); 
                }

                var httpResponse = ex.Response as HttpWebResponse;
                if (httpResponse != null)
                {
                    Logs.Add(new LogData(LogLevel.ERROR, string.Format("Http Status Code:{0}", (int)httpResponse.StatusCode)));
                    // Statuses 500 and 503 both become ZIMRA_SERVER_ERROR. Any other status, e.g.
                    // 404, is returned as its HTTP number, so nError holds either a KeyMgmError
                    // value or a raw status code.
                    if ((httpResponse.StatusCode == HttpStatusCode.InternalServerError)|| (httpResponse.StatusCode == HttpStatusCode.ServiceUnavailable))
                    {
                        nError = (int)KeyMgmError.ZIMRA_SERVER_ERROR;
                    }
                    else 
                    {
                        nError = (int)httpResponse.StatusCode;
                    }
                }
                else
                {
                    // A WebException without an HTTP response, such as a timeout, a failed name
                    // lookup or a refused connection, is reported as a server error.
                    Logs.Add(new LogData(LogLevel.ERROR, "Unknown Web Exception Message:" + ex.Message)); 
                    nError = (int)KeyMgmError.ZIMRA_SERVER_ERROR;
                }
            }
            catch (Exception Ex)
            {
                // Any other exception, such as a bad licence date or missing proxy properties,
                // gives UNKNOWN.
                Logs.Add(new LogData(LogLevel.ERROR, "Unknown Exception Message:" + Ex.Message));
                nError = (int)KeyMgmError.UNKNOWN;
            }
            // Only the catch blocks reach this line; every path inside the try returns earlier.
            return null;
        }
        /// <summary>
        /// XTea based encryption and decryption
        /// </summary>
        /// <param name="InText"></param>
        /// <param name="Key"></param>
        /// <param name="IsEncrypt"></param>
        /// <returns></returns>
        public static string EncryptDecryptText(string InText, string Key, bool IsEncrypt)
        {
            string OutText;
            // A new XTea engine is made on each call. Encrypting uses EncryptString and decrypting
            // uses Decrypt, and both take the key given by the caller.
            XTea CryptEngine = new XTea();
            if (IsEncrypt)
            {
                OutText = CryptEngine.EncryptString(InText, Key);
            }
            else
            {
                OutText = CryptEngine.Decrypt(InText, Key);
            }
            return OutText;
        }
        /// <summary>
        /// The same as the overload above, but with the fixed key that SendRequest also uses for
        /// proxy passcodes, so text encrypted here can be decrypted there.
        /// </summary>
        public static string EncryptDecryptText(string InText, bool IsEncrypt)
        {
            string OutText;
            XTea CryptEngine = new XTea();
            if (IsEncrypt)
            {
                OutText = CryptEngine.EncryptString(InText, "ExpDate=2014-12-31");
            }
            else
            {
                OutText = CryptEngine.Decrypt(InText, "ExpDate=2014-12-31");
            }
            return OutText;
        }
        /// <summary>
        /// Check if license is expired
        /// </summary>
        /// <param name="AllowAfterTrailExpiry"></param>
        /// <param name="LicenseExpiryDate"></param>
        /// <returns></returns>
        private static bool IsLicenseValid(bool AllowAfterTrailExpiry, string LicenseExpiryDate)
        {
            // When AllowAfterTrailExpiry is true, the date is never read and the licence counts as
            // valid.
            bool LicenseValidity = true;
            if (!AllowAfterTrailExpiry)
            {
                // The expiry must be exactly yyMMddHHmmss in the current culture, or ParseExact
                // throws to the caller. An expiry equal to or later than the local time now is
                // valid.
                if (DateTime.ParseExact(LicenseExpiryDate, "yyMMddHHmmss", null) >= DateTime.Now)
                {
                    LicenseValidity = true;
                }
                else if (AllowAfterTrailExpiry)
                {
                    LicenseValidity = true;
                }
                else
                {
                    LicenseValidity = false;
                }
            }
            return LicenseValidity;
        }
        /// <summary>
        /// Compare totals calculated from receipt taxes+ discount+item totals to values read from device
        /// </summary>
        /// <param name="TotalOnInvoice"></param>
        /// <param name="TotalReceivedFromDevice"></param>
        /// <returns></returns>
        public static string GenerateTotalDifferenceMessage(decimal TotalOnInvoice, decimal TotalReceivedFromDevice)
        {
            // The result is empty when the totals agree within 10 percent of the device total, and
            // otherwise is a message that names both.
            string Message = string.Empty;
            if (TotalOnInvoice != TotalReceivedFromDevice)
            {
                // The tolerance is 10 percent of the device total. For a device total of 100 the
                // bounds are 90 and 110, so 109 passes and 111 gives a message. For a negative
                // device total the upper bound is the lower number, so any different invoice total
                // gives a message.
                decimal CalculatedDifference = TotalReceivedFromDevice * 0.1M;
                decimal UpperLimit = TotalReceivedFromDevice + CalculatedDifference;
                decimal LowerLimit = TotalReceivedFromDevice - CalculatedDifference;
                if (TotalOnInvoice > UpperLimit || TotalOnInvoice < LowerLimit)
                {
                    Message = "Receipt Total is " + TotalOnInvoice.ToString() + " and Device receipt total is " + TotalReceivedFromDevice.ToString();
                }
            }
            return Message;
        }
        /// <summary>
        /// Retruns receipt Subtotal and adjust any discrepancys in HSN and Tax types
        /// </summary>
        /// <param name="objCapturedData"></param>
        /// <param name="IsPriceTaxincluding"></param>
        /// <param name="Logs"></param>
        /// <returns></returns>
        public static decimal CalculateSubtotal(CapturedData objCapturedData, string IsPriceTaxincluding, ref List<LogData> Logs)
        {
            // If an exception is thrown part-way through, the catch logs it and the method returns
            // the sum reached so far, which is 0 when the failure comes before the first item.
            decimal Subtotal = 0M;
            decimal ATForGrandtotal = 0M;
            try
            {
                if (objCapturedData.InvoiceItems != null && objCapturedData.InvoiceItems.Length > 0)
                {
                    // Extra tax percentages count only on NORMAL sales. OtherTaxes must not be
                    // null, or the exception is caught and 0 is returned.
                    if (objCapturedData.OtherTaxes.IsAnyOtherTaxApplicable && objCapturedData.SaleType == (byte)SaleType.NORMAL)
                    {
                        if (objCapturedData.OtherTaxes.IsTax1Applicable)
                        {
                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax1Percentage;
                        }
                        if (objCapturedData.OtherTaxes.IsTax2Applicable)
                        {
                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax2Percentage;
                        }
                        if (objCapturedData.OtherTaxes.IsTax3Applicable)
                        {
                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax3Percentage;
                        }
                        if (objCapturedData.OtherTaxes.IsTax4Applicable)
                        {
                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax4Percentage;
                        }
                        if (objCapturedData.OtherTaxes.IsTax5Applicable)
                        {
                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax5Percentage;
                        }
                    }

                    for (int i = 0; i < objCapturedData.InvoiceItems.Length; i++)
                    {
                        // On SPECIFIC_ITEM and NON_ZIMRA_SERVER sales, items with tax type S or C,
                        // in any case, take the sale-specific HSN, rate, type and id. The change
                        // is made on the caller's items, so later code sees the new values.
                        if (objCapturedData.SaleType == (byte)SaleType.SPECIFIC_ITEM || objCapturedData.SaleType == (byte)SaleType.NON_ZIMRA_SERVER)
                        {
                            // A null ItemTaxType throws here; the exception is caught and logged,
                            // and the partial subtotal is returned.
                            if (objCapturedData.InvoiceItems[i].ItemTaxType.ToLower() == ExemptedTaxType.S.ToString().ToLower() || objCapturedData.InvoiceItems[i].ItemTaxType.ToLower() == ExemptedTaxType.C.ToString().ToLower())
                            {
                                objCapturedData.InvoiceItems[i].HSN = objCapturedData.SaleSpecificHSN;
                                objCapturedData.InvoiceItems[i].ItemTaxRate = objCapturedData.SalesSpecificHSNTaxRate;
                                objCapturedData.InvoiceItems[i].ItemTaxType = objCapturedData.SalesSpecificHSNTaxType;
                                objCapturedData.InvoiceItems[i].HSNId = objCapturedData.SalesSpecificHSNId;
                            }
                        }
                        // IsPriceTaxincluding is a string compared with the PriceMode constant. In
                        // that mode the item amounts are added unchanged.
                        if (IsPriceTaxincluding == PriceMode.PRICE_INCLUDE_TAXES)
                        {
                            Subtotal = Subtotal + objCapturedData.InvoiceItems[i].Amount;
                        }
                        else
                        {
                            decimal ItemTaxRate = objCapturedData.InvoiceItems[i].ItemTaxRate + ATForGrandtotal;
                            // The tax is taken out of each amount. For example, an item rate of 16
                            // plus 2 extra percent on an amount of 118 gives 118 × 100 / 118 =
                            // 100.
                            Subtotal = Subtotal + ((objCapturedData.InvoiceItems[i].Amount * 100) / (100 + ItemTaxRate));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.ERROR, "Discrepancy resolution error at CalculateSubtotal " + ex.Message));
            }
            return Subtotal;
        }
        /// <summary>
        /// validate/check if receipt is correct!!
        /// </summary>
        /// <param name="objCapturedData"></param>
        /// <param name="objReqParams"></param>
        /// <param name="Logs"></param>
        /// <returns></returns>
        public static bool ValidateReceiptContent(CapturedData objCapturedData, SignRequestParams objReqParams, ref List<LogData> Logs)
        {
            // The result stays false unless the totals match in CompareTotals. Every failure,
            // including exceptions, is logged and returns false.
            bool IsValid = false;
            try
            {
                if (objReqParams != null)
                {
                    if (objReqParams.IsReceiptValidationRequired)
                    {
                        if (objCapturedData != null)
                        {
                            if (objCapturedData.InvoiceItems != null && objCapturedData.InvoiceItems.Length > 0)
                            {
                                // CalculateSubtotal has already replaced the S and C items, so the
                                // same replacement loop below changes only items whose new tax
                                // type is again S or C.
                                decimal Subtotal = CalculateSubtotal(objCapturedData, objReqParams.IsPriceTaxincluding, ref Logs);
                                // A subtotal of zero or less is rejected. This also covers
                                // CalculateSubtotal failing before its first item, and it keeps
                                // the divisions by Subtotal in CalculateAmount away from zero.
                                if (Subtotal > 0)//Price Tax subtracted subtotal
                                {
                                    decimal PriceTax = 0;//used to calculate the difference if price is given with tax added
                                    decimal PriceNonTax = 0;//used to calculate the difference if price is given with tax not added
                                    // The extra tax percentage is worked out with the same rule as
                                    // in CalculateSubtotal, and the two must stay in step for the
                                    // subtotal and the item amounts to agree.
                                    decimal ATForGrandtotal = 0M;

                                    if (objCapturedData.OtherTaxes.IsAnyOtherTaxApplicable && objCapturedData.SaleType == (byte)SaleType.NORMAL)
                                    {
                                        if (objCapturedData.OtherTaxes.IsTax1Applicable)
                                        {
                                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax1Percentage;
                                        }
                                        if (objCapturedData.OtherTaxes.IsTax2Applicable)
                                        {
                                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax2Percentage;
                                        }
                                        if (objCapturedData.OtherTaxes.IsTax3Applicable)
                                        {
                                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax3Percentage;
                                        }
                                        if (objCapturedData.OtherTaxes.IsTax4Applicable)
                                        {
                                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax4Percentage;
                                        }
                                        if (objCapturedData.OtherTaxes.IsTax5Applicable)
                                        {
                                            ATForGrandtotal += objCapturedData.OtherTaxes.Tax5Percentage;
                                        }
                                    }

                                    for (int i = 0; i < objCapturedData.InvoiceItems.Length; i++)
                                    {
                                        if (objCapturedData.SaleType == (byte)SaleType.SPECIFIC_ITEM || objCapturedData.SaleType == (byte)SaleType.NON_ZIMRA_SERVER)
                                        {
                                            if (objCapturedData.InvoiceItems[i].ItemTaxType.ToLower() == ExemptedTaxType.S.ToString().ToLower() || objCapturedData.InvoiceItems[i].ItemTaxType.ToLower() == ExemptedTaxType.C.ToString().ToLower())
                                            {
                                                objCapturedData.InvoiceItems[i].HSN = objCapturedData.SaleSpecificHSN;
                                                objCapturedData.InvoiceItems[i].ItemTaxRate = objCapturedData.SalesSpecificHSNTaxRate;
                                                objCapturedData.InvoiceItems[i].ItemTaxType = objCapturedData.SalesSpecificHSNTaxType;
                                                objCapturedData.InvoiceItems[i].HSNId = objCapturedData.SalesSpecificHSNId;
                                            }
                                        }
                                        // PRICE_INCLUDE_TAXES calls CalculateAmount with false and
                                        // the item rate alone. Every other mode calls it with true
                                        // and the item rate plus the extra percentages.
                                        if (objReqParams.IsPriceTaxincluding == PriceMode.PRICE_INCLUDE_TAXES)
                                        {
                                            // Example: the subtotal is 200 from two items of 100,
                                            // with a discount of 20. CalculateAmount gives 100
                                            // less its half share of 20, which is 90.
                                            // CalculatePercentage at 16 adds 14.4 tax, so net 90
                                            // and tax 14.4 are added.
                                            decimal ActualAmountPerItem = CalculateAmount(false, Subtotal, objCapturedData.Total, objCapturedData.Discount, objCapturedData.InvoiceItems[i].Amount, objCapturedData.InvoiceItems[i].ItemTaxRate, objReqParams.IsDiscountOnGrandtotal);
                                            PriceTax = PriceTax + CalculatePercentage(ActualAmountPerItem, objCapturedData.InvoiceItems[i].ItemTaxRate, false);
                                            PriceNonTax = PriceNonTax + ActualAmountPerItem;
                                        }
                                        else
                                        {
                                            decimal ItemTaxRate = objCapturedData.InvoiceItems[i].ItemTaxRate + ATForGrandtotal;
                                            // Example with discount on the grand total: a single
                                            // item of 116 at 16 percent, Total 104 and Discount
                                            // 12. The share is 116 / 116 = 1, so the net is 104 ×
                                            // 100 / 116 ≈ 89.655, the tax is about 14.345, and the
                                            // sum is just under 104.
                                            decimal ActualAmountPerItem = CalculateAmount(true, Subtotal, objCapturedData.Total, objCapturedData.Discount, objCapturedData.InvoiceItems[i].Amount, ItemTaxRate, objReqParams.IsDiscountOnGrandtotal);
                                            PriceTax = PriceTax + CalculatePercentage(ActualAmountPerItem, ItemTaxRate, false);
                                            PriceNonTax = PriceNonTax + ActualAmountPerItem;
                                        }
                                    }
                                    Logs.Add(new LogData(LogLevel.ERROR, string.Format("Subtotal Taxable:{0} Calculated:{1}", PriceNonTax.ToString(), PriceTax.ToString())));
                                    // The rebuilt total is net plus tax after discounts. It is
                                    // compared with the captured Total, not with the subtotal.
                                    decimal Total = PriceNonTax + PriceTax;

                                    string strMessage = string.Empty;
                                    if (CompareTotals(Total, objCapturedData.Total, out strMessage))
                                    {
                                        IsValid = true;
                                    }
                                    else
                                    {
                                        Logs.Add(new LogData(LogLevel.ERROR, strMessage));
                                    }
                                }
                                else
                                {
                                    Logs.Add(new LogData(LogLevel.ERROR, "Invalid sub total amount"));
                                }
                            }
                            else
                            {
                                Logs.Add(new LogData(LogLevel.ERROR, "Receipt Items are null!!"));
                            }
                        }
                        else
                        {
                            Logs.Add(new LogData(LogLevel.ERROR, "Receipt is null!!"));
                        }
                    }
                    else
                    {
                        Logs.Add(new LogData(LogLevel.ERROR, "Receipt validation not required!!"));
                        return true;
                    }
                }
                else
                {
                    Logs.Add(new LogData(LogLevel.ERROR, "Signing parameters are null!!"));
                }
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.ERROR, "Receipt validation error=>" + ex.Message));
            }
            return IsValid;
        }
        /// <summary>
        /// Calculate and return item amount
        /// </summary>
        /// <param name="PriceTaxIncluding"></param>
        /// <param name="Subtotal"></param>
        /// <param name="Grandtotal"></param>
        /// <param name="Discount"></param>
        /// <param name="ItemTotal"></param>
        /// <param name="ItemTaxRate"></param>
        /// <param name="IsDiscountOnGrandtotal"></param>
        /// <returns></returns>
        private static decimal CalculateAmount(bool PriceTaxIncluding, decimal Subtotal, decimal Grandtotal, decimal Discount, decimal ItemTotal, decimal ItemTaxRate, bool IsDiscountOnGrandtotal)
        {
            // The result is the item's net amount after its share of the discount. The discount is
            // spread in proportion to the item's amount.
            decimal UpdatedAmount;
            if (PriceTaxIncluding)
            {
                if (IsDiscountOnGrandtotal)
                {
                    // With the discount on the grand total, the share is the item's gross amount
                    // over the pre-discount total, Grandtotal + Discount. If that sum is zero,
                    // this throws DivideByZeroException, which ValidateReceiptContent catches.
                    decimal DiscountPerc = ItemTotal / (Grandtotal + Discount);
                    decimal ItemDiscount = Discount * DiscountPerc;
                    // Example: item 116, Grandtotal 104, Discount 12 gives a share of 1, a
                    // discount of 12, and a net of 104 × 100 / 116 ≈ 89.66.
                    UpdatedAmount = ((ItemTotal - ItemDiscount) * 100) / (ItemTaxRate + 100);
                }
                else
                {
                    // Without the grand-total rule, the tax is taken out first, and the share is
                    // the net price over Subtotal. For example, 116 at 16 percent with a subtotal
                    // of 200 gives 100 and a share of 0.5.
                    decimal ApproxPrice = (ItemTotal * 100) / (ItemTaxRate + 100);
                    decimal DiscountPerc = ApproxPrice / Subtotal;
                    decimal ItemDiscount = Discount * DiscountPerc;
                    UpdatedAmount = ApproxPrice - ItemDiscount;
                }
            }
            else
            {
                // Here the amount is used as given, and its share of the discount is ItemTotal /
                // Subtotal. For example, 100 of 200 with a discount of 20 gives 90.
                decimal DiscountPerc = ItemTotal / Subtotal;
                decimal ItemDiscount = Discount * DiscountPerc;
                UpdatedAmount = ItemTotal - ItemDiscount;
            }
            return UpdatedAmount;
        }
        /// <summary>
        /// Calculate Percentage to subtract with tax or contain with tax
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="Taxrate"></param>
        /// <param name="IsPriceIncludetax"></param>
        /// <returns></returns>
        public static decimal CalculatePercentage(decimal Amount, decimal Taxrate, bool IsPriceIncludetax)
        {
            decimal CalculatedSum = 0;
            // A zero rate returns 0 before any division, in both modes.
            if (Taxrate== 0)
            {
                return 0;
            }
            if (IsPriceIncludetax)
            {
                // The tax part of a gross amount, e.g. 116 at 16 percent gives 100 × 16 / 100 =
                // 16.
                CalculatedSum = ((Amount * 100) / (100 + Taxrate)) * Taxrate / 100;
            }
            else
            {
                if (Taxrate!=0)
                //(old*taxrate)/100
                CalculatedSum = (Amount * Taxrate) / 100;
                else
                CalculatedSum =0;
            }
            return CalculatedSum;
        }
        /// <summary>
        /// Compare calculated total to device params total
        /// </summary>
        /// <param name="CalculatedTotal"></param>
        /// <param name="DocamentTotal"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        private static bool CompareTotals(decimal CalculatedTotal, decimal DocamentTotal, out string Message)
        {
            // The first test accepts totals with the same integer part, e.g. 104.9 and 104.2.
            if (decimal.Truncate(CalculatedTotal) != decimal.Truncate(DocamentTotal))
            {
                // The second test accepts a calculated total up to one unit below, e.g. 103.99 + 1
                // truncates to 104, which equals 104.00.
                if (decimal.Truncate(CalculatedTotal + 1) != decimal.Truncate(DocamentTotal))
                {
                    // The third test compares the truncated calculated total with the rounded
                    // document total, e.g. 105.2 against 104.6, which rounds to 105, and passes.
                    // decimal.Round rounds halves to even, so 104.5 rounds to 104.
                    if (decimal.Truncate(CalculatedTotal) != decimal.Round(DocamentTotal))
                    {
                        // The message gives both totals and the calculated total plus one that was
                        // tried.
                        Message = "CalculatedTotal:" + CalculatedTotal + " DocumentTotal:" + DocamentTotal + "=>Totals are not same " + (CalculatedTotal + 1);
                        return false;
                    }
                    else
                    {
                        Message = string.Empty;
                        return true;
                    }
                }
                else
                {
                    Message = string.Empty;
                    return true;
                }
            }
            else
            {
                Message = string.Empty;
                return true;
            }
        }
        /// <summary>
        /// Compare two taxes calculated is they are they?
        /// </summary>
        /// <param name="Taxes"></param>
        /// <returns></returns>
        public static bool CheckIfTaxesAreSame(decimal[] Taxes)
        {
            // An empty array throws IndexOutOfRangeException, and a single element returns true.
            // Decimal equality ignores trailing zeros, so 1.0 and 1.00 count as the same.
            var FirstTax = Taxes[0];
            return Taxes.Skip(1).All(eachTax => eachTax == FirstTax);
        }
        /// <summary>
        /// Get This machine mac address
        /// </summary>
        /// <param name="OldAddress"></param>
        /// <returns></returns>
        public static string GetMacAddress(string OldAddress = null)
        {
            // The preferred address is returned when any matching adapter has it. Otherwise the
            // last address listed is returned, or null when there are none.
            return FirstMatchingMACAddress(OldAddress);
        }
        /// <summary>
        /// Return first match MAC address
        /// </summary>
        /// <param name="preferredMAC"></param>
        /// <returns></returns>
        private static string FirstMatchingMACAddress(string preferredMAC)
        {
            // The two-argument overload makes the choice, using the full list from
            // GetAllMACAddresses.
            return FirstMatchingMACAddress(GetAllMACAddresses(), preferredMAC);
        }
        /// <summary>
        /// Get all MAC addresses
        /// </summary>
        /// <returns></returns>
        private static string[] GetAllMACAddresses()
        {
            List<string> al = new List<string>();

            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only Ethernet, Wi-Fi and Fast Ethernet adapters count, whether or not they are
                // up, so virtual adapters that report Ethernet are included too.
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                    ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
                    ni.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx ||
                    ni.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT
                    )
                {
                    // PhysicalAddress.ToString gives twelve upper-case hex digits with no
                    // separators, e.g. "001122AABBCC".
                    al.Add(ni.GetPhysicalAddress().ToString());
                }
            }

            if (al.Count > 0)
            {
                return al.ToArray();
            }

            // No matching adapter gives null rather than an empty array, and
            // FirstMatchingMACAddress handles that case.
            return null;
        }
        /// <summary>
        /// Return first match MAC address
        /// </summary>
        /// <param name="allMacAddresses"></param>
        /// <param name="preferredMAC"></param>
        /// <returns></returns>
        private static string FirstMatchingMACAddress(string[] allMacAddresses, string preferredMAC)
        {
            string firstMAC = null;

            if (allMacAddresses != null)
            {

                foreach (string mac in allMacAddresses)
                {
                    // firstMAC is overwritten on every pass, so when the preferred address is not
                    // found it ends as the last address listed.
                    firstMAC = mac;

                    // The comparison is exact and case-sensitive, so preferredMAC must use the
                    // same separator-free upper-case form.
                    if (preferredMAC != null && preferredMAC == mac)
                    {
                        return mac;
                    }
                }
            }

            return firstMAC;
        }
        /// <summary>
        /// Send XML request to device on network or serial port
        /// </summary>
        /// <param name="XMLRequest"></param>
        /// <param name="objRequestparams"></param>
        /// <param name="ReplyRequired"></param>
        /// <param name="Logs"></param>
        /// <param name="nErr"></param>
        /// <returns></returns>
        public static string SendXMLRequest(string XMLRequest, RequestParams objRequestparams, bool ReplyRequired, ref List<LogData> Logs, out long nErr)
        {
            string XMLResponse = string.Empty;
            // nErr stays 0 on success. Every failure returns null with a KeyMgmError code.
            nErr = 0;

            // The device is reached over TCP unless the request parameters say it is on a serial
            // port.
            if (!objRequestparams.IsDeviceConnectedOnSerialPort)
            {
                TcpClient client = new TcpClient();
                try
                {
                    // DevPort is converted to an integer. A bad port or an unreachable address is
                    // caught below as CANT_FIND_DEVICE.
                    client.Connect(objRequestparams.DevAdd, Convert.ToInt32(objRequestparams.DevPort));

                    NetworkStream nwStream = client.GetStream();
                    // The request is encoded with code page 1250 on both transports, and replies
                    // are decoded with the same code page.
                    byte[] bytesToSend = System.Text.Encoding.GetEncoding(1250).GetBytes(XMLRequest);

                    //Send the text
                    nwStream.Write(bytesToSend, 0, bytesToSend.Length);

                    if (!ReplyRequired)
                    {
                        // The half-second pause happens only when no reply is read, so the socket
                        // is not closed at once after the write.
                        Thread.Sleep(500);
                    }

                    if (ReplyRequired)
                    {
                        // Each read waits up to 15 seconds. A timeout throws an IOException, which
                        // is caught as CANT_FIND_DEVICE, and any text read so far is lost.
                        nwStream.ReadTimeout = 15000;
                        //---read back the text---
                        byte[] bytesToRead = new byte[10240];
                        int BytesTotal = 0;
                        int BytesPacket = 1024;
                        while (true)
                        {
                            // The buffer starts at 10240 bytes and doubles when the next 1024-byte
                            // read would not fit. For example, after ten full reads BytesTotal is
                            // 10240, so it grows to 20480.
                            if (BytesTotal + BytesPacket > bytesToRead.Length)
                            {
                                Array.Resize(ref bytesToRead, bytesToRead.Length * 2);
                            }
                            int BytesRead = nwStream.Read(bytesToRead, BytesTotal, BytesPacket);
                            if (BytesRead > 0)
                            {
                                // The whole buffer is decoded again up to its first zero byte,
                                // which marks the end of the data received because the buffer
                                // starts zeroed. A reply with a NUL byte inside would be cut
                                // there.
                                XMLResponse = System.Text.Encoding.GetEncoding(1250).GetString(bytesToRead.TakeWhile(_ => _ != 0).ToArray());
                                // Reading stops once the closing VFDocument tag appears. Otherwise
                                // it continues until Read returns 0 when the device closes the
                                // connection.
                                if (XMLResponse.Contains("</VFDocument>"))
                                {
                                    break;
                                }
                                BytesTotal = BytesTotal + BytesRead;
                                continue;
                            }
                            break;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    Logs.Add(new LogData(LogLevel.ERROR, "TCP client error=>" + Ex.Message));
                    Logs.Add(new LogData(LogLevel.ERROR, "Command=>" + XMLRequest));
                    nErr = (int)KeyMgmError.CANT_FIND_DEVICE;
                    return null;
                }
                finally
                {
                    // The TCP client is closed on every path, including the early return in the
                    // catch.
                    client.Close();
                }
            }
            else
            {
                SerialPort Port = new SerialPort();
                Port.PortName = objRequestparams.SerialPortProperties.Name;
                // ReadTo below waits at most 2 seconds. The other port settings keep the
                // SerialPort defaults of 8 data bits, no parity and one stop bit.
                Port.ReadTimeout = 2000;
                Port.BaudRate = objRequestparams.SerialPortProperties.BaudRate;
                try
                {
                    // The wait has no timeout. Because it runs inside the try, the finally block
                    // still releases the mutex when Open or a read fails.
                    SingleProcessing.WaitOne();
                    // With nRetry at 2, the loop body runs at most twice, and a successful ReadTo
                    // sets it to 0 so the loop ends.
                    int nRetry = 2;
                    Port.Open();
                    System.Text.StringBuilder obj = new System.Text.StringBuilder();
                    obj.Append(XMLRequest);
                    // Each "utf-8" in the request text, such as in an XML declaration, is replaced
                    // before encoding. The match is case-sensitive, so "UTF-8" is left as it is.
                    obj.Replace("utf-8", "windows-1251");
                    byte[] bytesToSend = System.Text.Encoding.GetEncoding(1250).GetBytes(obj.ToString());

                    // Stale bytes in both buffers are dropped, so an old reply cannot mix with the
                    // answer to this request.
                    Port.DiscardInBuffer();
                    Port.DiscardOutBuffer();
                    Port.Write(bytesToSend, 0, bytesToSend.Length);
                    do
                    {
                        // Each attempt first waits 1.5 seconds, so one serial exchange takes at
                        // least that long and up to about 3 seconds plus read timeouts.
                        System.Threading.Thread.Sleep(1500);

                        string XMLResponse2 = XMLResponse;
                        string XMLResponse1 = string.Empty;
                        if (Port.BytesToRead > 1)
                        {
                            try
                            {
                                // ReadTo returns the text before the terminator and consumes the
                                // terminator, so the tag is appended back. A timeout after 2
                                // seconds returns null with DEVICE_READ_ERROR.
                                XMLResponse1 = Port.ReadTo("</VFDocument>");
                                XMLResponse2 = XMLResponse2 + XMLResponse1 + "</VFDocument>";
                                nRetry = 0;
                            }
                            catch (Exception Ex)
                            {
                                Logs.Add(new LogData(LogLevel.ERROR, "Serial port reading expection=>" + Ex.Message));
                                nErr = (int)KeyMgmError.DEVICE_READ_ERROR;
                                return null;
                            }
                        }
                        // The reply counts as complete when it holds the opening VFDResponse tag
                        // or the closing VFDocument tag.
                        if (XMLResponse2.Contains("<VFDResponse>") || XMLResponse2.Contains("</VFDocument>"))
                        {
                            XMLResponse = XMLResponse2;
                            break;
                        }
                        else
                        {
                            if (Port.BytesToRead > 0)
                            {
                                // Any partial text is kept in XMLResponse and carried into the
                                // next attempt at the top of the loop.
                                XMLResponse2 = XMLResponse2 + Port.ReadExisting();
                            }
                            XMLResponse = XMLResponse2;
                        }
                    } while (--nRetry > 0);
                    // After the attempts run out, the text gathered so far is returned with nErr
                    // still 0, even if it is empty or has no closing tag. ParseXMLResponse then
                    // reports such text as invalid.
                    return XMLResponse;
                }
                catch (Exception Ex)
                {
                    Logs.Add(new LogData(LogLevel.ERROR, "Serial port exception=>" + Ex.Message));
                    nErr = (int)KeyMgmError.CANT_FIND_DEVICE;
                    return null;
                }
                finally
                {
                    // The mutex is released and the port closed on every path, success or failure.
                    SingleProcessing.ReleaseMutex();
                    Port.Close();
                }
            }
            // Only the TCP branch reaches this line; the serial branch returns inside its try or
            // catch.
            return XMLResponse;
        }

        /// <summary>
        /// Get device response in XML format, deserialize tostructure data elements
        /// </summary>
        /// <param name="XmlString"></param>
        /// <param name="Logs"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        public static DeviceXMLResponse ParseXMLResponse(string XmlString, ref List<LogData> Logs, out long nError)
        {
            // Success returns the deserialized object with nError 0. Any failure returns null with
            // INVALID_DEVICE_RESPONSE, and the offending XML is logged.
            DeviceXMLResponse VFDResponse = new DeviceXMLResponse();
            nError = 0;
            try
            {
                // A null XmlString makes StringReader throw, and the catch below turns that into
                // INVALID_DEVICE_RESPONSE. This covers the null that SendXMLRequest returns on
                // failure.
                using (TextReader reader = new StringReader(XmlString))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // With DTDs prohibited and no resolver, a reply that carries a DOCTYPE fails
                    // to parse instead of loading anything external.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(DeviceXMLResponse));
                        // The root element and its children must match the XML mapping of
                        // DeviceXMLResponse, or Deserialize throws and the catch reports an
                        // invalid response.
                        VFDResponse = (DeviceXMLResponse)xmlSerializer.Deserialize(xmlReader);
                    }
                }
            }
            catch (Exception Ex)
            {
                Logs.Add(new LogData(LogLevel.ERROR, "XML Parsing error!!=>" + Ex.Message));
                Logs.Add(new LogData(LogLevel.ERROR, "XML=>" + XmlString));
                nError = (int)KeyMgmError.INVALID_DEVICE_RESPONSE;
                return null;
            }
            return VFDResponse;
        }
        /// <summary>
        /// Truncates any decimal place more than 5
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public static decimal TruncateDecimal(decimal Input)
        {
            try
            {
                // ToString uses the current culture. Where the decimal separator is a comma, no
                // dot is found and the value comes back unchanged.
                string DecimalString = Input.ToString();
                if (!string.IsNullOrEmpty(DecimalString))
                {
                    int Dot = DecimalString.IndexOf(".");
                    if (Dot > -1)
                    {
                        // The substring includes the dot, so a length over 5 means five or more
                        // decimal digits. For example, 1.234567 gives ".234567", and the value is
                        // truncated toward zero to 1.23456; -1.234567 gives -1.23456.
                        if (DecimalString.Substring(Dot).Length > 5)
                            return (Math.Truncate(100000 * Input) / 100000);
                        else
                            return Input;
                    }
                    else
                    {
                        return Input;
                    }
                }
                else
                {
                    return Input;
                }
            }
            catch (Exception)
            {
                return (Math.Truncate(100000 * Input) / 100000);
            }
        }
        /// <summary>
        /// Get receipts currency wise sales, get count of invoices, creditnotes and debitnotes
        /// GR- INVOICE+ RECEIPT+ CREDIT NOTE+DEBIT NOTE
        /// </summary>
        /// <param name="SignedReceipts"></param>
        /// <returns></returns>
        public static List<SaleDetails> GetSalesDetailsCurrencyWise(List<CapturedData> SignedReceipts)
        {
            // The list always holds three entries, in the order invoice, credit note and debit
            // note, even when no receipt of a type is present. Such an entry keeps the initial
            // Detail value of SaleDetails.
            List<SaleDetails> SaleDetailsLst = new List<SaleDetails>();
            try
            {
                SaleDetails objInvoice = new SaleDetails();
                objInvoice.ReceiptType = ReceiptIdentifier.INVOICE;
                SaleDetails objCreditNote = new SaleDetails();
                objCreditNote.ReceiptType = ReceiptIdentifier.CREDIT_NOTE;
                SaleDetails objDebitNote = new SaleDetails();
                objDebitNote.ReceiptType = ReceiptIdentifier.DEBIT_NOTE;
                bool IsFirstInvoiceFound = true;
                bool IsFirstCreditNoteFound = true;
                bool IsFirstDebitNoteFound = true;
                foreach (var Receipt in SignedReceipts)
                {
                    // RECEIPT is counted together with INVOICE. Receipts of any other type are
                    // skipped.
                    if (Receipt.ReceiptType == ReceiptIdentifier.INVOICE || Receipt.ReceiptType == ReceiptIdentifier.RECEIPT)
                    {
                        if (IsFirstInvoiceFound)
                        {
                            // The first receipt of a type creates that type's detail list with one
                            // currency entry and a count of 1. Later receipts of the type are
                            // merged by AddCurrencyWiseDetailsToReceipt.
                            objInvoice.Detail = new List<CurrencyWiseDetails>();
                            CurrencyWiseDetails objCurrencyWiseDetails = GetCurrencyWiseDetailsFromReceipt(Receipt);
                            objCurrencyWiseDetails.InvoiceCount = 1;
                            objInvoice.Detail.Add(objCurrencyWiseDetails);
                            IsFirstInvoiceFound = false;
                        }
                        else
                        {
                            AddCurrencyWiseDetailsToReceipt(Receipt, ref objInvoice);
                        }
                    }

                    if (Receipt.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                    {
                        if (IsFirstCreditNoteFound)
                        {
                            objCreditNote.Detail = new List<CurrencyWiseDetails>();
                            CurrencyWiseDetails objCurrencyWiseDetails = GetCurrencyWiseDetailsFromReceipt(Receipt);
                            objCurrencyWiseDetails.CreditNoteCount = 1;
                            objCreditNote.Detail.Add(objCurrencyWiseDetails);
                            IsFirstCreditNoteFound = false;
                        }
                        else
                        {
                            AddCurrencyWiseDetailsToReceipt(Receipt, ref objCreditNote);
                        }
                    }

                    if (Receipt.ReceiptType == ReceiptIdentifier.DEBIT_NOTE)
                    {
                        if (IsFirstDebitNoteFound)
                        {
                            objDebitNote.Detail = new List<CurrencyWiseDetails>();
                            CurrencyWiseDetails objCurrencyWiseDetails = GetCurrencyWiseDetailsFromReceipt(Receipt);
                            objCurrencyWiseDetails.DebitNoteCount = 1;
                            objDebitNote.Detail.Add(objCurrencyWiseDetails);
                            IsFirstDebitNoteFound = false;
                        }
                        else
                        {
                            AddCurrencyWiseDetailsToReceipt(Receipt, ref objDebitNote);
                        }
                    }
                }

                SaleDetailsLst.Add(objInvoice);
                SaleDetailsLst.Add(objCreditNote);
                SaleDetailsLst.Add(objDebitNote);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SaleDetailsLst;
        }
        /// <summary>
        /// Get Signed receipt details at taxes and payment level
        /// </summary>
        /// <param name="Receipt"></param>
        /// <returns></returns>
        private static CurrencyWiseDetails GetCurrencyWiseDetailsFromReceipt(CapturedData Receipt)
        {
            // The entry takes the receipt's currency, tax list and payment details. The counts are
            // left for the caller to set.
            CurrencyWiseDetails objCurrencyWiseDetails = new CurrencyWiseDetails();
            objCurrencyWiseDetails.CurrencyCode = Receipt.Currency;
            for (int k = 0; k < Receipt.Taxes.Length; k++)//Formatting taxes for decimal places of 2 only
            {
                // The receipt's own tax entries are changed here: TaxNet is replaced by TaxNetWR
                // rounded to 2 places, and TaxValue is rounded. decimal.Round rounds halves to
                // even, so 2.345 becomes 2.34.
                Receipt.Taxes[k].TaxNet = decimal.Round(Receipt.Taxes[k].TaxNetWR, 2);
                Receipt.Taxes[k].TaxValue = decimal.Round(Receipt.Taxes[k].TaxValue, 2);
            }
            objCurrencyWiseDetails.TaxDetails = Receipt.Taxes.ToList<TaxData>();
            objCurrencyWiseDetails.PaymentDetails = Receipt.PaymentDetails;
            return objCurrencyWiseDetails;
        }
        /// <summary>
        /// Adding receipt details at taxes and payment level to already existing receipt type element(Invoice, Credit note, Debit note)
        /// </summary>
        /// <param name="Receipt"></param>
        /// <param name="SaleDetailsObj"></param>
        private static void AddCurrencyWiseDetailsToReceipt(CapturedData Receipt, ref SaleDetails SaleDetailsObj)
        {
            bool IsCurrencyFound = false;
            int Index = -1;
            for (int i = 0; i < SaleDetailsObj.Detail.Count; i++)
            {
                // Currencies match without regard to case. For example, invoices in "USD", "usd"
                // and "EUR" give two entries, "USD" with a count of 2 and "EUR" with a count of 1.
                if (Receipt.Currency.ToLower() == SaleDetailsObj.Detail[i].CurrencyCode.ToLower())
                {
                    IsCurrencyFound = true;
                    Index = i;
                    break;
                }
            }
            if (IsCurrencyFound)
            {
                for (int k = 0; k < Receipt.Taxes.Length; k++)
                {//updating taxes reciepttype level
                    // Taxes are summed by position, so every receipt of the currency must list its
                    // taxes in the same order. The first entry must have at least as many taxes as
                    // each later receipt, or indexing throws and GetSalesDetailsCurrencyWise
                    // rethrows.
                    SaleDetailsObj.Detail[Index].TaxDetails[k].TaxNet = SaleDetailsObj.Detail[Index].TaxDetails[k].TaxNet + decimal.Round(Receipt.Taxes[k].TaxNetWR, 2);
                    SaleDetailsObj.Detail[Index].TaxDetails[k].TaxValue = SaleDetailsObj.Detail[Index].TaxDetails[k].TaxValue + decimal.Round(Receipt.Taxes[k].TaxValue, 2);
                    // A tax name is filled in only when the entry has none yet, so the first
                    // non-empty name seen for a position is kept.
                    if (string.IsNullOrEmpty(SaleDetailsObj.Detail[Index].TaxDetails[k].TaxName))
                    {
                        SaleDetailsObj.Detail[Index].TaxDetails[k].TaxName = Receipt.Taxes[k].TaxName;
                    }
                }

                if (Receipt.PaymentDetails != null)//adding payment details at receipt type level
                {
                    for (int i = 0; i < Receipt.PaymentDetails.Count; i++)
                    {
                        bool IsPaymentFound = false;
                        int IndexPayment = -1;
                        // The receipt's payment amount is rounded to 2 places in place before it
                        // is added.
                        Receipt.PaymentDetails[i].Amount = decimal.Round(Receipt.PaymentDetails[i].Amount, 2);
                        for (int p = 0; p < SaleDetailsObj.Detail[Index].PaymentDetails.Count; p++)
                        {
                            // Payments are matched by Mode. A matching mode has its amount added,
                            // and a new mode is appended to the list.
                            if (SaleDetailsObj.Detail[Index].PaymentDetails[p].Mode == Receipt.PaymentDetails[i].Mode)
                            {
                                IsPaymentFound = true;
                                IndexPayment = p;
                                break;
                            }
                        }
                        if (IsPaymentFound)//if a payment method exists in the list already then update the amount
                        {
                            SaleDetailsObj.Detail[Index].PaymentDetails[IndexPayment].Amount = SaleDetailsObj.Detail[Index].PaymentDetails[IndexPayment].Amount + Receipt.PaymentDetails[i].Amount;
                        }
                        else//if a payment method is not there in the list already then add it
                        {
                            SaleDetailsObj.Detail[Index].PaymentDetails.Add(Receipt.PaymentDetails[i]);
                        }
                    }
                }

              //increment the receipt type count 
                if (Receipt.ReceiptType == ReceiptIdentifier.INVOICE || Receipt.ReceiptType == ReceiptIdentifier.RECEIPT)
                {
                    // Counts are raised by receipt type, with RECEIPT counted as an invoice as in
                    // GetSalesDetailsCurrencyWise.
                    SaleDetailsObj.Detail[Index].InvoiceCount = SaleDetailsObj.Detail[Index].InvoiceCount + 1;
                }
                if (Receipt.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                {
                    SaleDetailsObj.Detail[Index].CreditNoteCount = SaleDetailsObj.Detail[Index].CreditNoteCount + 1;
                }
                if (Receipt.ReceiptType == ReceiptIdentifier.DEBIT_NOTE)
                {
                    SaleDetailsObj.Detail[Index].DebitNoteCount = SaleDetailsObj.Detail[Index].DebitNoteCount + 1;
                }
            }
            else//Add new currency wise section for all receipt details
            {
                // A currency not yet seen for this type gets its own entry, built as for the first
                // receipt, with the matching count set to 1.
                CurrencyWiseDetails objCurrencyDetailsToAdd = GetCurrencyWiseDetailsFromReceipt(Receipt);
                if (Receipt.ReceiptType == ReceiptIdentifier.INVOICE || Receipt.ReceiptType == ReceiptIdentifier.RECEIPT)
                {
                    objCurrencyDetailsToAdd.InvoiceCount = objCurrencyDetailsToAdd.InvoiceCount + 1;
                }
                else if (Receipt.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                {
                    objCurrencyDetailsToAdd.CreditNoteCount = objCurrencyDetailsToAdd.CreditNoteCount + 1;
                }
                else if (Receipt.ReceiptType == ReceiptIdentifier.DEBIT_NOTE)
                {
                    objCurrencyDetailsToAdd.DebitNoteCount = objCurrencyDetailsToAdd.DebitNoteCount + 1;
                }
                SaleDetailsObj.Detail.Add(objCurrencyDetailsToAdd);
            }
        }
    }
}
