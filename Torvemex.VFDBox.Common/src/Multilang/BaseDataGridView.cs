/*
 * A DataGridView marked IMultilingual so that BaseMap can set its column header texts from keys
 * naming a column. Translatable defaults to true.
 */
using System.Windows.Forms;


namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseDataGridView : DataGridView, IMultilingual
    {
        bool translatable = true;

        public BaseDataGridView()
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
