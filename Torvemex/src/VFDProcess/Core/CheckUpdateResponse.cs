/*
 * Adds the remote version and a file name to the inherited status fields. Both are plain storage
 * with no parsing or comparison, and both start null.
 */
namespace Torvemex.VFDProcess.Core
{
    public class CheckUpdateResponse : BaseResponse
    {
        string strVersion;
        string strFileName;


        public CheckUpdateResponse()
        {
        }

        public string RemoteVersion
        {
            get
            {
                return strVersion;
            }
            set
            {
                strVersion = value;
            }
        }

        public string FileName
        {
            get
            {
                return strFileName;
            }
            set
            {
                strFileName = value;
            }
        }
    }
}
