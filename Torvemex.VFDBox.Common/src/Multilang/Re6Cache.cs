/*
 * Loads, once per UI culture, the XML map file for the current resource set, answers lookups of
 * translated strings from it, and can write such a map out. Current is a lazily built shared
 * instance. The constructor reads the culture name, builds the file path and parses the file, and
 * Current replaces the instance whenever the thread's UI culture differs from the one last loaded.
 * Callers first fetch a map element with GetMapConfiguration, then pass it to CreateTypeDictionary
 * to get name-to-translation pairs for one entry type. WriteMapConfiguration writes elements
 * carrying Name and TranslatedName attributes under a ResourceMaps root.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class Re6Cache
    {
        /// <summary>
        /// These are the element names used as entry types in the map files; BaseTextMap uses only
        /// String.
        /// </summary>
        public const string CTRL_NAME_STRING = "String";
        public const string CTRL_NAME_LABEL = "BaseLabel";
        public const string CTRL_NAME_TEXT_BOX = "BaseTextBox";
        public const string CTRL_NAME_MASKED_BOX = "BaseMaskedBox";
        public const string CTRL_NAME_DATA_GRID_VIEW = "BaseDataGridView";
        public const string CTRL_NAME_RADIO_BUTTON = "BaseRadioButton";
        public const string CTRL_NAME_BUTTON = "BaseButton";
        public const string CTRL_NAME_GROUPBOX = "BaseGroupBox";
        public const string CTRL_NAME_CHECKBOX = "BaseCheckBox";
        public const string CTRL_NAME_COMBOBOX = "BaseComboBox";
        public const string CTRL_NAME_MENUSTRIP = "BaseMenuStrip";
        public const string CTRL_NAME_TABPAGE = "BaseTabPage";

        /// <summary>
        /// The instance carries the culture it was loaded for and is replaced as a whole, so a
        /// culture switch seen on any thread swaps the cache for all callers.
        /// </summary>
        private static volatile Re6Cache Instance = null;
        private static string _localeId;
        private string loadedLocaleId;
        private XmlDocument XMLCacheFile = null;
        /// <summary>
        /// This is the prefix of the map file path. Changing Name takes effect only at the next
        /// rebuild of the cache, not on the instance already loaded.
        /// </summary>
        private static string resourceSetName = "MainResource";

        private static readonly object Lock = new object();
        public static string Name
        {
            get
            {
                return resourceSetName;
            }
            set
            {
                resourceSetName = value;
            }
        }
        private Re6Cache()
        {
            _localeId = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            loadedLocaleId = _localeId;
            // With the default set name and culture "en-US", the path is
            // "MainResourceMap/MainResource_en-US.txt", relative to the process working directory.
            string xmlPath = string.Format("{0}Map/{0}_{1}.txt", resourceSetName, _localeId);
            // A missing file leaves XMLCacheFile null, and GetMapConfiguration then returns null
            // for every map.
            if (File.Exists(xmlPath))
            {
                try
                {
                    // If the XML load fails, the code failsover the default map, defined elsewhere.
                    XMLCacheFile = new XmlDocument();
                    XMLCacheFile.Load(xmlPath);
                }
                catch (XmlException xmlEx)
                {
                    // Parse failures are only traced, and the constructor still completes.
                    Trace.TraceError("{0}: {1}", resourceSetName, xmlEx);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("{0}: {1}", resourceSetName, ex);
                }
            }
        }

        public static Re6Cache Current
        {
            get
            {
                // Two nested checks are required to prevent the expensive lock to be called when not needed.
                // In a worst case scenario, the Changing of Locale would require several lock calls
                string cultureName = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                Re6Cache current = Instance;
                if ((current == null) || (current.loadedLocaleId != cultureName))
                {
                    lock (Lock)
                    {
                        // The check is repeated under the lock so that a thread that waited while
                        // another rebuilt the cache reuses that result instead of loading the file
                        // again.
                        current = Instance;
                        if ((current == null) || (current.loadedLocaleId != cultureName))
                        {
                            current = new Re6Cache();
                            Instance = current;
                        }
                    }
                }
                return current;
            }
        }

        /// <summary>
        /// Fetches an XmlNode from an XmlDocument given its value
        /// </summary>
        /// <param name="mapName">Name of the resource file to load the configuration from</param>
        /// <returns>XmlNode if available, else Null</returns>
        public XmlNode GetMapConfiguration(string mapName)
        {
            XmlNode nodeMap = null;
            if (XMLCacheFile != null)
            {
                // Selects the first element anywhere under ResourceMaps whose element name and
                // Name attribute both equal mapName; for "MainMap" that is
                // //ResourceMaps//MainMap[@Name='MainMap']. The name is placed into the query as
                // is, so it must be a valid element name without quotes.
                string strNode = string.Format("//ResourceMaps//{0}[@Name='{0}']", mapName);
                nodeMap = XMLCacheFile.SelectSingleNode(strNode);
            }
            return nodeMap;
        }
        /// <summary>
        /// Adds controls components along with their IDs to lists
        /// </summary>
        /// <param name="mapNode">Node of XmlDocument that identifies a Resource name</param>
        /// <param name="strType">The type of control that must be parsed into a Dictionary of strings</param>
        /// <returns>Dictionary of Name Value pairs</returns>

        public Dictionary<string, string> CreateTypeDictionary(XmlNode mapNode, string strType, string mapName)
        {
            //collecting all the controls details from the XMLNode by the controlType
            string childNodes = string.Format("//ResourceMaps//{0}[@Name='{0}']/{1}", mapName, strType);
            // The query starts with //, so it runs from the document root; mapNode only supplies
            // the document, and mapName selects the map.
            Dictionary<string, string> collection = new Dictionary<string, string>();
            foreach (XmlNode childNode in mapNode.SelectNodes(childNodes))
            {
                if (childNode is XmlElement)
                {
                    XmlElement eachNode = (XmlElement)childNode;
                    string name = eachNode.GetAttribute("Name");
                    string translatedText = eachNode.GetAttribute("TranslatedName");

                    // Entries with an empty name or translation are skipped, and for a repeated
                    // name the first occurrence wins.
                    if (!string.IsNullOrEmpty(name)
                        && !string.IsNullOrEmpty(translatedText)
                        && !collection.ContainsKey(name))
                    {
                        collection.Add(name, translatedText);
                    }
                }
            }
            return collection;
        }
        /// <summary>
        /// This function is used to write the dictionary of Name Value pair and UIElement type subsequently into XML file
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter object used while writing .</param>
        /// <param name="elementName">The type of UIElement being written .</param>
        /// <param name="dict">The dictionary of the Name and translated value.</param>
        private void CreateUIElement(XmlWriter xmlWriter, string elementName, Dictionary<string, string> dict)
        {
            if ((dict != null) && (dict.Count > 0))
            {
                foreach (string key in dict.Keys)
                {
                    string controlTranslation;
                    dict.TryGetValue(key, out controlTranslation);
                    // Each pair becomes one empty element named after the entry type, carrying
                    // TranslatedName and Name attributes.
                    xmlWriter.WriteStartElement(elementName);
                    xmlWriter.WriteAttributeString("TranslatedName", controlTranslation);
                    xmlWriter.WriteAttributeString("Name", key);
                    xmlWriter.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// This function is used to write the XML file using the parameter values provided.
        /// </summary>
        /// <param name="xmlFileName">The filename which is being written using this function.</param>
        /// <param name="mapName">The reource name corresponding to the UIelements in the Dictionary values provided.</param>
        /// <param name="userCtrlArray">The array populated with all the UIElements which needs to be written in the file</param>
        /// <param name="dictionatyList">The dictionary populated with all the UIElements and their corresponding names.</param>
        public void WriteMapConfiguration(string xmlFileName, string mapName, string[] userCtrlArray, Dictionary<string, string>[] dictionatyList)
        {
            XmlWriter xmlWriter = null;
            try
            {
                //Setting properties of a XmlTextWriter
                XmlWriterSettings xsettings = new XmlWriterSettings();
                xsettings.Indent = true;

                //createing a file for writing the MapTable values
                xmlWriter = XmlWriter.Create(xmlFileName, xsettings);

                // The root holds one element named after the map, which carries the map name as an
                // attribute and receives the entries of every type as children.
                xmlWriter.WriteStartElement("ResourceMaps");
                //Setting the name of the Map
                xmlWriter.WriteStartElement(mapName);
                xmlWriter.WriteAttributeString("Name", mapName);

                // userCtrlArray and dictionatyList are paired by index, so the dictionary array
                // must be at least as long as the type array.
                for (int i = 0; i < userCtrlArray.Length; i++)
                {
                    CreateUIElement(xmlWriter, userCtrlArray[i], dictionatyList[i]);
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

                //Writing values to the file
                xmlWriter.Flush();
                xmlWriter.Close();
            }
            catch (Exception e1)
            {
                // Write errors are only traced, so the caller is not told whether the file was
                // written.
                Trace.TraceError("{0}: {1}", resourceSetName, e1);
            }
            finally
            {
                // Closing again here also releases the file when an exception skipped the Close
                // above.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }
        }
    }
}
