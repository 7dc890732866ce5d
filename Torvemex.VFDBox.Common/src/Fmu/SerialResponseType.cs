/*
 * Names the reply kinds from the serial device: NO_RESPONSE, four control replies, and UNKNOWN;
 * marked Serializable.
 */
using System;

using Torvemex.VFDBox.Common.Xml;




using LangResources;
using System.IO.Ports;

namespace Torvemex.VFDBox.Common.Fmu
{
    [Serializable]
    public enum SerialResponseType
    {
        NO_RESPONSE,
        ACK,
        NACK,
        SYN,
        BEL,        
        UNKNOWN
    }
}
