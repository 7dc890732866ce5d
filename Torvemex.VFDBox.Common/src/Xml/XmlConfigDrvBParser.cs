/*
 * Declares a parser deriving from XmlBaseParser with only an empty constructor, so all its
 * behaviour comes from the base.
 */
using System.Xml;
using System.ServiceProcess;


using Torvemex.VFDBox.Common;


namespace Torvemex.VFDBox.Common.Xml
{
    public class XmlConfigDrvBParser : XmlBaseParser
    {
        // Constructor
        public XmlConfigDrvBParser()
        {

        }
    }
}
