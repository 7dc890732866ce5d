/*
 * A MenuStrip marked IMultilingual; BaseMap handles strips only of this exact type, setting item
 * texts at every depth. Translatable defaults to true.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseMenuStrip : MenuStrip, IMultilingual
    {
        bool translatable = true;

        public BaseMenuStrip()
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
