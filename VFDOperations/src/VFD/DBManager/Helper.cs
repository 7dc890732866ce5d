/*
 * Prepares signing input and handles signing results, with most steps branching on the lowercased
 * authority name. For "zimra", GetSignRequestAdditionalParams gathers the device settings and the
 * certificate and private key for the business TIN. Unless the call is for an upload, it also
 * fetches the hash of the last signed receipt, so that each new receipt chains to the one before
 * it. The other methods pick the QR address, the stored hash and the printed signature text for
 * each authority, write upload outcomes back through ManageInvoiceSignData, and load and check the
 * device config. Signing only goes ahead while the fiscal day is open and before its close time.
 * Failures are reported as long codes in out parameters rather than as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDProcess.Core;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;
using Global = Torvemex.VFDBox.Common.Global;

namespace VFD.DBManager
{
    public class Helper
    {
        /// <summary>
        /// Returns a request object only for "zimra". It returns null for any other authority or
        /// after an exception. PreviousHash and nError are reset first so that every exit leaves
        /// both outputs defined. A non-null result can still come with a nonzero nError when a step
        /// in the chain lookup failed.
        /// </summary>
        public object GetSignRequestAdditionalParams(string RAName, VFDConfig objVFDConfig, VFDMaster objVFDMaster, long PreviousInvoiceId, out string PreviousHash, out long nError, bool IsUploading = false)
        {
            PreviousHash = string.Empty;
            nError = 0;
            try
            {
                if (RAName.ToLower() == "zimra")
                {
                    var reqParam = new ZimraRequestParameter() { DeviceId = objVFDConfig.DeviceId };
                    string Certificate, PrivateKey; string strError = string.Empty;
                    // This lookup's code is the nError the caller sees when it fails; the chain
                    // lookup below runs only after it succeeds.
                    nError = Torvemex.VFDBox.VFDOperationManager.VfdOperations.GetCertificatePrivateKey(objVFDMaster.BusinessTIN, out Certificate, out PrivateKey, out strError);
                    if (!string.IsNullOrEmpty(strError))
                        VFDLogger.LogErrorMessage(strError);
                    reqParam.Certificate = Certificate;
                    reqParam.PrivateKey = PrivateKey;
                    reqParam.DeviceModelName = objVFDConfig.DeviceModelName;
                    reqParam.DeviceModelVersion = objVFDConfig.DeviceModelVersion;
                    reqParam.DeviceSerial = objVFDConfig.DeviceSerialNo;
                    reqParam.QRUrl = objVFDConfig.QrUrl;
                    reqParam.FiscalDayDate = objVFDConfig.CurrentFiscalDate;
                    // During upload no chain lookup is done, so PreviousHash stays empty.
                    if (nError == 0 && !IsUploading)
                    {
                        var GC = objVFDConfig.CurrentFiscalDay;
                        // The first receipt of fiscal day GC has no predecessor, so it gets an
                        // empty PreviousHash. Later receipts must carry the hash of the last
                        // signed receipt before PreviousInvoiceId.
                        var isFirstReceiptOfDay = ManageInvoiceSignData.IsFirstReceiptOfDay(objVFDMaster.BusinessTIN, GC, PreviousInvoiceId, out nError);
                        if (nError == 0)
                        {
                            if (!isFirstReceiptOfDay)
                            {
                                var lastReceipt = ManageInvoiceSignData.getLastSignedReceipt(objVFDMaster.BusinessTIN, PreviousInvoiceId, out nError);
                                // If the lookup succeeds but returns null, PreviousHash stays
                                // empty and nError stays 0.
                                if (nError == 0 && lastReceipt != null)
                                {
                                    // A predecessor with no stored hash cannot be chained, so
                                    // PreviousReceiptHashNotFound is reported while reqParam is
                                    // still returned.
                                    if (!string.IsNullOrEmpty(lastReceipt.Hash))
                                        PreviousHash = lastReceipt.Hash;
                                    else
                                        nError = (int)UploadErrorCodes.PreviousReceiptHashNotFound;
                                }

                            }
                            else
                                PreviousHash = string.Empty;
                        }
                        else
                            VFDLogger.LogErrorMessage("Error in IsFirtsReceiptOfDay: " + nError);
                    }
                    return reqParam;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                nError = (long)ErrorOneClientEnum.ERROR_UNKNOWN;
                VFDLogger.LogErrorMessage("Error while getting the Request Parameters");
                VFDLogger.HandleExceptions(ex);
                return null;
            }
        }

        /// <summary>
        /// A signature already generated locally means signing is not attempted again. Trace:
        /// (true, false) returns false with IsOfflineSigned true; (true, true) returns false with
        /// IsOfflineSigned false; (false, either) returns true with IsOfflineSigned false.
        /// </summary>
        public bool IsLocalSigningToBeAttempted(bool IsSignatireGeneratedLocally, bool IsTest, out bool IsOfflineSigned)
        {
            bool IsSignToBeAttempted = true;
            if (IsSignatireGeneratedLocally)
            {
                if (IsTest)
                {
                    IsOfflineSigned = false;
                    IsSignToBeAttempted = false;
                }
                else
                {
                    IsOfflineSigned = true;
                    IsSignToBeAttempted = false;
                }
            }
            else
                IsOfflineSigned = false;

            return IsSignToBeAttempted;
        }

        /// <summary>
        /// For "zimra", the input is already the full address. Other authorities get BaseAddress
        /// prepended by plain concatenation with no separator added, so "base" and "abc" give
        /// "baseabc".
        /// </summary>
        public string GetQRAddress(string RAName, string inputQrCode, string BaseAddress)
        {
            string QrCode = string.Empty;
            if (RAName.ToLower() == "zimra")
                QrCode = inputQrCode;
            else
                QrCode = BaseAddress + inputQrCode;
            return QrCode;
        }

        /// <summary>
        /// For "ecgivn", the hash is the part of Signature before its first space, so "AB12 CD34"
        /// gives "AB12". A signature that is blank or has no space gives an empty string.
        /// Authorities other than these two fall back to Signature when Hash is null or empty.
        /// </summary>
        public string GetHash(string RAName, string Signature, string Hash)
        {
            if (RAName.ToLower() == "zimra")
                return Hash;
            else if (RAName.ToLower() == "ecgivn")
            {
                if (!string.IsNullOrWhiteSpace(Signature) && Signature.Contains(' '))
                    return Signature.Remove(Signature.IndexOf(' '));
                else return string.Empty;
            }
            else
            {
                if (string.IsNullOrEmpty(Hash))
                    return Signature;
                else
                    return Hash;
            }
        }

        public string getSignatureToPrintOnReceipt(string RAName, string Signature, string QRURL, long GC, string DeviceId)
        {
            var signatureToPrint = Signature;
            switch (RAName.ToLower())
            {
                case "zimra":
                    // QRURL must be at least 16 characters long, or Substring throws. With GC 42
                    // and DeviceId "D1", the result is "SIG: " plus the last 16 characters, then "
                    // R_RCTR: 42 R_DVCID: D1". The device part is left off when DeviceId is empty.
                    signatureToPrint = "SIG: " + QRURL.Substring(QRURL.Length - 16) + " R_RCTR: " + GC;
                    if (!string.IsNullOrEmpty(DeviceId)) signatureToPrint += " R_DVCID: " + DeviceId; break;
                default: break;
            }
            return signatureToPrint;
        }

        /// <summary>
        /// For "ecgivn", the method stores the signature string and QR URL from the response. For
        /// "zimra", it casts ResponseData to the offline-verification response and stores its
        /// thumbprint and receipt ID together with the caller's Signature and Hash. Both branches
        /// pass 1 as the uploaded flag and stamp the current local time via FormatDateTime. Any
        /// other name returns false without writing anything.
        /// </summary>
        public bool UpdateReceiptAfterUploading(string RAName, string BusinessTIN, string ReceiptNumber, int ReceiptType, string Signature, string Hash, SignInvoiceMessageResponse objSignResult)
        {
            var IsReceiptUpdated = false;
            switch (RAName.ToLower())
            {
                case "ecgivn":
                    IsReceiptUpdated = ManageInvoiceSignData.UpdateInvoiceAfterUpload(ReceiptNumber, (int)objSignResult.ResponseCode, 1, objSignResult.SigNatureString, FormatDateTime(DateTime.Now), objSignResult.QrURL,
                        BusinessTIN, ReceiptType);
                    break;
                case "zimra":
                    var result = (ZimraVerifyOfflineSignedReceiptResponse)objSignResult.ResponseData;
                    long signatureId;
                    IsReceiptUpdated = ManageInvoiceSignData.UpdateInvoiceAfterUpload(ReceiptNumber, (int)objSignResult.ResponseCode, 1, FormatDateTime(DateTime.Now), ReceiptType, result.CertificateThumbPrint, Signature, Hash, result.ReceiptID.ToString(),
                        BusinessTIN, out signatureId);
                    break;
                default: break;
            }
            return IsReceiptUpdated;
        }

        public bool DoesRefereceReceiptIDRequired(string RAName, int IsConnectedToLocalServer)
        {
            bool IsYes = false;
            switch (RAName.ToLower())
            {
                // Only "zimra" yields true. Every other name, "ecgi" included, yields false.
                case "zimra": IsYes = true; break;
                case "ecgi":
                    IsYes = false;
                    break;
                default: break;
            }
            return IsYes;
        }

        /// <summary>
        /// Only "zimra" loads a config, looked up by device serial. Other names, a nonzero nError,
        /// a null result or any exception all return null, so callers must check for null.
        /// </summary>
        public VFDConfig GetVFDConfig(string RAName, string Serial)
        {
            VFDConfig objVFDConfig = null;
            try
            {
                switch (RAName.ToLower())
                {
                    case "zimra":
                        var objManageVFDConfig = new ManageVFDConfig();
                        long nError = 0;
                        VFDConfig objConfig = objManageVFDConfig.GetVFDConfig(Serial, out nError);
                        if (nError == 0 && objConfig != null)
                            objVFDConfig = objConfig;
                        break;
                    default: break;
                }
            }
            catch (Exception)
            {
            }
            return objVFDConfig;
        }

        /// <summary>
        /// Builds a yyyyMMddTHHmmss-style stamp from numeric parts, so the result does not depend
        /// on culture. Month 3, day 5 and hour 7 become "03", "05" and "07". The year is not
        /// padded, so years below 1000 give fewer than four digits.
        /// </summary>
        public static string FormatDateTime(DateTime? dt)
        {
            if (!dt.HasValue)
                return string.Empty;
            var fdt = dt.Value;
            return fdt.Year + fdt.Month.ToString("00") + fdt.Day.ToString("00") + "T" + fdt.Hour.ToString("00") + fdt.Minute.ToString("00") + fdt.Second.ToString("00");
        }

        /// <summary>
        /// For "zimra", the config is valid only when the close time parses, the current time has
        /// not passed it, and the day status is FiscalDayOpened. Other authorities return false
        /// with nError 0. An exception returns false with the ValidatingConfig code.
        /// </summary>
        public bool ValidateVFDConfig(string RAName, VFDConfig objVFDConfig, out long nError)
        {
            bool IsConfigValid = false;
            nError = 0;
            try
            {
                switch (RAName.ToLower())
                {
                    case "zimra":
                        DateTime dtFiscalClosingTime;
                        if (Global.ParseDateAccordingToFormat(objVFDConfig.CurrentFiscalCloseTime, Global.DateTimeDbFormat, out dtFiscalClosingTime))
                        {
                            // The check uses local DateTime.Now, and a time exactly at the close
                            // time still counts as open.
                            if (DateTime.Now <= dtFiscalClosingTime)
                            {
                                if (objVFDConfig.CurrentFiscalDayStatus != (int)FiscalDayStatusResponse.FiscalDayOpened)
                                {
                                    nError = (int)UploadErrorCodes.InvoiceFiscalDayNotOpenedInDevice;
                                    return IsConfigValid;
                                }
                                IsConfigValid = true;
                            }
                            else
                            {
                                // When the close time has passed, the method returns false with
                                // nError still 0. That distinguishes an expired day from an
                                // unopened day or an unparsable close time.
                                return IsConfigValid;
                            }
                        }
                        else
                        {
                            nError = (int)UploadErrorCodes.InvoiceFiscalCloseTimeConversionError;
                            return IsConfigValid;
                        }
                        break;
                    default: break;
                }

            }
            catch (Exception ex)
            {
                nError = (int)UploadErrorCodes.ValidatingConfig;
                VFDLogger.HandleExceptions(ex);
            }
            return IsConfigValid;
        }
    }

    /// <summary>
    /// Plain holder for one receipt's upload outcome. ReceiptNumber is stored in the field _url,
    /// and each property simply reads or writes its own field.
    /// </summary>
    public class InvoiceDataProperties
    {
        string _url;
        ReceiptType _invoicetype;
        string _CertificatethumbPrint;
        long _rescode;
        int _IsUploaded;
        string _Signature;
        string _ResponseTime;
        string _qr;
        public string ReceiptNumber { get { return _url; } set { _url = value; } }
        public ReceiptType ReceiptType { get { return _invoicetype; } set { _invoicetype = value; } }
        public string CertificateThumbPrint { get { return _CertificatethumbPrint; } set { _CertificatethumbPrint = value; } }
        public long Rescode { get { return _rescode; } set { _rescode = value; } }
        public int IsUploaded { get { return _IsUploaded; } set { _IsUploaded = value; } }
        public string Signature { get { return _Signature; } set { _Signature = value; } }
        public string ResponseTime { get { return _ResponseTime; } set { _ResponseTime = value; } }
        public string QR { get { return _qr; } set { _qr = value; } }

    }
}
