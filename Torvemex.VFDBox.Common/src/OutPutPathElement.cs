/*
 * Pairs an output path element type with its text, both set directly.
 */
namespace Torvemex.VFDBox.Common
{
    public class OutPutPathElement
    {
        public OutPutPathElement()
        {
        }

        public OutputPathElementType Element;

        public string ElementText;
    }
}
