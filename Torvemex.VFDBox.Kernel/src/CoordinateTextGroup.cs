/*
 * Groups a list of CoordinateText entries with a text; the constructor sets neither, so the list
 * starts null.
 */
using System.Collections.Generic;

namespace Torvemex.VFDBox.Kernel
{
    internal sealed class CoordinateTextGroup
    {
        private List<CoordinateText> items;

        private string text;

        public CoordinateTextGroup()
        {
        }

        public List<CoordinateText> CorCollection
        {
            get { return items; }
            set { items = value; }
        }

        public string Str
        {
            get { return text; }
            set { text = value; }
        }
    }
}
