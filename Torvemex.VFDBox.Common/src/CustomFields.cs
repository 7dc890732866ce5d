/*
 * Defines two plain carriers: four unnamed string slots for custom receipt data, and a single
 * named string value.
 */
using System;

namespace Torvemex.VFDBox.Common
{
    public class CustomFields
    {
        #region fields

        private string cF1;
        private string cF2;
        private string cF3;
        private string cF4;
        #endregion

        /// <summary>
        /// All four fields stay null until they are set, and no length or content checks are
        /// applied.
        /// </summary>
        public CustomFields()
        {

        }
        #region Properties
        public string CF1
        {
            set { cF1 = value; }
            get { return cF1; }
        }
        public string CF2
        {
            set { cF2 = value; }
            get { return cF2; }
        }
        public string CF3
        {
            set { cF3 = value; }
            get { return cF3; }
        }
        public string CF4
        {
            set { cF4 = value; }
            get { return cF4; }
        }
        #endregion
    }
    /// <summary>
    /// Class to send custom String Objects
    /// </summary>
    public class CustomString
    {
        private string name;

        /// <summary>
        /// Assigns through the Name setter, so a null or empty name is accepted as given.
        /// </summary>
        public CustomString(string _Name)
        {
            this.Name = _Name;
        }
        public string Name
        {
            set { name = value; }
            get { return name; }
        }
    }
}
