/*
 * The one way the ZIMRA plug-in reaches the fiscal server: the request (the ZimraRequestParameter
 * of the caller's AddtionalRequestParamerters, with the job's own fields) goes as JSON through
 * ZimraProcess.SendRequest to the native zimraWrapper.dll, and its JSON reply is read as the job's
 * Zimra* reply class. A failed native call keeps ZimraProcess's code; a reply with an ErrorCode
 * is a server refusal (ZIMRA_SERVER_ERROR, with the server's title as the message).
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;

namespace Torvemex.Client.VFD
{
    internal static class ZimraRequest
    {
        /// <summary>
        /// The caller's ZIMRA parameters as a JSON object the job can add its fields to.
        /// </summary>
        public static JObject Parameters(object AddtionalRequestParamerters)
        {
            return JObject.FromObject(AddtionalRequestParamerters ?? new ZimraRequestParameter());
        }

        public static T Send<T>(RequestType Type, JObject Request, List<LogData> Logs, out long nErr, out string ErrMessage, out JObject Reply) where T : ZimraCommonErrorResponse
        {
            List<LogData> lLD;
            ErrMessage = string.Empty;
            Reply = null;
            string strReply = ZimraProcess.SendRequest(Encoding.UTF8.GetBytes(Request.ToString(Formatting.None)), Type, out lLD, out nErr);
            Logs.AddRange(lLD);
            if (nErr != 0 || string.IsNullOrEmpty(strReply))
            {
                nErr = nErr != 0 ? nErr : (long)KeyMgmError.UNKNOWN;
                return null;
            }
            Reply = JObject.Parse(strReply);
            T objData = Reply.ToObject<T>();
            Logs.Add(new LogData(LogLevel.INFO, "ZIMRA " + Type + ": " + (string.IsNullOrEmpty(objData.ErrorCode) ? "OK" : objData.ErrorCode + " " + objData.Title)));
            if (!string.IsNullOrEmpty(objData.ErrorCode))
            {
                nErr = (long)KeyMgmError.ZIMRA_SERVER_ERROR;
                ErrMessage = objData.ErrorCode + ": " + objData.Title;
            }
            return objData;
        }

        /// <summary>
        /// Send for the processor's jobs: the reply class becomes ResponseData, the code and
        /// message go on objResponse.
        /// </summary>
        public static T Send<T>(RequestType Type, JObject Request, BaseResponse objResponse, List<LogData> Logs) where T : ZimraCommonErrorResponse
        {
            long nErr;
            string ErrMessage;
            JObject Reply;
            T objData = Send<T>(Type, Request, Logs, out nErr, out ErrMessage, out Reply);
            objResponse.ResponseCode = nErr;
            objResponse.ErrMessage = ErrMessage;
            objResponse.strResponseCode = objData == null ? null : objData.ErrorCode;
            return objData;
        }
    }
}
