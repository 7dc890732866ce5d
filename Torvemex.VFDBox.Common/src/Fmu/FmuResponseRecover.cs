/*
 * Reports a recovery result: a success flag, the collected zero-set responses and a text message.
 */
namespace Torvemex.VFDBox.Common.Fmu
{
    using System;

    [Serializable]
    public class FmuResponseRecover
    {
        
        private bool operationOk;
        
        private Torvemex.VFDBox.Common.Fmu.FmuResponseZeroSet[] zeroSetArray;
        
        private string info;

        /// <summary>
        /// OperationOk starts false and ZeroSetArray starts null. Info starts as an empty string,
        /// so it can be appended to or printed without a null check.
        /// </summary>
        public FmuResponseRecover()
        {
            this.zeroSetArray = null;
            this.Info = string.Empty;
        }


        
        public bool OperationOk
        {
            get { return operationOk; }
            set {  operationOk = value; }
        }


        public Torvemex.VFDBox.Common.Fmu.FmuResponseZeroSet[] ZeroSetArray 
        {
	        get { return zeroSetArray; }
	        set {  zeroSetArray = value; }
        }


        
        public string Info
        {
            get { return info; }
            set {   info = value; }
        }
    }
}
