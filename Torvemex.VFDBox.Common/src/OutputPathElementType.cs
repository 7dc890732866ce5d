/*
 * Holds an element kind and an Int32 token value, both set directly by callers.
 */
using System;

namespace Torvemex.VFDBox.Common
{
    public class OutputPathElementType
    {
        public OutputPathElementType()
        {
        }

        public ElementType ElementType;

        public Int32 TokenValue;
    }
}
