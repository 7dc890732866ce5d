/*
 * A RadioButton marked IMultilingual so that BaseMap can find it by name and set its Text;
 * Translatable defaults to true.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseRadioButton : RadioButton, IMultilingual
    {
        bool translatable = true;

        public BaseRadioButton()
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
