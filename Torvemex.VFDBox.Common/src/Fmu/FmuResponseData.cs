/*
 * Holds one raw serial reply as an int array together with its SerialResponseType.
 */
namespace Torvemex.VFDBox.Common.Fmu
{
    using System;

    [Serializable]
    public class FmuResponseData
    {
        private int[] msg;
        private Torvemex.VFDBox.Common.Fmu.SerialResponseType type;

        /// <summary>
        /// With no arguments the message is null and the type is NO_RESPONSE. The two-argument form
        /// keeps the caller's array reference without copying it.
        /// </summary>
        public FmuResponseData()
        {
            this.msg = null;
            this.type = Torvemex.VFDBox.Common.Fmu.SerialResponseType.NO_RESPONSE;
        }

        public FmuResponseData(int[] message, Torvemex.VFDBox.Common.Fmu.SerialResponseType respType)
        {
            this.msg = message;
            this.type = respType;
        }

        public Torvemex.VFDBox.Common.Fmu.SerialResponseType Type
        {
            get { return  type;  }
            set {  type = value;  }
        }

        public int[] Msg
        {
            get { return  msg;  }
            set {  msg = value;  }
        }
    }
}
