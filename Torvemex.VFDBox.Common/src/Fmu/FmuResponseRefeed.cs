/*
 * Groups the send-invoice responses and the single zero-set response of a refeed. The object is
 * serializable and both members stay null until assigned.
 */
namespace Torvemex.VFDBox.Common.Fmu
{
    using System;

    [Serializable]
    public class FmuResponseRefeed
    {
        private Torvemex.VFDBox.Common.Fmu.FmuResponseSendInvoice[] sendInvoiceArray;
        private Torvemex.VFDBox.Common.Fmu.FmuResponseZeroSet zeroSet;

        public FmuResponseRefeed()
        {
            this.ZeroSet = null;
            this.SendInvoiceArray = null;
        }

        /// <summary>
        /// The array is stored as given, so a caller that changes it afterwards changes what this
        /// object holds.
        /// </summary>
        public Torvemex.VFDBox.Common.Fmu.FmuResponseSendInvoice[] SendInvoiceArray
        {
            get { return  sendInvoiceArray;  }
            set {  sendInvoiceArray = value;  }
        }


        public Torvemex.VFDBox.Common.Fmu.FmuResponseZeroSet ZeroSet
        {
            get { return  zeroSet;  }
            set {  zeroSet = value;  }
        }
    }
}
