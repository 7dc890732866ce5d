/*
 * Device status flags read from the attributes of the enq element, kept as raw strings, so readers
 * must parse them.
 */
using System.Xml.Serialization;

namespace Torvemex.VFDProcess.Core
{
    [XmlRoot("enq")]
    public class Enq
    {
        [XmlAttribute()]
        public string fiscal;

        [XmlAttribute()]
        public string lastcommanderror;

        [XmlAttribute()]
        public string intransaction;

        [XmlAttribute()]
        public string lasttransactioncorrect;
    }
}
