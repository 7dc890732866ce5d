/*
 * Loads and saves settings as XML files and leaves the shape of the data to subclasses.
 * ReadBaseFromXml opens the file with a reader that skips whitespace and comments, loads it into
 * an XmlDocument and passes it to the overridable ReadDataFromXml. WriteBaseToXml opens an
 * indented writer and passes it to the overridable WriteDataToXml. Either path wraps any failure
 * in a CustomException with a read or write code.
 */
using System;
using System.Xml;

namespace Torvemex.VFDBox.Common.Xml {
    public class XmlBaseParser {
        public XmlBaseParser() {
        }

        private XmlReader CreateSafeXmlReader(string filename) {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            return XmlReader.Create(filename, settings);
        }

        /// <summary>
        /// The base version ignores the document and returns a new BaseXmlConf; a subclass
        /// overrides it to fill its own type. ReadBaseFromXml calls it without a start tag, so
        /// start_tag is an empty string there.
        /// </summary>
        protected virtual BaseXmlConf ReadDataFromXml(XmlDocument doc, string start_tag = "") {
            BaseXmlConf data = new BaseXmlConf();
            return data;
        }

        protected virtual void WriteDataToXml(XmlWriter writer, BaseXmlConf data) {
        }

        #region Parser Helpers
        /// <summary>
        /// TryParse uses the current culture, so text such as 12 gives 12, while null, empty or
        /// non-integer text such as 12.5 gives default_value.
        /// </summary>
        public int ConvertToInt(string str, int default_value = 0) {
            int intValue;
            if (!Int32.TryParse(str, out intValue))
                intValue = default_value;
            return intValue;
        }

        public decimal ConvertToDecimal(string str, decimal default_value = 0) {
            decimal decimalValue;
            if (!decimal.TryParse(str, out decimalValue))
                decimalValue = default_value;
            return decimalValue;
        }

        public double ConvertToDouble(string str, double default_value = 0) {
            double doubleValue;
            if (!double.TryParse(str, out doubleValue))
                doubleValue = default_value;
            return doubleValue;
        }

        /// <summary>
        /// node[Tag] picks the first child element with that name. If that element is missing, or
        /// its text will not parse, the passed-in value comes back unchanged, so callers pass the
        /// current field value as the default. The type of that third argument decides which
        /// overload runs.
        /// </summary>
        public int GetTagValue(XmlNode node, string Tag, int obj) {
            XmlElement tagE = node[Tag];

            if (tagE != null) 
            {
                string tagValueText = tagE.InnerText;
                obj = ConvertToInt(tagValueText, obj);
            }
            return obj;
        }

        public double GetTagValue(XmlNode node, string Tag, double obj) {
            XmlElement tagE = node[Tag];

            if (tagE != null) 
            {
                string tagValueText = tagE.InnerText;
                obj = ConvertToDouble(tagValueText, obj);
            }
            return obj;
        }

        public decimal GetTagValue(XmlNode node, string Tag, decimal obj) {
            XmlElement tagE = node[Tag];

            if (tagE != null)
            {
                string tagValueText = tagE.InnerText;
                obj = ConvertToDecimal(tagValueText, obj);
            }
            return obj;
        }

        /// <summary>
        /// This overload does no parsing: a present element returns its inner text, even when that
        /// text is empty.
        /// </summary>
        public string GetTagValue(XmlNode node, string Tag, string obj) {
            XmlElement tagE = node[Tag];

            if (tagE != null) { obj = tagE.InnerText; }
            return obj;
        }

        #endregion

        public BaseXmlConf ReadBaseFromXml(string xmlFileName) {
            BaseXmlConf baseXmlConf = null;
            XmlReader safeXmlReader = null;
            try {
                safeXmlReader = CreateSafeXmlReader(xmlFileName);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(safeXmlReader);
                baseXmlConf = ReadDataFromXml(xmlDoc);
            }
            catch (Exception ex) {
                baseXmlConf = null;
                throw new CustomException("Xml Read Exception : ", ex, CustomExceptionCode.CUSTOM_EX_XMLPARSER_READ_ERR_GENERIC);
            }
            finally {
                if (safeXmlReader != null) safeXmlReader.Close();
            }
            return baseXmlConf;
        }

        /// <summary>
        /// XmlWriter.Create creates or overwrites the file at xmlFileName before WriteDataToXml
        /// runs.
        /// </summary>
        public void WriteBaseToXml(string xmlFileName, BaseXmlConf data) {
            XmlWriter writer = null;
            try {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                writer = XmlWriter.Create(xmlFileName, settings);

                WriteDataToXml(writer, data);
                writer.Flush();
                writer.Close();
            }
            catch (Exception ex) {
                throw new CustomException("Xml Write Exception : ", ex, CustomExceptionCode.CUSTOM_EX_XMLPARSER_WRITE_ERR_GENERIC);
            }
            finally {
                if (writer != null) writer.Close();
            }
        }
    }
}
