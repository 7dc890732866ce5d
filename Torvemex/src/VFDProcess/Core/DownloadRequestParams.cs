/*
 * Update request parameters extended with the version to download and the base path to put it in;
 * both are null until set.
 */
namespace Torvemex.VFDProcess.Core
{
    public class DownloadRequestParams : UpdateRequestParams
    {
        public DownloadRequestParams() { }
        private string _VersionToDownload;
        private string _BasePathToDownload;

        public string VersionToDownload 
        {
            get { return _VersionToDownload; }
            set { _VersionToDownload = value; }
        }

        public string BasePathToDownload 
        {
            get { return _BasePathToDownload; }
            set { _BasePathToDownload = value; }
        }

    }
}
