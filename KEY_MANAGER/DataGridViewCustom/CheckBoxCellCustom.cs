/*
 * A checkbox grid cell whose value in the grid's new-row placeholder is set per cell instead of
 * being fixed, and whose copies keep that setting.
 */
using System.Windows.Forms;

namespace DataGridViewCustom
{
    class CheckBoxCellCustom : DataGridViewCheckBoxCell
    {
	    bool bDefaultNewRowValue;

	    public CheckBoxCellCustom() : base()
	    {
		    bDefaultNewRowValue = false;
	    }

        public CheckBoxCellCustom(bool bDefaultNewRowValue) : base()
        {
		    this.bDefaultNewRowValue = bDefaultNewRowValue;
        }

        /// <summary>
        /// Boxes the stored flag, so the grid's new row shows checked or unchecked according to it.
        /// </summary>
        public override object DefaultNewRowValue {
            get {
                return bDefaultNewRowValue;
            }
        }

        public override object Clone()
        {
            CheckBoxCellCustom cell = (CheckBoxCellCustom)base.Clone();
            cell.bDefaultNewRowValue = bDefaultNewRowValue;
            return cell;
        }
    }
}
