/*
 * A TextBox marked IMultilingual; BaseMap sets its MaxLength from a numeric configuration value,
 * not its text. Translatable defaults to true.
 */
using System.Windows.Forms;


namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseTextBox : TextBox, IMultilingual
    {
        bool translatable = true;

        public BaseTextBox()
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
