/*
 * A device reply that adds a response key, rk, and can turn itself into a short text for SMS.
 */
using Torvemex.VFDProcess.Core;

namespace Torvemex.SignProcess.Core
{
    public class VfdResponse : VfdResponseData
    {

        public VfdResponse() { }

        /// <summary>
        /// The error-code and success-only constructors fill rk through GenerateRandomBytes. The
        /// ResponseKey constructor stores the given key instead, and the parameterless one leaves
        /// rk null.
        /// </summary>
        public VfdResponse(int success,int nErrorCode)
            : base(success, nErrorCode)
        {
            this.suc = success;

            this.GenerateRandomBytes();
        }

        public VfdResponse(int success)
        {
            this.suc = success;

            this.GenerateRandomBytes();
        }

        public VfdResponse(int success,byte[] ResponseKey) : base(success) 
        {
            rk = ResponseKey;
        }

        private bool GenerateRandomBytes()
        {
            this.rk = Global.GenerateRandomKey();
            return true;
        }

        public byte[] rk;

        public string SerializeResponseForSms() 
        {
            if (this == null) 
            {
                return null;
            }

            // Example: with err 5 and data "OK", the text is "5", then Global.FIELD_SEPARATOR,
            // then "OK"; when data is null, the text ends at the separator.
            string ResponseForSMS = this.err + Global.FIELD_SEPARATOR;

            if (this.data != null) 
            {
                ResponseForSMS = ResponseForSMS + this.data.ToString();
            }

            return ResponseForSMS;
        }


    }
}
