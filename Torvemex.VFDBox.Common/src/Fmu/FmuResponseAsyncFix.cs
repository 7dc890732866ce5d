/*
 * Wraps up to three optional responses (send-invoice, zero-set and refeed) in one serializable
 * object whose members start null.
 */
namespace Torvemex.VFDBox.Common.Fmu
{
    using System;

    [Serializable]
    public class FmuResponseAsyncFix
    {
        private Torvemex.VFDBox.Common.Fmu.FmuResponseRefeed refeed;
        private Torvemex.VFDBox.Common.Fmu.FmuResponseSendInvoice sendInvoice;
        private Torvemex.VFDBox.Common.Fmu.FmuResponseZeroSet zeroSet;

        /// <summary>
        /// A member left null marks a response that was never filled in, so readers must check each
        /// one before use. The field and property assignments here have the same effect.
        /// </summary>
        public FmuResponseAsyncFix()
        {
            this.ZeroSet = null;
            this.SendInvoice = null;
            this.refeed = null;
        }

        public Torvemex.VFDBox.Common.Fmu.FmuResponseSendInvoice SendInvoice
        {
            get { return  sendInvoice;  }
            set {  sendInvoice = value;  }
        }

        public Torvemex.VFDBox.Common.Fmu.FmuResponseZeroSet ZeroSet
        {
            get { return  zeroSet;  }
            set {  zeroSet = value;  }
        }

        public Torvemex.VFDBox.Common.Fmu.FmuResponseRefeed Refeed
        {
            get { return  refeed;  }
            set {  refeed = value;  }
        }
    }
}
