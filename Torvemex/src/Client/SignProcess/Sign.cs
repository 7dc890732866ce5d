/*
 * Loads a signing module assembly by name when constructed. It then passes every call for online
 * or offline signing, offline authorisation (single or batch), device reads, cancelling and input
 * validation straight to the ISign instance it created. That instance lives in one field and is
 * shared by all methods, so construction must succeed before any call. Results, error codes and
 * log lists come back unchanged from the module.
 */
using System;
using System.Collections.Generic;
using Torvemex.SignProcess;
using Torvemex.VFDProcess.Core;
using Torvemex.Client.Core.Interface;
using Torvemex.VFDProcess.CoreClasses;
using Torvemex.SignProcess.Core;
namespace Torvemex.Client.SignProcess
{
    public class Sign
    {
        /// <summary>
        /// Set only by the constructor and never replaced. Every public method delegates to it.
        /// </summary>
        private ISign objISign;

        public Sign(string AssemblyName)
        {
            objISign = GetInstanceForDLL(AssemblyName);
        }
        private ISign GetInstanceForDLL(string DLLName)
        {
            // Assembly.Load resolves an assembly display name, not a file path, so DLLName must be
            // loadable by name from the application's probing locations.
            System.Reflection.Assembly ass = System.Reflection.Assembly.Load(DLLName);
            string ClassName = "Torvemex.Client.SignProcess.Sign";
            // The type is looked up by a fixed full name whatever assembly is loaded. If the
            // assembly lacks it, GetType returns null and CreateInstance throws
            // ArgumentNullException. A type that does not implement ISign makes the cast throw
            // InvalidCastException. The type also needs a public parameterless constructor.
            return (ISign)Activator.CreateInstance(ass.GetType(ClassName));
        }

        public SignInvoiceMessageResponse GetSignature
                                    (CapturedData objCapturedReceiptData,
                                     SignRequestParams objRequestParams,
                                     ProxyProperties objProxyproperties,
                                      bool IsTest, bool IsSwaMode,
                                     out List<LogData> Logs
                                    )
        {
            return objISign.GetSignature(objCapturedReceiptData, objRequestParams, objProxyproperties, IsTest, IsSwaMode, out Logs);
        }

        /// <summary>
        /// Logs is passed by ref here, so the caller must assign it before calling. The online and
        /// authorisation methods use out, where the module supplies the list instead.
        /// </summary>
        public SignInvoiceMessageResponse GetOfflineSignature(CapturedData objCapturedData, OfflineSignProperties objOfflineProp, ref List<LogData> Logs)
        {
            return objISign.GetOfflineSignature(objCapturedData, objOfflineProp, ref Logs);
        }

        public SignInvoiceMessageResponse AuthoriseOfflineSignedReceipt(CapturedData objCapturedData, SignRequestParams objRequestParams, OfflineSignProperties objOfflineProp, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return objISign.AuthoriseOfflineSignedReceipt(objCapturedData, objRequestParams, objOfflineProp, objProxyProperties, out Logs);
        }
       
        /// <summary>
        /// nErr is always assigned by the module, so callers can check it whatever string comes
        /// back.
        /// </summary>
        public string GetInvoiceNumFromDevice(SignRequestParams objRequestparams,  ref List<LogData> Logs, out long nErr)
        {
            return objISign.GetInvoiceNumFromDevice(objRequestparams, ref Logs, out nErr);
        }
        
        public string GetDateFromDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr)
        {
            return objISign.GetDateFromDevice(objRequestparams, ref Logs, out nErr);
        }
        public bool SendCancelCommandToDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr)
        {
            return objISign.SendCancelCommandToDevice(objRequestparams, ref Logs, out nErr);
        }

        public BatchInvoiceSigningResponse AuthoriseOfflineSignedReceiptInBatch
                        (OfflineSignedReceipt[] ReceiptList, SignRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return objISign.AuthoriseOfflineSignedReceiptInBatch(ReceiptList, objRequestParams, objProxyProperties,out Logs );
        }

        public bool PreProcessingValidation(ValidationParameters InputParameters, ref List<LogData> Logs, out long nError, out string ErrMsg)
        {
            return objISign.PreProcessingValidation(InputParameters,  ref Logs, out nError, out ErrMsg);
        }

    }

    
}
