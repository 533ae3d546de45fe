/*
 * Grid that lets the user reorder rows by dragging a selection, and move the selection one row up
 * or down through CellMove. A press on an already selected cell enters drop mode and records the
 * pressed row, and moving with the left button then starts a drag whose payload is that row index.
 * While dragging, OnDragOver scrolls near the edges, asks DropEnd for the target and repaints only
 * the rows whose indicator changes; OnRowPostPaint draws the line. On drop, the selected rows are
 * removed and reinserted at the target, the moved rows are reselected and CellDragDrop is raised.
 * The _Drop fields are the state these handlers share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MAT.Application.Group
{
    public class GridGroup : global::NORREVO.Controls.GridRestriction.GridRst
    {
        /// <summary>
        /// True after a left press on a selected cell; while set, mouse moves start a drag, and
        /// mouse up selects or edits the released cell.
        /// </summary>
        private bool _Dropmode;

        /// <summary>
        /// Row under the last press, or -1, which keeps a drag from starting.
        /// </summary>
        private int _MouseDownRowIndex;

        /// <summary>
        /// Target row of the indicator last painted, kept so the old row can be invalidated when
        /// the target moves.
        /// </summary>
        private int _DropDestinationRowIndex;

        /// <summary>
        /// Whether an indicator is currently drawn.
        /// </summary>
        private bool _DropDestinationIsValid;

        /// <summary>
        /// True draws the line under the target row, false above it.
        /// </summary>
        private bool _DropDestinationIsNextRow;

        /// <summary>
        /// Raised after a drop or CellMove with the column and row of the new current cell, which
        /// is the first moved row.
        /// </summary>
        public event DataGridViewCellEventHandler CellDragDrop;

        protected virtual void OnCellDragDrop(DataGridViewCellEventArgs e)
        {
            if (this.CellDragDrop != null)
            {
                this.CellDragDrop(this, e);
            }
        }

        /// <summary>
        /// Non-left buttons leave the row at -1, so OnMouseMove never starts a drag from them.
        /// </summary>
        protected override void OnSelectionMouseDown(MouseEventArgs e)
        {
            this._MouseDownRowIndex = -1;
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }
            DataGridView.HitTestInfo hitTestInfo = base.HitTest(e.X, e.Y);
            this._MouseDownRowIndex = hitTestInfo.RowIndex;
            this._Dropmode = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this._Dropmode)
            {
                DataGridView.HitTestInfo hitTestInfo = base.HitTest(e.X, e.Y);
                // Releasing on the same row that was pressed, without a drag, makes the released
                // cell current and opens it for editing with its text selected.
                if (this._MouseDownRowIndex >= 0 && this._MouseDownRowIndex == hitTestInfo.RowIndex)
                {
                    base.ClearSelection();
                    base.CurrentCell = base[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex];
                    this.BeginEdit(true);
                }
                else
                {
                    // A release elsewhere on a cell only moves the current cell there, collapsing
                    // the selection.
                    if (hitTestInfo.ColumnIndex != -1 && hitTestInfo.RowIndex != -1)
                    {
                        base.ClearSelection();
                        base.CurrentCell = base[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex];
                    }
                }
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTestInfo = base.HitTest(e.X, e.Y);
            this._MouseDownRowIndex = -1;
            // base.OnMouseDown is skipped here so the click doesn't replace the existing
            // selection, which is what gets dragged. A press while drop mode is already set takes
            // the normal path, which clears the flag first.
            if (base.Enabled && !base.ReadOnly && !this._Dropmode && hitTestInfo.ColumnIndex != -1 && hitTestInfo.RowIndex != -1 && base[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex].Selected)
            {
                this._Dropmode = true;
                this.OnSelectionMouseDown(e);
                return;
            }
            this._Dropmode = false;
            base.OnMouseDown(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                int count;
                int destination;
                bool moveDown;
                if (!this.DropEnd(this, e, out count, out destination, out moveDown))
                {
                    return;
                }
                e.Effect = DragDropEffects.Move;
                this._DropDestinationIsValid = false;
                List<int> selectRows = this.GetSelectRows();
                // The new-row placeholder stays where it is.
                selectRows.Remove(base.NewRowIndex);
                this.MoveDataValue(destination, moveDown, selectRows);
            }
            base.OnDragDrop(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this._Dropmode)
            {
                if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                {
                    return;
                }
                if (this._MouseDownRowIndex == -1)
                {
                    return;
                }
                // DoDragDrop blocks until the drag ends; the boxed row index is read back by
                // DropEnd.
                base.DoDragDrop(this._MouseDownRowIndex, DragDropEffects.Move);
            }
            base.OnMouseMove(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            // Move is offered on every drag-over, including for payloads that DropEnd rejects.
            e.Effect = DragDropEffects.Move;
            this.ScrollRow();
            int from;
            int destination;
            bool moveDown;
            bool isValid = this.DropEnd(this, e, out from, out destination, out moveDown);
            // Rows are only invalidated when the validity, target row or side has changed, so the
            // indicator isn't repainted on every mouse move. The old row is invalidated to erase
            // its line and the new one to draw it.
            bool changed = isValid != this._DropDestinationIsValid;
            if (isValid)
            {
                changed = (changed || destination != this._DropDestinationRowIndex || moveDown != this._DropDestinationIsNextRow);
            }
            if (changed)
            {
                if (this._DropDestinationIsValid)
                {
                    base.InvalidateRow(this._DropDestinationRowIndex);
                }
                if (isValid)
                {
                    base.InvalidateRow(destination);
                }
            }
            this._DropDestinationIsValid = isValid;
            this._DropDestinationRowIndex = destination;
            this._DropDestinationIsNextRow = moveDown;
            base.OnDragOver(e);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            if (this._Dropmode && this._DropDestinationIsValid && this._DropDestinationRowIndex == e.RowIndex)
            {
                // Example: a row at Y 100 with height 22 puts the 4-pixel line at 120 when
                // dropping below and at 102 when dropping above. The line spans only the width of
                // column 0.
                using (Pen pen = new Pen(Color.SeaGreen, 4f))
                {
                    int y;
                    if (this._DropDestinationIsNextRow)
                    {
                        Rectangle rowBounds = e.RowBounds;
                        y = rowBounds.Bottom - 2;
                    }
                    else
                    {
                        y = e.RowBounds.Y + 2;
                    }
                    int y2 = y;
                    e.Graphics.DrawLine(pen, e.RowBounds.X, y2, e.RowBounds.X + base[0, e.RowIndex].Size.Width, y2);
                }
            }
            base.OnRowPostPaint(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            // Erases the indicator when the drag leaves the grid.
            if (this._DropDestinationIsValid)
            {
                this._DropDestinationIsValid = false;
                base.InvalidateRow(this._DropDestinationRowIndex);
            }
            base.OnDragLeave(e);
        }

        /// <summary>
        /// Called on each drag-over. A cursor within 10 pixels of the bottom edge scrolls down one
        /// row unless the last rows are already shown, and within 10 pixels of the top it scrolls
        /// up one row, so scroll speed follows the drag-over rate. With a client height of 300 at Y
        /// 0, the cursor must be below 290.
        /// </summary>
        private void ScrollRow()
        {
            Point point = Cursor.Position;
            point = base.PointToClient(point);
            Rectangle clientRectangle = base.ClientRectangle;
            int bottom = clientRectangle.Height + clientRectangle.Y;
            if (bottom - 10 < point.Y)
            {
                if (base.FirstDisplayedScrollingRowIndex < base.Rows.Count - base.DisplayedRowCount(true))
                {
                    base.FirstDisplayedScrollingRowIndex++;
                }
                return;
            }
            if (clientRectangle.Y + 10 > point.Y && base.FirstDisplayedScrollingRowIndex > 0)
            {
                base.FirstDisplayedScrollingRowIndex--;
            }
        }

        /// <summary>
        /// Returns false when the payload isn't an int, when the dragged row is the new-row
        /// placeholder, or when the target equals the source. from is the pressed row, and MoveDown
        /// compares the target with that row only.
        /// </summary>
        private bool DropEnd(DataGridView grid, DragEventArgs e, out int from, out int destination, out bool MoveDown)
        {
            object data = e.Data.GetData(typeof(int));
            if (!(data is int))
            {
                from = -1;
                destination = 0;
                MoveDown = false;
                return false;
            }
            from = (int)data;
            if (grid.NewRowIndex != -1 && grid.NewRowIndex == from)
            {
                destination = 0;
                MoveDown = false;
                return false;
            }
            Point client = grid.PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo hitTestInfo = grid.HitTest(client.X, client.Y);
            destination = hitTestInfo.RowIndex;
            // Off any row: a point within the column header height targets the first displayed
            // row, and any other point targets Rows.Count, past the last row.
            if (destination == -1)
            {
                int headerBottom = grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
                headerBottom++;
                if (headerBottom > client.Y)
                {
                    destination = grid.FirstDisplayedCell.RowIndex;
                }
                else
                {
                    destination = grid.Rows.Count;
                }
            }
            // Dropping on the new-row placeholder targets the row above it instead. Example: from
            // 2 over row 5 gives destination 5 and MoveDown true.
            if (destination == grid.NewRowIndex)
            {
                destination--;
            }
            MoveDown = (destination > from);
            return from != destination;
        }

        /// <summary>
        /// Distinct row indexes of the selected cells in ascending order; the move methods rely on
        /// that order when offsetting removals.
        /// </summary>
        private List<int> GetSelectRows()
        {
            List<int> list = new List<int>();
            foreach (DataGridViewCell dataGridViewCell in base.SelectedCells)
            {
                if (!list.Contains(dataGridViewCell.RowIndex))
                {
                    list.Add(dataGridViewCell.RowIndex);
                }
            }
            list.Sort();
            return list;
        }

        /// <summary>
        /// Nothing moves when the grid is disabled or read-only, when moving down with the last
        /// selected row already last, or when moving up with row 0 selected.
        /// </summary>
        private void MoveDataValue(int destination, bool MoveDown, List<int> listRowIndexSelect)
        {
            int num = 0;
            int num2 = 0;
            List<DataGridViewRow> list = new List<DataGridViewRow>();
            if (!base.Enabled)
            {
                return;
            }
            if (base.ReadOnly)
            {
                return;
            }
            List<object> cellValues = new List<object>();
            if (MoveDown)
            {
                if (listRowIndexSelect[listRowIndexSelect.Count - 1] >= base.Rows.Count - 1)
                {
                    return;
                }
            }
            else
            {
                if (listRowIndexSelect[0] <= 0)
                {
                    return;
                }
            }
            // Each row object is kept with its current cell values set on it, so it can be
            // reinserted after removal.
            foreach (int current in listRowIndexSelect)
            {
                foreach (DataGridViewCell dataGridViewCell in base.Rows[current].Cells)
                {
                    cellValues.Add(dataGridViewCell.Value);
                }
                DataGridViewRow dataGridViewRow = base.Rows.SharedRow(current);
                dataGridViewRow.SetValues(cellValues.ToArray());
                list.Add(dataGridViewRow);
                cellValues.Clear();
            }
            // Any exception puts the removed rows back and is rethrown; layout resumes in finally
            // either way.
            bool inserted = false;
            try
            {
                base.SuspendLayout();
                foreach (int current2 in listRowIndexSelect)
                {
                    // Each removal shifts later rows up by one, so num, the count removed so far,
                    // is subtracted. num2 counts selected rows at or above the target.
                    base.Rows.RemoveAt(current2 - num);
                    num++;
                    if (current2 <= destination)
                    {
                        num2++;
                    }
                }
                // Example with 8 rows, no new row, and rows 1 and 2 dropped below row 5: 6 rows
                // remain, num2 is 2 and destination 5 becomes 4. Inserting then gives
                // 0,3,4,5,1,2,6,7, so the block lands under row 5 as drawn. Upward drops need no
                // adjustment: rows 4 and 5 dropped above row 1 go in at 1.
                if (destination != base.Rows.Count + num && destination > 1 && MoveDown)
                {
                    destination -= num2 - 1;
                }
                if (destination < base.Rows.Count)
                {
                    base.Rows.InsertRange(destination, list.ToArray());
                }
                else
                {
                    // Set before AddRange so it points at the first appended row, which the
                    // selection code below uses.
                    destination = base.NewRowIndex != -1 ? base.NewRowIndex : base.Rows.Count;
                    base.Rows.AddRange(list.ToArray());
                }
                inserted = true;
                base.ClearSelection();
                base.CurrentCell = base[base.CurrentCell.ColumnIndex, destination];
                // The moved block is reselected, and the current cell moves to its first row in
                // the same column.
                for (int i = 0; i < list.Count; i++)
                {
                    foreach (DataGridViewCell dataGridViewCell2 in base.Rows[destination + i].Cells)
                    {
                        dataGridViewCell2.Selected = true;
                    }
                }
                this.OnCellDragDrop(new DataGridViewCellEventArgs(base.CurrentCell.ColumnIndex, base.CurrentCell.RowIndex));
            }
            catch
            {
                if (!inserted)
                {
                    // Reinserting in ascending order puts each row back at its original index,
                    // since the earlier ones are already restored.
                    for (int i = 0; i < num; i++)
                    {
                        base.Rows.Insert(listRowIndexSelect[i], list[i]);
                    }
                }
                throw;
            }
            finally
            {
                base.ResumeLayout();
            }
        }

        /// <summary>
        /// Variant of MoveDataValue used by CellMove: the target is only adjusted when it lies
        /// outside the selected range, and an append past the end leaves destination as passed.
        /// </summary>
        private void MoveUpDown(int destination, bool MoveDown, List<int> listRowIndexSelect)
        {
            int num = 0;
            int num2 = 0;
            List<DataGridViewRow> list = new List<DataGridViewRow>();
            if (!base.Enabled)
            {
                return;
            }
            if (base.ReadOnly)
            {
                return;
            }
            List<object> cellValues = new List<object>();
            if (MoveDown)
            {
                if (listRowIndexSelect[listRowIndexSelect.Count - 1] >= base.Rows.Count - 1)
                {
                    return;
                }
            }
            else
            {
                if (listRowIndexSelect[0] <= 0)
                {
                    return;
                }
            }
            foreach (int current in listRowIndexSelect)
            {
                foreach (DataGridViewCell dataGridViewCell in base.Rows[current].Cells)
                {
                    cellValues.Add(dataGridViewCell.Value);
                }
                DataGridViewRow dataGridViewRow = base.Rows.SharedRow(current);
                dataGridViewRow.SetValues(cellValues.ToArray());
                list.Add(dataGridViewRow);
                cellValues.Clear();
            }
            bool inserted = false;
            try
            {
                base.SuspendLayout();
                foreach (int current2 in listRowIndexSelect)
                {
                    base.Rows.RemoveAt(current2 - num);
                    num++;
                    if (current2 <= destination)
                    {
                        num2++;
                    }
                }
                // Example down, rows 3 and 4 with target 4: the target is inside the range, so
                // both rows go back in at index 4, giving 0,1,2,5,3,4,6. With only row 3 selected,
                // the target 4 is outside, num2 is 1, the subtraction is zero, and the result is
                // 0,1,2,4,3,5,6.
                if (destination < listRowIndexSelect[0] || destination > listRowIndexSelect[listRowIndexSelect.Count - 1])
                {
                    if (destination != base.Rows.Count && destination > 1 && MoveDown)
                    {
                        destination -= num2 - 1;
                    }
                }
                if (destination < base.Rows.Count)
                {
                    base.Rows.InsertRange(destination, list.ToArray());
                }
                else
                {
                    base.Rows.AddRange(list.ToArray());
                }
                inserted = true;
                base.ClearSelection();
                base.CurrentCell = base[base.CurrentCell.ColumnIndex, destination];
                for (int i = 0; i < list.Count; i++)
                {
                    foreach (DataGridViewCell dataGridViewCell2 in base.Rows[destination + i].Cells)
                    {
                        dataGridViewCell2.Selected = true;
                    }
                }
                this.OnCellDragDrop(new DataGridViewCellEventArgs(base.CurrentCell.ColumnIndex, base.CurrentCell.RowIndex));
            }
            catch
            {
                if (!inserted)
                {
                    for (int i = 0; i < num; i++)
                    {
                        base.Rows.Insert(listRowIndexSelect[i], list[i]);
                    }
                }
                throw;
            }
            finally
            {
                base.ResumeLayout();
            }
        }

        /// <summary>
        /// Does nothing with no selection. Up targets the row above the first selected row. Down
        /// uses the first selected row plus one, which after the block is removed is the slot just
        /// past the row that followed it.
        /// </summary>
        public void CellMove(bool up)
        {
            if (base.SelectedCells.Count == 0)
            {
                return;
            }
            List<int> selectRows = this.GetSelectRows();
            if (up)
            {
                this.MoveUpDown(selectRows[0] - 1, false, selectRows);
                return;
            }
            this.MoveUpDown(selectRows[0] + 1, true, selectRows);
        }
    }
}
