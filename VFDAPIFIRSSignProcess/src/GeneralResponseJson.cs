/*
 * Generic result envelope holding an error code and messages. responseData is typed as object so
 * that any payload fits.
 */
using System;

namespace VFDAPIFIRSSignProcess
{
    public class GeneralResponseJson
    {
        public int errorCode { get; set; }
        public string errorMsg { get; set; }
        public string exceptionMsg { get; set; }
        public Object responseData { get; set; }
    }
}
