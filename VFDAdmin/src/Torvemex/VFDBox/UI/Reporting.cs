/*
 * Uploads a file to a URL as a multipart/form-data POST, with two text fields ahead of the file.
 * SubmitReport reads the file size, builds the whole request body in memory, sends it, and counts
 * only a 201 Created answer as success.
 */
#region Namespaces

using System;
using System.IO;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using System.Net;
#endregion

namespace Torvemex.VFDBox.UI
{
#region Class
    public sealed class Reporting
    {
        public Reporting()
        {
        }

        public void SubmitEmptyReport(string url, string reportname, string fileyear)
        {
        }

        /// <summary>
        /// Returns false for any other status and for any exception, such as a missing file or the
        /// WebException that HttpWebRequest raises on an error status. Exceptions are passed to
        /// Global.HandleException.
        /// </summary>
        public bool SubmitReport(string url, string reportname, string fileyear, string filePath)
        {
            bool returnValue = false;
            string file = filePath;
            
            try
            {
                // The file is opened here only for its length, which goes into the file part's
                // header. Its bytes are read later.
                FileStream reader = File.OpenRead(file);
                long l = reader.Length;
                reader.Close();
                string pref = ReportsConfiguration.UploadFormBoundary;

                HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);
                string boundary = CommonConstents.ReportUploadBoundary;
                string filename = filePath;

                http.Method = CommonConstents.PostHttpType;
                http.ContentType = CommonConstents.MultipartFormData + boundary;
                http.KeepAlive = true;
                http.Credentials = System.Net.CredentialCache.DefaultCredentials;
                http.Accept = "*.*";
                MemoryStream str = new MemoryStream();
                StreamWriter writer = new StreamWriter(str);

                writer.Write(pref + boundary + "\r\n");
                writer.Write(CommonConstents.ReportPreBoundary,CommonConstents.Reportname,reportname);
                writer.Write(pref + boundary + "\r\n");
                writer.Write(CommonConstents.ReportPreBoundary, CommonConstents.Fileyear, fileyear);
                writer.Write(pref + boundary + "\r\n");
              
                writer.Write(CommonConstents.ReportD, CommonConstents.ReportFileUploadFormBoundary, Path.GetFileName(filename), l);
                // Flushing moves the buffered header text into str before the raw file bytes are
                // written straight to str. Without it, the bytes would come first.
                writer.Flush();

                FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[1024];
                int num = 0;
                while ((num = stream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    str.Write(buffer, 0, num);
                }
                stream.Close();

                writer.Write(pref + boundary + pref);
                // The closing boundary must reach str before its Length becomes ContentLength, or
                // the declared length would be short.
                writer.Flush();

                http.ContentLength = str.Length;

                using (Stream rs = http.GetRequestStream())
                str.WriteTo( rs);
                      
                str.Close();
               using (WebResponse wresp  = http.GetResponse())

                if (wresp != null)
                {
                    if (((HttpWebResponse)wresp).StatusCode == HttpStatusCode.Created)
                    {
                        return true;
                    }                 
                }
            }
            catch (Exception e2)
            {

                VFD.GlobalCommon.Global.HandleException(e2);
            }
            return returnValue;
        }
    }

  #endregion
}
