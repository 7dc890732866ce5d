/*
 * A name and value pair of strings that describes one attribute.
 */
namespace Torvemex.VFDProcess.Core
{
    public class Attributes
    {
        public string AttributeName;
        public string AttributeValue;
    }
}
