/*
 * Loads an XML report layout embedded in the assembly named by Config.AssemblyName, under the
 * resource name AssemblyName + ".Configuration." + FileName, and returns its markup in a
 * StringReader; any exception from loading reaches the caller.
 */
using System;
using System.IO;

namespace Torvemex.VFDBox.Core.Configuration.Format
{
    public class ReportFormat
    {

        public ReportFormat()
        {

        }

        public StringReader GetStringReader(string FileName)
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            string CurrentAssemblyName = Config.AssemblyName;
            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(CurrentAssemblyName);
            try
            {
                using (Stream stream = assembly.GetManifestResourceStream(CurrentAssemblyName + ".Configuration." + FileName))
                {
                    xmldoc.Load(stream);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            // OuterXml serialises the parsed document again, so the reader yields equivalent XML
            // rather than the resource's exact original text.
            StringReader sr = new StringReader(xmldoc.OuterXml);
            return sr;




        }


    }
}
