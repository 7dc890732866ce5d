/*
 * Plain holder for four values: a numeric Id, BusinessTIN, VFDSerial and DocIdentifier. Each is a
 * private field exposed through a get/set property with no validation. Id starts at 0 and the
 * strings at null until they are assigned.
 */
namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Class for holding the information about a module.
    /// </summary>
    public class ModelManager
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ModelManager()
        { }

        /// <summary>
        /// Id
        /// </summary>
        private long id;
        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// BusinessTIN
        /// </summary>
        private string businessTIN;
        public string BusinessTIN
        {
            get { return businessTIN; }
            set { businessTIN = value; }
        }

        /// <summary>
        /// VFDSerial
        /// </summary>
        private string vfdSerial;
        public string VFDSerial
        {
            get { return vfdSerial; }
            set { vfdSerial = value; }
        }

        /// <summary>
        /// DocIdentifier
        /// </summary>
        private string docIdentifier;
        public string DocIdentifier
        {
            get { return docIdentifier; }
            set { docIdentifier = value; }
        }
    }
}
