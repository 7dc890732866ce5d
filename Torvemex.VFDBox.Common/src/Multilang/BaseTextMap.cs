/*
 * Holds one process-wide array of localized strings and fills it from the XML map that Re6Cache
 * loads for the current UI culture. OnLoad asks the cache for the element named after this map,
 * turns its String entries into a name-to-text dictionary and stores each entry through
 * SetStrFromLogicalName, which converts the name to an array index. The array is static, so every
 * map instance reads and writes the same strings. It must be assigned through Text before loading;
 * otherwise every set is ignored and every get returns null. GetComponentParameterized walks the
 * array the other way to build the dictionary that WriteXMLMapFile passes to the cache for saving.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    /// <summary>
    /// Base class for generating multi-lingual text from an assembly/logical name pairs.
    /// </summary>
    public class BaseTextMap
    {
        /// <summary>
        /// Indexed array of Strings.
        /// 
        /// NOTE: Ideally, this array could be a Map from a logical name to a string, but since 
        ///     code size becomes a deciding factor, we have to settle for an array.
        /// </summary>
        private static String[] text;
        /// <summary>
        /// Identifies the base name for the resource file belonging to a particular assembly
        /// </summary>
        private string name;
        /// <summary>
        /// Creates a text map for the specified name
        /// </summary>
        /// <param name="mapname">Name of the map</param>
        public BaseTextMap(String mapname)
        {
            // A null name falls back to the full type name of the instance (namespace plus class),
            // which must then match an element name in the XML map for OnLoad to find anything.
            if (mapname == null)
                mapname = GetType().ToString();
            name = mapname;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Set of language specific static strings.
        /// </summary>
        public static String[] Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Resets the language specific static strings.
        /// </summary>
        public virtual void Initialize()
        {
            // By setting the text field to NULL, the calling code can detect that the localized text has not been initialized properly.
            // In that case, a repair functionality might kick in during run-time.
            text = null;
        }

        /// <summary>
        /// Returns the index corresponding to the specified logicalName. This function is overloadable by the derived classes.
        /// </summary>
        /// <param name="logicalName">The logicalName to be resolved</param>
        /// <returns>The index for the corresponding logicalName. The derived classes may override this value as needed.</returns>
        protected virtual int GetIndexFromLogicalName(String logicalName)
        {
            // The base mapping treats the logical name as a decimal index, so "12" gives 12. Text
            // that does not parse, or null, is swallowed and leaves -1, which the callers treat as
            // no slot.
            int indx = -1;
            try
            {
                indx = int.Parse(logicalName);
            }
            catch
            {
            }

            return indx;
        }

        /// <summary>
        /// Returns the logical name corresponding to the specified index. This function is overloadable by the derived classes.
        /// </summary>
        /// <param name="index">The index to be resolved</param>
        /// <returns>The logicalName for the corresponding index. The derived classes may override this value as needed.</returns>
        protected virtual string GetLogicalNameFromIndex(int index)
        {
            // This is the inverse of GetIndexFromLogicalName, so index 12 is saved as "12" and
            // parsed back to 12 when the map is read again.
            return index.ToString();
        }

        /// <summary>
        /// Sets the value of the static string corresponding to the logicalName into the 
        /// </summary>
        /// <param name="logicalName">Text name/key</param>
        /// <param name="value">Text String</param>
        public void SetStrFromLogicalName(String logicalName, String value)
        {
            int indx = GetIndexFromLogicalName(logicalName);

            // An unassigned array or an index outside it is silently ignored, so a name in the XML
            // with no matching slot changes nothing.
            if (text != null && indx >= 0 && indx < text.Length)
                text[indx] = value;
        }

        /// <summary>
        /// Returns the static string corresponding to the given logicalName
        /// </summary>
        /// <param name="logicalName">logical name as seen in the application resource file</param>
        /// <returns>Corresponding text</returns>
        public String GetStrFromLogicalName(String logicalName)
        {
            String txt = null;
            int indx = GetIndexFromLogicalName(logicalName);

            // Returns null rather than throwing when the array is unassigned or the name resolves
            // outside it, so callers must handle null text.
            if (text != null && indx >= 0 && indx < text.Length)
                txt = text[indx];

            return txt;
        }

        /// <summary>
        /// Loads the file from the local cache and updates the controls of the current text map file.
        /// </summary>
        public void OnLoad()
        {
            // Re6Cache.Current rebuilds the cache if the UI culture changed since its last use, so
            // this reads the map for the current culture. A missing file or map element leaves the
            // strings untouched.
            System.Xml.XmlNode node = Re6Cache.Current.GetMapConfiguration(Name);
            if (node != null)
            {
                Dictionary<string, string> collectionControls = Re6Cache.Current.CreateTypeDictionary(node, Re6Cache.CTRL_NAME_STRING, Name);
                InitializeComponentParameterized(collectionControls, Re6Cache.CTRL_NAME_STRING);
            }
        }

        protected void InitializeComponentParameterized(Dictionary<string, string> list, string controlType)
        {
            // Only the String entry type is handled here; any other type or an empty list does
            // nothing.
            if ((list != null) && (list.Count > 0) && controlType == Re6Cache.CTRL_NAME_STRING)
            {
                foreach (string key in list.Keys)
                {
                    try
                    {
                        // Each entry is set on its own, so one failing entry (for example a
                        // derived index lookup that throws) is traced and the rest still load.
                        SetStrFromLogicalName(key, list[key]);
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("{0}: {1}", Name, e);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the MainMap.xml file to comply with the latest resource strings
        /// </summary>
        private void WriteXMLMapFile()
        {
            List<string> controlList = new List<string>();

            controlList.Add(Re6Cache.CTRL_NAME_STRING);
            string[] userCtrlArray = controlList.ToArray();
            // There is one dictionary per entry type, kept in the same order as userCtrlArray,
            // because WriteMapConfiguration pairs the two arrays by position.
            Dictionary<string, string>[] dictList = new Dictionary<string, string>[userCtrlArray.Length];

            for (int i = 0; i < userCtrlArray.Length; i++)
            {
                dictList[i] = GetComponentParameterized(userCtrlArray[i]);
            }
            string sourcePath = Application.StartupPath + "\\" + Name + "\\Map\\";
            Re6Cache.Current.WriteMapConfiguration(sourcePath, Name, userCtrlArray, dictList);
        }

        protected Dictionary<string, string> GetComponentParameterized(string controlType)
        {
            Dictionary<string, string> resultDict = new Dictionary<string, string>();
            if (controlType == Re6Cache.CTRL_NAME_STRING)
            {
                if ((text != null) && (text.Length != 0))
                {
                    try
                    {
                        for (int index = 0; index < text.Length; ++index)
                        {
                            // A derived class can return null from GetLogicalNameFromIndex to
                            // leave a slot out of the saved map.
                            string key = GetLogicalNameFromIndex(index);
                            if (key != null)
                            {
                                // Dictionary.Add throws on a repeated key. The catch below then
                                // ends the walk and returns only the entries collected so far.
                                resultDict.Add(key, text[index]);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return resultDict;
        }
    }
}
