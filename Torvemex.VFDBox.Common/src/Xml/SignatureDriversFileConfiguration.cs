/*
 * Gives the folder for signature drivers, VFDFileSignatureDrivers under the common application
 * data path. The constructor creates it if it is missing; setting DirPath later creates nothing.
 */
using System;
using System.IO;
namespace Torvemex.VFDBox.Common.Xml
{
   public class SignatureDriversFileConfiguration
    {
       private string m_dirPath; 
       public SignatureDriversFileConfiguration()
       {

           m_dirPath = (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\VFDFileSignatureDrivers");

            if (!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }
       }
        public string DirPath
        {
            get { return m_dirPath; }
            set { m_dirPath = value; }
        }

    }
}
