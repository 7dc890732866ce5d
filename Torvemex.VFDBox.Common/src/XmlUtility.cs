/*
 * Serializes any object to an XML file with XmlSerializer, adding no namespace declarations to the
 * root and overwriting any existing file at the path.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Torvemex.VFDBox.Common
{
    #region Class declaration
    public class XmlUtility
    {
        #region Constructors
        public XmlUtility()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Either returns true or throws; it never returns false, because every exception is
        /// rethrown after the writer is closed.
        /// </summary>
        public static bool WriteXML(Type type, object objToSerialize, string strXmlPathToWrite)
        {
            bool result = false;
            StreamWriter sw = null;
            XmlSerializerNamespaces ns = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(type);

                ns = new XmlSerializerNamespaces();
                // Mapping an empty prefix to an empty namespace stops XmlSerializer from adding
                // its default xsi and xsd declarations to the root.
                ns.Add("", "");

                if (System.String.IsNullOrWhiteSpace(strXmlPathToWrite))
                {
                    throw new Exception("XML Path is empty");
                }

                // Creates the file or overwrites it, and the finally block closes it even when
                // serialization throws.
                sw = new StreamWriter(strXmlPathToWrite);

                xmlSerializer.Serialize(sw, objToSerialize, ns);
                result = true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                objToSerialize = null;
                ns = null;
            }

            return result;
        }
        #endregion
    } 
    #endregion
}
