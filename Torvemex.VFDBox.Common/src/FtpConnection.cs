/*
 * Holds an FTP user name, password and fetch path as properties that are set and read without any
 * checks.
 */
namespace Torvemex.VFDBox.Common {
    /// <summary>
    /// FTPアクセス用クレデンシャルクラスです
    /// </summary>
    public class FtpConnection {
        string ftpUser;
        string ftpPass;
        string path;

        /// <summary>
        /// FTPのユーザー名
        /// </summary>
        public string FtpUser {
            get { return ftpUser; }
            set { ftpUser = value; }
        }
        /// <summary>
        /// FTPのパスワード
        /// </summary>
        public string FtpPass {
            get { return ftpPass; }
            set { ftpPass = value; }
        }
        /// <summary>
        /// FTPの取得先パス
        /// </summary>
        public string Path {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// FTP接続情報
        /// </summary>
        public FtpConnection() {}
    }
}
