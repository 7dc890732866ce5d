/*
 * Holds the status fields that every response type inherits: a numeric code, a text code, an error
 * message and an exception message. Nothing here sets or checks them, so they start at 0 and null.
 */
namespace Torvemex.VFDProcess.Core
{
    public class BaseResponse
    {
        long nResponseCode;
        string strResCode;
        string strErrMessage;
        string strExceptionMsg;


        public BaseResponse()
        {
        }

        public long ResponseCode
        {
            get
            {
                return nResponseCode;
            }
            set
            {
                nResponseCode = value;
            }
        }

        /// <summary>
        /// Independent of ResponseCode; no code here keeps the numeric and text codes in step.
        /// </summary>
        public string strResponseCode
        {
            get
            {
                return strResCode;
            }
            set
            {
                strResCode = value;
            }
        }
        public string ErrMessage
        {
            set
            {
                strErrMessage = value;
            }
            get
            {
                return strErrMessage;
            }
        }
        public string ExceptionMsg
        {
            set
            {
                strExceptionMsg = value;
            }
            get
            {
                return strExceptionMsg;
            }
        }
    }
}
