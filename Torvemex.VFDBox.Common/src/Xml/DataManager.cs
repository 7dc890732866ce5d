/*
 * Loads and saves the driver's XML data through three parser classes and reads plain text files,
 * turning every failure into a CustomException. Each read method checks that its path is non-null
 * and that the file exists, then hands the path to a new parser. ThrowException rethrows a
 * CustomException unchanged and wraps any other exception with a generic error code. GetPageTwc
 * splits a multi-page Twc into one Twc per page, and GetPageDatafromTwc chains the file read and
 * the split. A DataManager keeps no state, so one instance can serve any number of calls.
 */
namespace Torvemex.VFDBox.Common.Xml
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// This class is used to parse/serialize XML files
    /// </summary>
    public class DataManager
    {
        #region methods

        /// <summary>
        /// Always throws and never returns. A null inner exception gives a new CustomException with
        /// the warning code and userMessage. An inner CustomException is rethrown as is, so its own
        /// message and code win over userMessage. Any other exception is wrapped with the generic
        /// error code and kept as the inner exception.
        /// </summary>
        private void ThrowException(string userMessage, Exception inEx)
        {
            CustomException ex;

            if (inEx == null)
            {
                ex = new CustomException(userMessage);
                ex.Error_code = CustomExceptionCode.CUSTOM_EX_XMLDATAMAAGER_WARNING_GENERIC;
            }
            else if (inEx is CustomException)
            {
                ex = inEx as CustomException;
            }
            else
            {
                ex = new CustomException(userMessage, inEx, CustomExceptionCode.CUSTOM_EX_XMLDATAMAAGER_ERR_GENERIC);
            }
            throw ex;
        }

        public string[] GetDatafromTxt(string filename)
        {
            string strXmlPath = filename;
            // A null or missing path ends in the warning-coded exception, so the null return after
            // ThrowException is never reached by a caller.
            if (strXmlPath == null || !File.Exists(strXmlPath))
            {
                this.ThrowException("Invalid xml input file/path", null);
                return null;
            }

            // Reads every line into memory at once. Exceptions from File.ReadAllLines, such as
            // access denied, are not caught and reach the caller unwrapped.
            var result = File.ReadAllLines(strXmlPath);
            return result;
        }

        public List<Twc> GetPageTwc(Twc twc)
        {
            // A null Twc gives null rather than an exception, which lets GetPageDatafromTwc pass a
            // null read straight through.
            if (twc == null)
            {
                return null;
            }

            List<Twc> lstTwc = new List<Twc>();
            int i = 0;

            // A NumPages of 1, 0 or below returns the input object itself in a one-item list, not
            // a copy, so edits to that item change the caller's Twc.
            if (twc.NumPages <= 1)
            {
                lstTwc.Add(twc);
                return lstTwc;
            }

            // Pages are numbered from 1. For NumPages 3 and rects on pages 1, 1 and 3, the result
            // is three Twcs holding 2, 0 and 1 rects, and a rect marked page 0 or page 4 ends up
            // in none of them.
            for (i = 1; i <= twc.NumPages; i++)
            {
                Twc pagewTwc = new Twc();

                pagewTwc.NumPages = 1;
                pagewTwc.Orientation = twc.Orientation;
                pagewTwc.Origin = twc.Origin;
                pagewTwc.PageSizeX = twc.PageSizeX;
                pagewTwc.PageSizeY = twc.PageSizeY;
                pagewTwc.DiplomatIdentifer = twc.DiplomatIdentifer;
                pagewTwc.ExportIdentifier = twc.ExportIdentifier;
                pagewTwc.HumantarianIdentifier = twc.HumantarianIdentifier;
                pagewTwc.RectItemList = new List<TwcRect>();
                // Page size, orientation, origin, the three identifiers and RenderedText are
                // copied to every page; only the rect list is divided.
                pagewTwc.RenderedText = twc.RenderedText;
                foreach (TwcRect rect in twc.RectItemList)
                {
                    if (rect.Page == i)
                    {
                        pagewTwc.RectItemList.Add(rect);
                    }
                }
                lstTwc.Add(pagewTwc);
            }

            return lstTwc;
        }

        public Twc GetDatafromTwc(string filename)
        {
            string strXmlPath = filename;
            Twc twc = null;
            if (strXmlPath == null || !File.Exists(strXmlPath))
            {
                this.ThrowException("Invalid xml input file/path", null);
                return null;
            }

            try
            {
                XmlTwcParser xmlParserlocal = new XmlTwcParser();
                // A new parser is made for each call, so no parsed state carries over between
                // files.
                twc = xmlParserlocal.ReadFromXml(strXmlPath);
            }
            catch (CustomException e)
            {
                this.ThrowException("Error while getting the data from the XML.", e);
            }
            catch (Exception e)
            {
                this.ThrowException("There was a problem in reading the xml file due to one or more unknown issue.", e);
            }
            // Returns the parser's result unchanged once no exception has occurred.
            return twc;
        }

        public Model GetDatafromModel(string filename)
        {
            string strXmlPath = filename;
            Model model = null;
            if (strXmlPath == null || !File.Exists(strXmlPath))
            {
                this.ThrowException("Invalid xml input file/path", null);
                return null;
            }

            try
            {
                XmlModelParser xmlParserlocal = new XmlModelParser();
                model = xmlParserlocal.ReadFromXml(strXmlPath);
            }
            catch (CustomException e)
            {
                this.ThrowException("Error while getting the data from the XML.", e);
            }
            catch (Exception e)
            {
                this.ThrowException("There was a problem in reading the xml file due to one or more unknown issue.", e);
            }
            return model;
        }

        public ConfigDrvA GetDatafromConfig(string filename)
        {
            string strXmlPath = filename;
            ConfigDrvA config = null;
            if (strXmlPath == null || !File.Exists(strXmlPath))
            {
                this.ThrowException("Configuration file does not exist in the r", null);
                return null;
            }

            try
            {
                XmlConfigDrvAParser xmlParserlocal = new XmlConfigDrvAParser();
                config = xmlParserlocal.ReadlFromXml(strXmlPath);
            }
            catch (CustomException e)
            {
                this.ThrowException("Error while getting the data from the XML.", e);
            }
            catch (Exception e)
            {
                this.ThrowException("There was a problem in reading the xml file due to one or more unknown issue.", e);
            }
            return config;
        }

        /// <summary>
        /// When the read yields null, GetPageTwc passes the null through instead of throwing.
        /// </summary>
        public List<Twc> GetPageDatafromTwc(string filename)
        {
            Twc twc = null;
            twc = this.GetDatafromTwc(filename);

            return this.GetPageTwc(twc);
        }

        /// <summary>
        /// Writes without any path check. Failures are reported with the same messages and codes
        /// the read methods use.
        /// </summary>
        public void WriteDataToFile(Model model, string filename)
        {
            try
            {
                XmlModelParser xmlParserlocal = new XmlModelParser();
                xmlParserlocal.WriteToXml(filename, model);
            }
            catch (CustomException e)
            {
                this.ThrowException("Error while getting the data from the XML.", e);
            }
            catch (Exception e)
            {
                this.ThrowException("There was a problem in reading the xml file due to one or more unknown issue.", e);
            }
        }

        /// <summary>
        /// Saving a config to DriverAFileConfiguration.FileName while monitoring is on can raise
        /// that class's ConfigChangedEvent.
        /// </summary>
        public void WriteDataToFile(ConfigDrvA config, string filename)
        {
            try
            {
                XmlConfigDrvAParser xmlParserlocal = new XmlConfigDrvAParser();
                xmlParserlocal.WriteToXml(filename, config);
            }
            catch (CustomException e)
            {
                this.ThrowException("Error while getting the data from the XML.", e);
            }
            catch (Exception e)
            {
                this.ThrowException("There was a problem in reading the xml file due to one or more unknown issue.", e);
            }
        }
        #endregion
    }
}
