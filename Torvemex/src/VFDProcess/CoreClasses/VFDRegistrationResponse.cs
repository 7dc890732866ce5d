/*
 * Registration reply built on BaseResponse: a public Result flag plus access key, client, POS,
 * merchant and registration identifiers, a local-server flag, an expiry date as text and an
 * untyped extra payload. Members other than Result are properties over private fields, and only
 * the public members are serialized by Newtonsoft.Json.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDRegistrationResponse : BaseResponse
    {
        /// <summary>
        /// A public field, unlike the rest; it defaults to false when the reply omits it.
        /// </summary>
        public bool Result;
        private string _accesskey;
        private string _clientid;
        private string _posid;
        private string _merchatid;
        private string _regid;
        private bool _isregisteredonlocalserver;
        private string _expirydate;
        private object _additionaldata;
        public string AccessKey
        {
            get
            {
                return _accesskey;
            }

            set
            {
                _accesskey = value;
            }
        }

        public string ClientId
        {
            get
            {
                return _clientid;
            }

            set
            {
                _clientid = value;
            }
        }

        public string PosId
        {
            get
            {
                return _posid;
            }

            set
            {
                _posid = value;
            }
        }

        /// <summary>
        /// Serialized as MerchatTIN, spelled exactly as declared, while the backing field is
        /// _merchatid; JSON must use the property name to fill it.
        /// </summary>
        public string MerchatTIN
        {
            get
            {
                return _merchatid;
            }

            set
            {
                _merchatid = value;
            }
        }

        public string RegID
        {
            get
            {
                return _regid;
            }

            set
            {
                _regid = value;
            }
        }

        /// <summary>
        /// False unless set, so a missing value reads the same as an explicit false.
        /// </summary>
        public bool IsRegisteredOnLocalServer
        {
            get
            {
                return _isregisteredonlocalserver;
            }

            set
            {
                _isregisteredonlocalserver = value;
            }
        }

        /// <summary>
        /// Plain text, not a DateTime; comparisons against the current date need parsing first.
        /// </summary>
        public string ExpiryDate
        {
            get
            {
                return _expirydate;
            }

            set
            {
                _expirydate = value;
            }
        }
        /// <summary>
        /// Typed as object, so Newtonsoft.Json stores whatever JSON arrives here as a JToken;
        /// callers convert it to the shape they expect.
        /// </summary>
        public object AdditionalData
        {
            get
            {
                return _additionaldata;
            }

            set
            {
                _additionaldata = value;
            }
        }
    }
}
