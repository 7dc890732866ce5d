/*
 * A Menu built from the given MenuItems and marked IMultilingual. Being a component rather than a
 * Control, it never appears in BaseMap's control searches. Translatable defaults to true.
 */
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseMenu : Menu, IMultilingual
    {
        bool translatable = true;

        public BaseMenu(MenuItem[] items)
            : base(items)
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
