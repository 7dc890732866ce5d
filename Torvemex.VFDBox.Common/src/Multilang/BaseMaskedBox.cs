/*
 * A MaskedTextBox marked IMultilingual; BaseMap sets its Mask, not its text, from the
 * configuration. Translatable defaults to true.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseMaskedBox : MaskedTextBox, IMultilingual
    {
        bool translatable = true;

        public BaseMaskedBox()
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
