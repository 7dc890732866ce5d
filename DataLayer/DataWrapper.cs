/*
 * Carries a data access object and a TIN for one business as two independent settable properties,
 * with no validation and null as the default.
 */
using Torvemex.VFDBox.Core.Interfaces;

namespace VFD.DBManager
{
    public class DataWrapper
    {
        /// <summary>
        /// DataWrapper constructor
        /// </summary>       
        public DataWrapper()
        {
        }
        /// <summary>
        /// Gets and sets the DataManager
        /// </summary>
        private DataManager _DataAccessWrapper;
        /// <summary>
        /// Holds whatever DataManager is assigned, since nothing here creates one.
        /// </summary>
        public DataManager DataAccessWrapper
        {
            get { return _DataAccessWrapper; }
            set { _DataAccessWrapper = value; }
        }
        /// <summary>
        /// tin
        /// </summary>
        /// <returns></returns>
        private string _TIN;
        public string TIN
        {
            get { return _TIN; }
            set { _TIN = value; }
        }

    }
}
