/*
 * A TabPage marked IMultilingual; BaseMap sets its tab caption, and with Translatable false its
 * name search does not descend into the page's controls.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseTabPage : TabPage, IMultilingual
    {
        bool translatable = true;

        public BaseTabPage()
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
