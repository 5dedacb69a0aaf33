/*
 * A checkbox grid column whose cell template is given a default value for new rows.
 */
using System.Windows.Forms;

namespace DataGridViewCustom
{
    class CheckBoxColumnCustom : DataGridViewCheckBoxColumn
    {
        public CheckBoxColumnCustom(bool bDefaultNewRowValue)
        {
            // The grid copies this template for each new cell in the column.
            this.CellTemplate = new CheckBoxCellCustom(bDefaultNewRowValue);
        }
    }
}
