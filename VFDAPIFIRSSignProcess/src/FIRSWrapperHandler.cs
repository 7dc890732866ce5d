/*
 * Passes serialized request bytes to the native sicore.dll and returns its text reply. SendRequest
 * copies the caller's bytes into unmanaged memory and calls GenerateIRN or GenerateQRCode, chosen
 * by FIRSReqType. It reads the returned pointer as a null-terminated ANSI string, frees its own
 * input buffer, and hands the output pointer back to the library's FreeMemory. Failures are not
 * thrown; they are reported through the Logs list and nErr.
 */
using Torvemex.VFDProcess.Core;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VFDAPIFIRSSignProcess
{
    /// <summary>
    /// Selects which native export SendRequest calls; any other value leaves the output pointer at
    /// IntPtr.Zero.
    /// </summary>
    public enum FIRSReqType
    {
        GENERATE_IRN,
        GENERATE_QR
    }

    public class FIRSWrapperHandler
    {
        #region methods

        [DllImport("sicore.dll", EntryPoint = "GenerateIRN", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GenerateIRN(IntPtr dataptr, Int32 length);

        [DllImport("sicore.dll", EntryPoint = "GenerateQRCode", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GenerateQRCode(IntPtr dataptr, Int32 length);

        [DllImport("sicore.dll", EntryPoint = "FreeMemory", SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr FreeMemory(IntPtr dataptr);

        public static string SendRequest(byte[] InputRequest, FIRSReqType objRequestType, ref List<LogData> Logs, out long nErr)
        {
            string strResponse = string.Empty;
            IntPtr dataptr = IntPtr.Zero;
            nErr = 0;
            // Logs is replaced rather than appended to, so entries the caller passed in are
            // dropped, and after a successful call it comes back empty.
            Logs = new List<LogData>();

            try
            {
                int length = InputRequest.Length;
                dataptr = Marshal.AllocHGlobal(length);
                Marshal.Copy(InputRequest, 0, dataptr, length);

                IntPtr outputData = IntPtr.Zero;
                switch (objRequestType)
                {
                    case FIRSReqType.GENERATE_IRN:
                        outputData = GenerateIRN(dataptr, length);
                        break;
                    case FIRSReqType.GENERATE_QR:
                        outputData = GenerateQRCode(dataptr, length);
                        break;
                }

                // An IntPtr.Zero result, as from an unmatched request type, yields null here
                // rather than an empty string.
                strResponse = Marshal.PtrToStringAnsi(outputData);
                Marshal.FreeHGlobal(dataptr);
                dataptr = IntPtr.Zero;
                FreeMemory(outputData);
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.ERROR, "SendRequest Results: " + ex.Message));
                Logs.Add(new LogData(LogLevel.ERROR, "SendRequest Results: " + ex.StackTrace));
                Logs.Add(new LogData(LogLevel.ERROR, "SendRequest Results: " + ex.Source));
                if (ex.InnerException != null)
                {
                    Logs.Add(new LogData(LogLevel.ERROR, "SendRequest Results: " + ex.InnerException.Message));
                    Logs.Add(new LogData(LogLevel.ERROR, "SendRequest Results: " + ex.InnerException.StackTrace));
                    Logs.Add(new LogData(LogLevel.ERROR, "SendRequest Results: " + ex.InnerException.Source));
                }
                // -9999 marks any caught exception. The return value stays string.Empty unless the
                // response had already been read before the failure.
                if (dataptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(dataptr);
                }
                nErr = -9999;
            }

            return strResponse;
        }

        #endregion methods
    }
}
