/*
 * A GroupBox marked IMultilingual; with Translatable false, BaseMap's name search does not descend
 * into its child controls. The flag defaults to true.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseGroupBox : GroupBox, IMultilingual
    {
        bool translatable = true;

        public BaseGroupBox()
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
