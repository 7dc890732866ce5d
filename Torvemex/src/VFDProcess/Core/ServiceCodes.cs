/*
 * Holds service codes as code and description pairs, and ServiceCodeResponse returns an array of
 * them with the status fields. The array starts null, so a response that was never filled yields
 * null rather than an empty array.
 */
namespace Torvemex.VFDProcess.Core
{
    public class ServiceCode
    {
        string strCode;
        string strDescription;
        public string Code
        {
            get
            {
                return strCode;
            }
            set
            {
                strCode = value;
            }
        }
        public string Description
        {
            get
            {
                return strDescription;
            }
            set
            {
                strDescription = value;
            }
        }
    }
    public class ServiceCodeResponse : BaseResponse
    {
        ServiceCode[] serviceCode;

        public ServiceCode[] ServiceCodes
        {
            get
            {
                return serviceCode;
            }
            set
            {
                serviceCode = value;
            }
        }
    }

}
