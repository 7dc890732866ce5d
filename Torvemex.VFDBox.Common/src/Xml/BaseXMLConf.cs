/*
 * Empty class with only a parameterless constructor; it declares no settings of its own.
 */
using System.Xml.Serialization;
using System.Security.Cryptography;
namespace Torvemex.VFDBox.Common.Xml
{
    public class BaseXmlConf
    {
        public BaseXmlConf()
        {
        }
    }
}
