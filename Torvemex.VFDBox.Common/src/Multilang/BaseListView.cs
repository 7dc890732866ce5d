/*
 * A ListView marked IMultilingual; BaseMap has no ListView case, so it is gathered by the searches
 * but receives no values. Translatable defaults to true.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseListView : ListView, IMultilingual
    {
        bool translatable = true;

        public BaseListView()
        {
        }

        public bool Translatable
        {
            get
            {
                return this.translatable;
            }
            set
            {
                this.translatable = value;
            }
        }
    }
}
