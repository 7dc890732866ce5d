/*
 * A CheckBox marked IMultilingual; BaseMap sets its Text from the form's configuration, and
 * Translatable, true by default, controls whether the search descends into it.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseCheckBox : CheckBox, IMultilingual
    {
        bool translatable = true;

        public BaseCheckBox()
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
