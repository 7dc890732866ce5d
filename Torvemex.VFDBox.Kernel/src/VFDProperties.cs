/*
 * Carries what kernel processing found on one invoice: two flags, an error value and the list of
 * token mappings captured from the document.
 */
using System.Collections.Generic;
using System.Linq;

namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Properties captured from VFD invoice for kernel Process
    /// </summary>
    public class VFDProperties
    {
        /// <summary>
        /// Is IMC
        /// </summary>
        private bool _bIMC;

        /// <summary>
        /// Is VatEnabled
        /// </summary>
        private bool _bVatEnable;

        /// <summary>
        /// Is There any error while kernel processing
        /// </summary>
        private long _Error;

        /// <summary>
        /// InvoiceProperties Found while processing
        /// </summary>
        private List<TokenMapping> _TokenMappingList;


        #region Properties
        public bool bIMC
        {
            get { return _bIMC; }
            set { _bIMC = value; }
        }

        public bool bVatEnable
        {
            get { return _bVatEnable; }
            set { _bVatEnable = value; }
        }

        /// <summary>
        /// An unset error reads 0; nothing here sets or clears it.
        /// </summary>
        public long Error
        {
            get { return _Error; }
            set { _Error = value; }
        }

        /// <summary>
        /// The class never creates the list, so it stays null until assigned, and the setter keeps
        /// the given reference, so later changes to that list show here.
        /// </summary>
        public List<TokenMapping> TokenMappingList
        {
            get { return _TokenMappingList; }
            set { _TokenMappingList = value; }
        }
        #endregion
    }
}
