using System.Drawing;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    // Consecutive rows with the same value in column 0 form a group: the group columns
    // show their values on the first row only and the rows of a group are not separated
    internal class GroupedDataGridView : DataGridView
    {
        private const int groupColumn_ = 0;
        private const int lastGroupedColumn_ = 3;

        private bool IsGroupContinuation(int rowIndex)
        {
            if (rowIndex < 1 || rowIndex >= Rows.Count || ColumnCount <= groupColumn_)
                return false;
            object value = Rows[rowIndex].Cells[groupColumn_].Value;
            return !ReferenceEquals(value, null) && value.Equals(Rows[rowIndex - 1].Cells[groupColumn_].Value);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > groupColumn_ && e.ColumnIndex <= lastGroupedColumn_ && IsGroupContinuation(e.RowIndex))
            {
                e.Value = string.Empty;
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0 || !IsGroupContinuation(e.RowIndex + 1))
                return;
            // Paint the cell without its bottom line: none under the group columns, a light one under the others
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            Rectangle r = e.CellBounds;
            using (SolidBrush back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
                e.Graphics.FillRectangle(back, r);
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.Border);
            using (Pen grid = new Pen(GridColor))
                e.Graphics.DrawLine(grid, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
            if (e.ColumnIndex > lastGroupedColumn_)
                e.Graphics.DrawLine(SystemPens.ControlLight, r.Left, r.Bottom - 1, r.Right - 2, r.Bottom - 1);
            e.Handled = true;
        }
    }
}
