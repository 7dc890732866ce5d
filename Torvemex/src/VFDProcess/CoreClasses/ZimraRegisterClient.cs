/*
 * Registration reply carrying a private key, a certificate and an operation id as properties over
 * private fields, plus the inherited error fields. The JSON names are the property names, since
 * Newtonsoft.Json does not serialize the private fields.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraRegisterClient : ZimraCommonErrorResponse
    {
        private string _privatekey;
        private string _certificate;
        private string _operationid;

        public string PrivateKey
        {
            get
            {
                return _privatekey;
            }

            set
            {
                _privatekey = value;
            }
        }

        public string Certificate
        {
            get
            {
                return _certificate;
            }

            set
            {
                _certificate = value;
            }
        }

        public string OperationID
        {
            get
            {
                return _operationid;
            }

            set
            {
                _operationid = value;
            }
        }

    }
}
