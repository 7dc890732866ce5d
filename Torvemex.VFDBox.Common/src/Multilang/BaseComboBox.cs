/*
 * A ComboBox marked IMultilingual; BaseMap replaces items by index only on controls whose exact
 * type is BaseComboBox. Translatable defaults to true.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseComboBox : ComboBox, IMultilingual
    {
        bool translatable = true;

        public BaseComboBox()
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
