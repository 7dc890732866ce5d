/*
 * Maps a device XML packet element that has a crc attribute and info and enq child elements.
 */
using System.Xml.Serialization;

namespace Torvemex.VFDProcess.Core
{
    [XmlRoot("packet")]
    public class DeviceXMLResponse
    {
        [XmlAttribute()]
        public string crc;

        public Info info;
        public Enq enq;
    }
}
