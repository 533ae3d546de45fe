using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Data;
using NORREVO.Common;
using sup = MAT.Application.TextSupport;

namespace MAT.Application
{
    /// <summary>
    /// Plain holder for a rectangle of grid cell indexes, filled by GetRange and read by the paste
    /// methods.
    /// </summary>
    public class Rangeitem
    {
        public Rangeitem()
        {
        }
        /// <summary>
        /// MinX and MaxX hold column indexes and MinY and MaxY hold row indexes, with both bounds
        /// inclusive, as GetRange fills them from the selected cells.
        /// </summary>
        public int MinX;
        public int MaxX;
        public int MinY;
        public int MaxY;
    }
    /// <summary>
    /// GridViewの機能拡張
    /// </summary>
    public class GridViewEx : DataGridView
    {

        #region "メンバ変数"
        //コンテナ
        private System.ComponentModel.IContainer components;
        //入力変換モード
        private int IMode;
        /// <summary>
        /// Set by the first OnGotFocus and never reset, so the move to the first tab-stoppable cell
        /// happens only once for the control's life.
        /// </summary>
        private bool _Init;
        /// <summary>
        /// Column set by Search; while it is not null, OnPaint outlines either its header cell or
        /// the whole column.
        /// </summary>
        private DataGridViewColumn _dgvColm;
        /// <summary>
        /// Row index set by Search; OnPaint only compares it with -1 to choose between the header
        /// outline and the column outline.
        /// </summary>
        private int _rowIndex = -1;      

        #endregion
        #region "コンストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GridViewEx()
            : base()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
          
        }
        #endregion

        #region "プロパティ"
        public int InputMode
        {
            set
            {
                this.IMode = value;
            }
            get
            {
                return this.IMode;
            }
        }       

        /// <summary>
        /// Disposes the component container before the base grid releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "選択されている行/列の取得"

        //Columnsプロパティは、
        //ColumnCollectionクラスのインスタンス
        private int GetFirstColumnIndex()
        {
            // GetFirstColumn returns null when no column is visible, which is mapped to -1, the
            // value that TabToNextCell, TabToPreviousCell and OnGotFocus test for.
            DataGridViewColumn firstColumn =
                this.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            int firstColumnIndex =
                (firstColumn == null ? -1 : firstColumn.Index);
            return firstColumnIndex;
        }
       

        //Rowsプロパティは、
        //RowCollectionクラスのインスタンス
        private int GetFirstRowIndex()
        {
            // Gives -1 when no row is visible; together with GetFirstColumnIndex this keeps the
            // Tab handlers away from an empty grid.
            return this.Rows.GetFirstRow(DataGridViewElementStates.Visible);
        }
       
        #endregion
        #region "行の削除/全ての行の削除"        
        //*************************************************
        // 行削除
        //*************************************************
        public void DeleteRow()
        {
            //行を選択されている場合
            if (this.SelectedRows.Count > 0)
            {
                //再度、行の削除が有効かどうかチェック
                if (this.AllowUserToDeleteRows == true)
                {
                    // Each selected row is removed unless it is the new-row placeholder or
                    // read-only; with AllowUserToDeleteRows off, nothing is removed at all.
                    foreach (DataGridViewRow r in this.SelectedRows)
                    {
                        // 未入力行は削除できない
                        if ((r.IsNewRow == false) && (r.ReadOnly == false))
                        {
                            Rows.RemoveAt(r.Index);
                        }
                    }
                }
            }
            //セルを選択されている場合
            else if (SelectedCells.Count > 0)
            {             
                // With no whole row selected, Delete clears cells instead of removing rows.
                foreach (DataGridViewCell c in this.SelectedCells)
                {
                    // Only editable cells of TextBoxColumnEx columns outside the new row are
                    // cleared; combo box and other column types keep their values.
                    if ((c.OwningRow.IsNewRow == false) && (c.ReadOnly == false) && (this.Columns[c.ColumnIndex] is TextBoxColumnEx))
                    {
                        // Cleared cells get an empty string, not null, and a cut leaves the same
                        // empty strings behind.
                        c.Value = "";
                    }
                }
            }
        }
        //*************************************************
        // 全ての行削除
        //*************************************************
        public void DeleteAllRows()
        {
            // Removes every row at once, without the read-only and new-row checks that DeleteRow
            // makes.
            Rows.Clear();
        }


        
        //*************************************************
        // 行追加
        //*************************************************
        public void AddRow()
        {
            // Any exception from the insert or the add is swallowed and never reaches the caller.
            try
            {
                //参照のみの設定なら追加しない
                if (base.ReadOnly == true)
                {
                    // A read-only grid, or one with AllowUserToAddRows off, gets no row at all,
                    // whatever is selected.
                    return;
                }

                //追加の設定が行なわれていないときは処理をしない
                if (this.AllowUserToAddRows == false)
                {
                    return;
                }
                //行選択で選択した場合、選択した行を含め下に行を挿入
                else if (this.SelectedRows.Count == 1)
                {
                    // A blank row is inserted at the selected row's index, which pushes the
                    // selected row down by one; with several rows selected the else-if chain falls
                    // through to an append at the end.
                    DataGridViewRow r = this.SelectedRows[this.SelectedRows.Count - 1];
                    Rows.Insert(r.Index, new Object[] { });
                }
                //セル選択でひとつのセルを選択した場合、選択セルの上に行を挿入
                else if (this.SelectedCells.Count == 1)
                {
                    // A single selected cell works the same way on that cell's row, so the new row
                    // appears above it; several selected cells give an append instead.
                    DataGridViewCell c = this.SelectedCells[this.SelectedCells.Count - 1];
                    Rows.Insert(c.RowIndex, new Object[] { });
                }
                else
                {
                    //行の最後に行を追加
                    Rows.Add();
                }
            }
            catch
            {
            }
        }
        #endregion
        #region "キーダウン/キーアップ"
        //*************************************************
        // ProcessDataGridViewKeyオーバーライド (KeyDown時に発生）
        //  TABキーとShift+TABキーのみ処理を修正
        //*************************************************
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Tab, Shift+Tab and Enter are taken over here, and the helper's result tells the grid
            // whether the key was handled; every other key keeps the base behaviour.
            switch (e.KeyData)
            {
                case Keys.Tab:
                    return this.TabToNextCell(e.KeyData);
                case Keys.Shift | Keys.Tab:
                    return this.TabToPreviousCell(e.KeyData);
                case Keys.Return:                    
                    return this.ProcessEnterKey(e.KeyData);                    
                default:
                    return base.ProcessDataGridViewKey(e);
            }
        }


        //*************************************************
        // OnKeyDownオーバーライド (KeyDownイベント発生時)
        //  コピー、貼り付け、切り取り、削除、入力変換の切替
        //*************************************************
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, then the shortcuts below; exceptions from any of them
            // are swallowed.
            base.OnKeyDown(e);

            try
            {

                //イベントキー値からキーボード[CTRL + C]ボタン取得

                if ((e.Control == true) && (e.KeyCode == Keys.C))
                {
                    // Ctrl+C copies the selected cells as tab-separated text without header text.
                    CopyCells(false);
                }

                //イベントキー値からキーボード[CTRL + V]ボタン取得
                else if ((e.Control == true) && (e.KeyCode == Keys.V))
                {
                    // Ctrl+V pastes; PasteRows chooses between a row, range or single-cell paste
                    // from the current selection.
                    PasteRows(false);
                }

                //イベントキー値からキーボード[CTRL + X]ボタン取得
                else if ((e.Control == true) && (e.KeyCode == Keys.X))
                {
                    // Ctrl+X copies the same text and then runs DeleteRow, so a cut removes
                    // selected rows or empties selected cells.
                    CopyCells(true);
                }
                //行削除ボタンクリック
                else if (e.KeyCode == Keys.Delete)
                {
                    // The Delete key is matched on KeyCode alone, so it also fires with modifiers
                    // held.
                    this.DeleteRow();  //行削除
                }
                //入力変換ボタンクリック（CTRL + I）
                else if ((e.Control == true) && (e.KeyCode == Keys.I))
                {
                    IMode++;
                    if (IMode > 4)
                    {
                        IMode = 0;
                    }
                    else
                    {
                        // Alignment is set only on steps that land on 1 to 4; wrapping to 0 just
                        // blanks the label.
                        this.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    switch (IMode)
                    {
                        case 0:
                            this.TopLeftHeaderCell.Value = "";
                            break;
                        case 1:
                            this.TopLeftHeaderCell.Value = "0-9";
                            break;
                        case 2:
                            this.TopLeftHeaderCell.Value = "0-B";
                            break;
                        case 3:
                            this.TopLeftHeaderCell.Value = "0-F";
                            break;
                        case 4:
                            this.TopLeftHeaderCell.Value = "[S]";
                            break;

                    }
                }
            }
            catch
            {
            }
        }

        //*************************************************
        // セルのコピー
        //*************************************************
        private void CopyCells(bool Cut)
        {
            // Header text is left out, so the clipboard holds only cell values in the same
            // tab-separated layout that PasteRows reads back.
            ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            if (GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                try
                {
                    // Only the plain text form of the selection is placed on the clipboard, and
                    // passing true keeps it there after the application exits.
                    Clipboard.SetDataObject(GetClipboardContent().GetData(DataFormats.Text), true);

                    //Cut時は切り取る
                    if (Cut)
                    {
                        // The cut step runs only after the clipboard write has succeeded; an
                        // ExternalException from the clipboard skips both the write and the cut.
                        this.DeleteRow();
                    }
                }
                catch (System.Runtime.InteropServices.ExternalException)
                {
                }
            }
        }
        //*************************************************
        // 行のペースト
        //*************************************************
        private void PasteRows(bool insert)
        {
            // Exceptions from any paste path are swallowed, and layout is resumed in the finally
            // block whichever branch ran.
            try
            {
                // A null clipboard string means nothing is pasted.
                string str = sup.GetClipString();
                if (str != null)
                {
                    this.SuspendLayout();
                    // With whole rows selected, pasting starts at column 0 of the topmost selected
                    // row; with several cells selected, the bounding box of the selection is
                    // filled; otherwise pasting starts at the first selected cell.
                    if (this.SelectedRows.Count > 0)
                    {
                        GetClipboardtoAddCell(str, 0);
                    }
                    else if (this.SelectedCells.Count > 1)
                    {
                        GetClipboardtoRange(str);
                    }
                    else
                    {
                        GetClipboardtoAddCell(str, 1);
                    }
                }
            }
            catch { }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Writes tab-separated clipboard lines into consecutive rows, starting at a chosen cell
        /// and adding rows when the grid allows it. Act 0 starts at column 0 of the top selected
        /// row, Act 1 at the first selected cell, and Act 2 first inserts one blank row per line at
        /// the top-left of the selection. In this method x holds the row index and y the column
        /// index.
        /// </summary>
        private void GetClipboardtoAddCell(string str, int Act)
        {
            int x = 0;
            int y = 0;
            char[] charsEnt = { '\n' };
            char[] charsTab = { '\t' };
            if (str == null)
                throw new ArgumentNullException("str");
            Rangeitem r;

            // CRLF is turned into LF before splitting, so both line endings work; one trailing
            // line break is dropped first, so it gives no extra empty line.
            string text = str.Replace("\r\n", "\n");
            // Example: the text "1\t2\r\n3\t4\r\n" becomes "1\t2\n3\t4" and splits into two lines.
            if (text.EndsWith("\n"))
            {
                text = text.Substring(0, text.Length - 1);
            }
            string[] lines = text.Split(charsEnt);

            switch (Act)
            {
                case 0:
                    r = GetRange();
                    x = r.MinY;
                    y = 0;
                    break;
                case 1:
                    // PasteRows reaches this case only when at most one cell is selected.
                    x = this.SelectedCells[0].RowIndex;     // 縦
                    y = this.SelectedCells[0].ColumnIndex;  // 横
                    break;
                case 2:
                    r = GetRange();
                    x = r.MinY;
                    y = r.MinX;
                    // Inserting lines.Length blank rows at the top row shifts the existing rows
                    // down, so the paste lands in fresh rows; the current cell is then placed on
                    // the first of them.
                    this.Rows.Insert(x, lines.Length);
                    this.CurrentCell = this[y, x];
                    break;
            }
            // endRow counts the new-row placeholder when AllowUserToAddRows is on, so endRow - x
            // is then the number of ordinary rows from x onward.
            int endRow = this.RowCount - 1;

            if (this.AllowUserToAddRows && endRow - x < lines.Length)
            {
                // Adds just enough rows for every line. Example: four ordinary rows plus the new
                // row give endRow 4; pasting three lines at x 3 finds 4 - 3 = 1 usable row and
                // adds 3 - 1 = 2, so rows 3 to 5 take the lines and the new row moves to 6.
                base.Rows.Add(lines.Length - (endRow - x));
                // The current cell is put back on the start cell after the rows are added, and
                // endRow is read again as the loop's bound.
                this.CurrentCell = this[y, x];
                endRow = this.RowCount - 1;
            }
            for (int i = 0; i < lines.Length; i++)
            {
                // Without AllowUserToAddRows no rows are added, and lines beyond the last row are
                // dropped by returning here.
                if (endRow < x)
                {
                    return;
                }
                // Each line is split on tabs into values for columns y, y + 1 and onward.
                string[] cols = lines[i].Split(charsTab);
                for (int j = 0; j < cols.Length; j++)
                {
                    // A value is written only when its column exists, is a TextBoxColumnEx and the
                    // target cell is editable; values past the last column are dropped, and other
                    // column types are skipped without shifting the rest of the line.
                    if (j + y < this.Columns.Count && this.Columns[j + y] is TextBoxColumnEx && !this[j + y, x].ReadOnly)
                    {
                        TextBoxColumnEx col = (TextBoxColumnEx)this.Columns[j + y];
                        // The text is passed through GetPermitedString with the column's
                        // RestrictionPattern and Length before it is stored.
                        cols[j] = sup.GetPermitedString(col.RestrictionPattern, col.Length, cols[j]);
                        this[j + y, x].Value = cols[j];
                    }
                }
                // Moves to the next row for the next line, whether or not any of this line's
                // values were written.
                x++;
            }
            return;
        }

        /// <summary>
        /// Fills the rectangle spanned by the selected cells from the clipboard's tab-separated
        /// lines; data larger than the rectangle is cut off, and editable text-box cells the data
        /// does not reach are emptied. Every cell inside the rectangle is handled, even one that
        /// was not selected. Example: a 3-column by 2-row selection and the text "1\t2" give 1 and
        /// 2 in the first two cells of the top row and empty strings in the other four.
        /// </summary>
        private void GetClipboardtoRange(string str)
        {
            char[] charsEnt = { '\n' };
            char[] charsTab = { '\t' };
            if (str == null)
                throw new ArgumentNullException("str");
            //貼り付け
            int minX, maxX, minY, maxY;

            // The rectangle's bounds come from GetRange, so at least one cell must be selected.
            Rangeitem r = GetRange();
            minY = r.MinY;
            maxY = r.MaxY;
            minX = r.MinX;
            maxX = r.MaxX;

            // A trailing line break is kept here, unlike in GetClipboardtoAddCell, so "1\t2\r\n"
            // splits into "1\t2" and an empty line; the empty line counts as a line with one empty
            // value for the second row.
            string[] lines = str.Replace("\r\n", "\n").Split(charsEnt);

            //貼り付け行だけ行を追加
            if (this.Rows[minY].IsNewRow || this.Rows[maxY].IsNewRow)
            {
                // When the selection touches the new-row placeholder, one row is added so that
                // index becomes an ordinary row that can hold values, and the current cell is set
                // again on the top-left corner.
                this.Rows.Add();
                this.CurrentCell = this[minX, minY];
            }
            //行移動
            for (int i = minY; i <= maxY; i++)
            {
                // Cells on the new-row placeholder get Selected false and all other handled cells
                // get Selected true, so after the paste the rectangle outside the new row is shown
                // as selected.
                bool fl = true;
                if (this.Rows[i].IsNewRow == true)
                {
                    fl = false;
                }
                // Rows within the clipboard data take its values; rows beyond it go to the else
                // branch below and are emptied.
                if (lines.Length > i - minY)
                {
                    // The line index is the row's offset from the top row, and within a line the
                    // value index is the column's offset from the left column.
                    string[] cols = lines[i - minY].Split(charsTab);
                    //列移動
                    //貼り付けセットが選択セルより大きい場合外れた列は無視する
                    for (int j = minX; j <= maxX; j++)
                    {
                        //貼り付け選択範囲セルが編集不可でなく、列が TextBoxColumnEx 型なら
                        if ((!this[j, i].ReadOnly) && (this.Columns[j] is TextBoxColumnEx))
                        {
                            //セルの選択範囲内に貼り付けセルが存在する
                            if (cols.Length > j - minX)
                            {
                                // TextBoxColumnEx 型へキャスト
                                TextBoxColumnEx col = (TextBoxColumnEx)this.Columns[j];

                                //制限項目($パターン)を調べて、変換する
                                this[j, i].Value = sup.GetPermitedString(col.RestrictionPattern, col.Length, cols[j - minX]);
                            }
                            else
                            {
                                //貼り付けセットに存在しない場所は初期化
                                this[j, i].Value = "";
                            }
                            //変更反映
                            this[j, i].Selected = fl;
                        }
                    }
                }
                else
                {
                    //貼り付けが行を超えていた場合、行移動初期化
                    for (int j = minX; j <= maxX; j++)
                    {
                        //貼り付け選択範囲セルが編集不可でなく、列が TextBoxColumnEx 型なら
                        if ((!this[j, i].ReadOnly) && (this.Columns[j] is TextBoxColumnEx))
                        {
                            //貼り付けセットに存在しない場所は初期化
                            this[j, i].Value = "";
                            //変更反映
                            this[j, i].Selected = fl;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 選択されているセルの範囲を取得します。
        /// </summary>
        /// <returns>選択範囲の、Rangeitem</returns>
        private Rangeitem GetRange()
        {
            // All four bounds start at the first selected cell, so the method needs at least one
            // selected cell.
            Rangeitem Range = new Rangeitem();
            Range.MaxX = this.SelectedCells[0].ColumnIndex;        //初期化
            Range.MinX = this.SelectedCells[0].ColumnIndex;        //初期化
            Range.MaxY = this.SelectedCells[0].RowIndex;           //初期化
            Range.MinY = this.SelectedCells[0].RowIndex;           //初期化

            int y, x;
            // Widens the bounds to take in every selected cell; the else-if is enough because a
            // value above MaxX can never also be below MinX.
            foreach (DataGridViewCell c in this.SelectedCells)
            {
                y = c.RowIndex;
                x = c.ColumnIndex;
                if (Range.MaxX < x)
                {
                    Range.MaxX = x;
                }
                else if (Range.MinX > x)
                {
                    Range.MinX = x;
                }
                if (Range.MaxY < y)
                {
                    Range.MaxY = y;
                }
                else if (Range.MinY > y)
                {
                    Range.MinY = y;
                }
            }
            // Returns the bounding box, which also covers unselected cells when the selection is
            // not rectangular.
            return Range;
        }

        #endregion
        #region "窓の回数"
        //最初のフォーカス時
        //最初のタブ位置へ移動する
        protected override void OnGotFocus(EventArgs e)
        {
            // On the first focus only, and only when a visible column and row exist, the current
            // cell moves to the current or first cell if that cell can take a tab stop, and
            // otherwise to the next one that can.
            if (!this._Init)
            {
                if ((this.GetFirstColumnIndex() != -1) && (this.GetFirstRowIndex() != -1))
                {
                    this.CanTabToNextCell(false);
                }
            }
            this._Init = true;
            base.OnGotFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // With Ctrl held, the base mouse-down handling is skipped, so a Ctrl+click neither
            // changes the selection nor raises MouseDown.
            if ((ModifierKeys & Keys.Control) != Keys.Control)
            {
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Stores the column and row to outline and repaints; passing a null column removes the
        /// outline on the next paint.
        /// </summary>
        public void Search(DataGridViewColumn rg, int rIndex)
        {
            _dgvColm = rg;
            _rowIndex = rIndex;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The outline is drawn after the base paint so that it lies over the cells.
            base.OnPaint(e);

            

            //何か値があれば
            if (_dgvColm != null)
            {
                using (Pen p = new Pen(Color.Cyan, 1f))
                {

                    Rectangle rect;
                    // A row index of -1 outlines the column header cell with a 2-pixel pen; any
                    // other value outlines the whole displayed column with a 1-pixel pen.
                    if (_rowIndex == -1)
                    {
                        p.Width = 2f;
                        // Row -1 makes GetCellDisplayRectangle return the header cell's rectangle,
                        // taken from the grid that owns the column.
                        rect = _dgvColm.DataGridView.GetCellDisplayRectangle(_dgvColm.HeaderCell.ColumnIndex, _rowIndex, false);
                        // Inflate(1, -1) widens the rectangle by 1 pixel on the left and right and
                        // shrinks it by 1 pixel at the top and bottom.
                        rect.Inflate(1, -1);
                    }
                    else
                    {
                        rect = _dgvColm.DataGridView.GetColumnDisplayRectangle(_dgvColm.HeaderCell.ColumnIndex, false);
                    }
                    e.Graphics.DrawRectangle(p, rect);
                }
            }

        }
        /// <summary>
        /// Marking Enter as an input key lets the grid receive it in its own key handling instead
        /// of having it preprocessed as a dialog key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // エンターキーで特定動作を割り当て
            if (keyData == Keys.Return)
                return true;
            return base.IsInputKey(keyData);
        }

        protected override bool ProcessDialogKey(Keys KeyData)
        {
            // エンターキーで特定動作を割り当て
            if (KeyData == Keys.Return)
            {
                // Enter on the dialog-key path gets the same handling as in
                // ProcessDataGridViewKey, and its result is returned without calling the base.
                return this.ProcessEnterKey(KeyData);
            }

            return base.ProcessDialogKey(KeyData);
        }
        #endregion
        #region "入力変換処理"
        //大量データ入力向けに、エンターキーで値を変換して次の行のセルへ移す
        public bool ProcessEnterKey(Keys keyData)
        {
            // Returns true, after running SPInput with the current mode, only when there is a
            // current cell and a row, including the new-row placeholder, lies below it. Example:
            // three ordinary rows and the new row give endRow 3, so Enter on row 2 still runs
            // SPInput. On the last row, or with no current cell, the method returns false and does
            // nothing.
            int endRow;
            if (keyData == (Keys.Return))
            {
                // 末尾行か、末尾行+最終行チェック時に最終行の場合は抜ける
                endRow = this.RowCount - 1;
                if (this.CurrentCell == null)
                {
                    return false;
                }
                if ((this.CurrentCell.RowIndex + 1) <= endRow)
                {
                    // 既存ラインならエンターキー
                    SPInput(this.IMode);
                    return true;
                }
                if ((this.Rows[this.CurrentCell.RowIndex].IsNewRow == true))
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the Enter-key input step for the current cell. It commits the pending edit, checks
        /// the value and, in modes 1 to 3, counts it up by one in the mode's base. If every check
        /// passes, the result (or the unchanged value in mode 4) is written into the same column
        /// one row down, and that cell becomes current. Any failed check returns before the move.
        /// </summary>
        private void SPInput(int argType)
        {
            string Str;
            int Col, Row;
            bool Flg = false;
            try
            {
                //セル移動（NULLチェック)
                Col = this.CurrentCell.ColumnIndex;
                Row = this.CurrentCell.RowIndex;

                if ((Col == -1) || (Row == -1)) //
                {
                    return;
                }

                //CellValueChangedだとキー操作する必要があるのでここに書く
                //値の修正終了時にCellValueChanged走る。
                if (this.IsCurrentCellDirty == true)
                {
                    // Committing first makes CurrentCell.Value hold the text just typed, since the
                    // value is read from the cell and not from the editing control.
                    this.CommitEdit((DataGridViewDataErrorContexts.Commit));
                }

                if (this.CurrentCell.Value == null)
                {
                    return;
                }

                //Selected 入力方法
                //Check Column Name
                if ((this.Columns[Col] is TextBoxColumnEx))
                {
                    if (this.CurrentCell.Value == null)
                    {
                        return;
                    }
                    Str = this.CurrentCell.Value.ToString();
                }
                else
                {
                    // Columns that are not TextBoxColumnEx are read as combo box cells; a cell of
                    // any other type throws on the cast, and the catch below ends the method.
                    if (((DataGridViewComboBoxCell)this[Col, Row]).Value == null)
                    {
                        return;
                    }
                    Str = ((DataGridViewComboBoxCell)this[Col, Row]).Value.ToString();
                }

                //Check Value
                if (Str.Length > 0)
                {
                    if ((Col != -1))
                    {
                        //Check ReadOnly
                        if (this[Col, Row].ReadOnly == true)
                        {
                            return;
                        }
                        // Modes 1 to 3 apply only to TextBoxColumnEx columns; the value is counted
                        // up first, and the result is then checked against the column before it
                        // may be written.
                        if ((1 <= argType) && (argType <= 3))
                        {
                            //n進表記のチェック
                            if ((!(this.Columns[Col] is TextBoxColumnEx)))
                            {
                                return;
                            }
                            TextBoxColumnEx IColumn = (TextBoxColumnEx)this.Columns[Col];
                            //n進化表記
                            Str = addHex(argType, Str, IColumn.RestrictionPattern);

                            // addHex returns "-1" when counting fails, which leaves Flg false so
                            // that nothing is written.
                            if (Str != "-1")
                            {
                                Flg = true;
                            }

                            //データ型をＣＨＥＣＫ
                            int iValue = sup.CheckDataType(Str, IColumn.RestrictionPattern);

                            // A non-zero result from the TextSupport type check is treated as a
                            // rejection, and the method stops without moving.
                            if (iValue != 0)
                            {
                                return; //変更無し
                            }

                            //ＭＡＸ長さをＣＨＥＣＫ
                            if (IColumn.Length > 0)
                            {
                                //長さ 規定長さよりもはみだしの場合
                                if (Str.Length > IColumn.Length)
                                {
                                    // When Length is positive, a result longer than Length is
                                    // rejected the same way. Example: with Length 3, a count that
                                    // goes from 999 to 1000 gives four characters and is not
                                    // written.
                                    iValue = 1;
                                }

                                //データ型をＣＨＥＣＫ
                                if (iValue != 0)
                                {
                                    return;
                                }
                            }

                            // The last check matches the counted text against the character set
                            // for the mode and pattern in CheckDataType.
                            if ((this.CheckDataType(argType, Str, IColumn.RestrictionPattern) == false))
                            {
                                return; //変更無し
                            }
                        }
                        else if (argType == 4)
                        {
                            // Mode 4 skips the counting and the checks and copies the value as it
                            // is.
                            Flg = true;
                        }
                        else
                        {
                            // Mode 0 and any other value write nothing, so Enter then only commits
                            // the edit, yet it is still reported as handled.
                            Flg = false;
                        }
                        if ((Flg == true))
                        {
                            Flg = false;

                            //テーブルの行の数が足りないチェック
                            if (this.Rows[this.CurrentCell.RowIndex + 1].IsNewRow == true)
                            {
                                // If the row below is the new-row placeholder, a row is added
                                // first so that the value goes into an ordinary row;
                                // ProcessEnterKey has already made sure a row exists below.
                                this.Rows.Add();
                            }
                            // 該当行へ移動
                            if (this.Columns[Col] is DataGridViewComboBoxColumn)
                            {
                                // Setting CurrentCell one row down ends the edit of the old cell,
                                // and the value is then stored in the new current cell.
                                this.CurrentCell = this.Rows[Row + 1].Cells[Col];
                                this.CurrentCell.Value = Str;
                            }
                            else
                            {
                                this.CurrentCell = this.Rows[this.CurrentCell.RowIndex + 1].Cells[this.CurrentCell.ColumnIndex];
                                this.CurrentCell.Value = Str;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        //**********************************************
        /// <summary>
        /// n進数での値の加算（＋１）
        /// </summary>
        /// <param name="argType">変換タイプ</param>
        /// <param name="argStr">変換文字列</param>
        /// <param name="argPattern"></param>
        /// <returns></returns>
        private string addHex(int argType, string argStr, int argPattern)
        {
            // Adds one to argStr as a digit string in base 10, 12 or 16 for argType 1, 2 or 3,
            // keeps its width and grows by one digit only when a carry runs off the top; any
            // exception gives "-1". The string is reversed so that the lowest digit comes first,
            // then one is added there and carried while a digit passes the base's largest digit.
            string[] wBuf = null;
            string StringData;
            string Bef;
            bool Carry;
            int WKRadix_H;
            int Type = 0;
            // DKind is filled by GetDataType and later handed to AddHeder for the results of Types
            // 1 and 2.
            StringCheck.DataKind DKind = new StringCheck.DataKind();

            int X, i, w, Val;
            string cnv;

            try
            {
                //10進16進自動判別
                int sType = sup.GetDataType(argStr.ToUpper(), ref DKind);

                // Type 1 is chosen only when GetDataType reports 1 and argPattern is 4 to 6, and
                // Type 2 whenever it reports 2; every other case treats the text as plain digits,
                // Type 0.
                switch (sType)
                {
                    case 1:   //16進数表記

                        if ((argPattern >= 4) & (argPattern <= 6))
                        {
                            Type = 1;
                        }
                        break;
                    case 2:   //10進B表記

                        Type = 2;
                        break;

                }

                switch (Type)
                {
                    case 1:
                        // Types 1 and 2 pass the text through StringCheck.FilterLenData before
                        // reversing it, and Type 1 also through ChangeStationString on the
                        // upper-cased result.
                        StringData = NORREVO.Common.StringCheck.FilterLenData(argStr);
                        StringData = sup.StrReverse(StringData);
                        StringData = NORREVO.Common.StringCheck.ChangeStationString(StringData.ToUpper(), true);
                        break;
                    case 2:
                        StringData = NORREVO.Common.StringCheck.FilterLenData(argStr);
                        StringData = sup.StrReverse(StringData);

                        break;
                    default:
                        DKind = 0;   //未知の値
                        // Plain text is reversed as typed, so its lowest digit sits at index 0.
                        StringData = sup.StrReverse(argStr);

                        break;
                }

                //反転したデータの長さ取得
                Bef = StringData;
                // wBuf gets one slot more than the text has characters, to hold a carry out of the
                // top digit; that slot stays empty when there is no carry.
                X = Bef.Length;   //文字列の長さ 
                // Ｘの配列に変換する
                wBuf = new string[X + 1];
                //基数設定

                switch (argType)
                {
                    // WKRadix_H is the largest digit allowed: 9 for decimal, 11 (B) for base 12
                    // and 15 (F) for hexadecimal.
                    case 2:
                        WKRadix_H = 11;
                        break;
                    case 3:
                        WKRadix_H = 15;
                        break;
                    default:
                        WKRadix_H = 9;
                        break;
                }

                // Carry starts true because adding one acts as a carry into the lowest digit.
                Carry = true;   //繰り上げ状態
                //最後のバッファまで繰り上げが残っている場合は "0" から加算
                for (w = 0; w <= X; w++)
                {
                    cnv = "";

                    //変換文字列を取得
                    if (Bef.Length <= w)
                    {
                        // Past the last character, a pending carry starts from "0", so the top
                        // slot becomes "1"; without a carry it stays empty.
                        if (Carry == true)
                        {
                            cnv = "0";
                        }
                    }
                    else
                    {
                        // One character is taken per position, lowest first.
                        cnv = Bef.Substring(w, 1);    //１文字分を切り出し
                    }

                    //繰り上げ中の場合
                    if (Carry == true)
                    {
                        //16進数から10進数へ変換
                        i = int.Parse(cnv, System.Globalization.NumberStyles.AllowHexSpecifier);
                        // Each digit is read as hexadecimal whatever the mode, so A and B parse in
                        // base 12 mode; a character that is not a hex digit throws, and the method
                        // returns "-1".
                        cnv = i.ToString();
                        //10進数計算
                        Val = int.Parse(cnv) + 1;

                        //基数を超えた場合は桁上げ
                        if (Val > WKRadix_H)
                        {
                            // A digit that passes WKRadix_H becomes 0 and the carry moves to the
                            // next position. Example in mode 3: "0F" reversed is "F0"; F is 15 and
                            // 16 passes 15, so it becomes 0 with a carry, the 0 becomes 1, and the
                            // slots join to "10".
                            Carry = true;
                            wBuf[w] = "0";
                        }
                        else
                        {
                            //16進数変換
                            cnv = Val.ToString("X");
                            // Otherwise the new digit is written in upper-case hexadecimal form
                            // and the carry ends. Example in mode 1 with plain text: "0099"
                            // reversed is "9900"; both 9s become 0 with a carry, the next 0
                            // becomes 1, the last 0 is copied, and the joined result is "0100".
                            wBuf[w] = cnv;
                            Carry = false;
                        }
                    }
                    else
                    {
                        // Once the carry has ended, the remaining characters are copied unparsed,
                        // so only the digits the carry reached must be valid hex digits.
                        wBuf[w] = cnv;
                    }
                }

                //文字の連結
                Bef = "";
                // Joins the slots from the top one down, which reverses the string back; an empty
                // top slot adds nothing. Example: "99" in mode 1 fills the slots with 0, 0 and 1
                // and joins to "100".
                for (i = X + 1; i > 0; i--)
                {
                    Bef = Bef + wBuf[i - 1];
                }

                //入力時にヘッダが付いていた場合の処理
                switch (Type)
                {
                    // Types 1 and 2 hand the counted result and DKind to AddHeder; plain text is
                    // returned as counted.
                    case 1:
                        Bef = NORREVO.Common.StringCheck.AddHeder(Bef, DKind);
                        break;
                    case 2:
                        Bef = NORREVO.Common.StringCheck.AddHeder(Bef, DKind);
                        break;
                }
            }
            catch
            {
                // Any exception, whether from parsing a digit or from the StringCheck or
                // TextSupport helpers, yields "-1", which SPInput treats as a failed count.
                cnv = "-1";
                return cnv;
            }
            return Bef;
        }
        #endregion
        #region "規定外データCHECK"
        //*********************************************
        // 値のRegularExpressionsチェック
        //
        //  argSt   :チェック対象の文字列
        //  argType :入力変換タイプ
        //  argPattern: パターン及びＭＡＸ長さ
        //*********************************************
        private bool CheckDataType(int argType, string argSt, int argPattern)
        {
            // Returns true when the text matches the character set for its detected form or for
            // the input mode; every branch of the second switch sets the match.
            Match m = null;
            int dType = 0;
            //データ形式の判定
            int iValue = sup.GetDataType(argSt);

            // Form 1 with argPattern 4 to 6, and form 2 in mode 1, are checked after
            // FilterLenData; any other form with argPattern 4 or 5 is checked as typed against
            // digits, a, b, * and #.
            switch (iValue)
            {
                case 1:   //16進数表記値の場合
                    if ((argPattern >= 4) & (argPattern <= 6))
                    {
                        dType = 1;
                    }
                    break;
                case 2:   //10進B表記値の場合
                    if (argType == 1)
                    {
                        dType = 2;
                    }
                    break;
                default: //符号付き10進数値の場合

                    if ((argPattern == 4) || (argPattern == 5))
                    {
                        dType = 3;
                    }
                    break;
            }

            switch (dType)
            {
                case 1:
                    m = Regex.Match(StringCheck.FilterLenData(argSt), "^[0-9abAB*#]+$");
                    break;
                case 2:
                    m = Regex.Match(StringCheck.FilterLenData(argSt), "^[0-9]+$");
                    break;
                case 3:
                    m = Regex.Match(argSt, "^[0-9abAB*#]+$");
                    break;
                default:
                    // When no special case applies, the mode decides: mode 1 allows digits only,
                    // mode 2 digits plus a and b, and any other mode hexadecimal digits. Example:
                    // "1F" passes in mode 3 and fails in modes 1 and 2.
                    if (argType == 1)
                    {
                        //10進数
                        m = Regex.Match(argSt, "^[0-9]+$");
                    }
                    else if (argType == 2)
                    {
                        //12進数
                        m = Regex.Match(argSt, "^[0-9abAB]+$");
                    }
                    else
                    {
                        //16進数表記値
                        m = Regex.Match(argSt, "^[a-fA-F0-9]+$");
                    }
                    break;
            }
            // Each pattern is anchored at both ends and needs at least one character, so a
            // non-zero match length means the whole text matched; an empty string never passes.
            if (m.Length > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region "カレントセルの変更"

        /// <summary>
        /// Gives the next visible column in the same row, or the first visible column of the next
        /// row when the current column is the last one; past the last row it wraps to row 0.
        /// Example: with visible columns 0 to 2 and five rows, (2, 4) gives (0, 0).
        /// </summary>
        private Point GetNextTabPosition(Point currentCellAddress)
        {
            Point position = new Point(-1, -1);
            int nextColumnIndex = -1;
            // The test uses the grid's CurrentCellAddress, not the parameter, so with no current
            // cell the next column is never looked up and the result always moves on to the next
            // row.
            if (this.CurrentCellAddress.X != -1)
            {
                //編集対象の列の次のセルを取得
                DataGridViewColumn nextColumn = this.Columns.GetNextColumn(this.Columns[currentCellAddress.X], DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                if (nextColumn != null)
                    nextColumnIndex = nextColumn.Index;
            }

            if (nextColumnIndex == -1)
            {
                position.X = this.GetFirstColumnIndex();
                position.Y = currentCellAddress.Y + 1;
                // Rows.Count includes the new-row placeholder, so that row can be a tab target
                // like any other.
                if (this.Rows.Count <= position.Y)
                {
                    position.Y = 0;
                }
            }
            else
            {
                position.X = nextColumnIndex;
                position.Y = currentCellAddress.Y;
            }
            return position;
        }

        /// <summary>
        /// Moves the current cell to the next cell that can take a tab stop and returns true. When
        /// the search wraps back to the start of the grid, it instead hands focus to the next
        /// control on the form and returns false. With next false, the start cell itself is tested
        /// first, which is how OnGotFocus lands on the first usable cell.
        /// </summary>
        private bool CanTabToNextCell(bool next)
        {
            //無限ループ防止用
            bool breakFlg = false;
            // A grid with TabStop off never moves its current cell here.
            if (!this.TabStop)
                return false;
            Point nextPosition;
            // The search starts at the current column and row, except that a column index of 0 or
            // less starts at the first visible column and a row index of 0 or less starts at row
            // 0.
            int x = this.GetFirstColumnIndex(), y = 0;
            Point nowCellAddress = CurrentCellAddress;
            // Negative addresses (no current cell) fall back to the first visible column and row 0,
            // so a tab with no current cell starts from there.
            if (nowCellAddress.X > 0)
            {
                nowCellAddress = CurrentCellAddress;
                x = nowCellAddress.X;
            }
            nowCellAddress = CurrentCellAddress;
            if (nowCellAddress.Y > 0)
            {
                y = CurrentCellAddress.Y;
            }
            // The current cell is set to the start cell before the search, so it has already moved
            // there even if focus then leaves the grid.
            CurrentCell = this[x, y];
            nowCellAddress = CurrentCellAddress;
            // A cell ends the search when its column is not a TextBoxColumnEx, or when the
            // column's TabStop is on and the cell either does not implement ISupportTabStop or has
            // its own TabStop on.
            do
            {
                //次のコントロールを取得
                if (next)
                {
                    nextPosition = this.GetNextTabPosition(nowCellAddress);
                }
                else
                {
                    nextPosition = nowCellAddress;
                }
                //テキストボックスカラムの場合
                if (this.Columns[nextPosition.X] is TextBoxColumnEx)
                {
                    ISupportTabStop Column = (TextBoxColumnEx)this.Columns[nextPosition.X];
                    if (Column.TabStop)
                    {
                        ISupportTabStop Cell = this.Rows[nextPosition.Y].Cells[nextPosition.X] as ISupportTabStop;
                        if (Cell != null)
                        {
                            if (Cell.TabStop)
                            {
                                breakFlg = true;
                            }
                        }
                        else
                        {
                            breakFlg = true;
                        }
                    }
                }
                else
                {
                    breakFlg = true;
                }
                //一つもない場合は他へ移動しようとする
                if ((next) && (((nextPosition.X <= nowCellAddress.X) && (nextPosition.Y <= nowCellAddress.Y))))
                {
                    //フォーカスがどこにも移動できない場合カレントを変更しない。
                    Form form = this.FindForm();
                    // Reached when the next position is at or before the current one in both
                    // column and row, which happens when the search wraps from the last cell to
                    // the start; for example, the last column of the last row leads to (first
                    // column, 0), so focus leaves the grid even if that cell could take a tab
                    // stop.
                    if (form != null)
                    {
                        form.SelectNextControl(this, true, true, true, true);
                    }
                    return false;
                }
                // Every pass after the first advances, so with next false a start cell that cannot
                // take a tab stop is stepped past.
                next = true;
                nowCellAddress = nextPosition;
            } while (!breakFlg);
            // Only the final position is made current; the cells passed over during the search are
            // never selected.
            this.SuspendLayout();
            this.CurrentCell = this.Rows[nextPosition.Y].Cells[nextPosition.X];
            this.ResumeLayout();
            return true;
        }

        //Tabキーを押した時の処理コード
        //KeyDownのコントロールの後に、TabKeyの処理を入れる
        private bool TabToNextCell(Keys keyData)
        {
            try
            {
                // A grid with no visible column or row leaves Tab unhandled.
                if ((this.GetFirstColumnIndex() == -1) || (this.GetFirstRowIndex() == -1))
                {
                    return false;
                }
                return this.CanTabToNextCell(true);
            }
            catch
            {
                // Any exception during the search still reports the key as handled.
                return true;
            }
        }
        #endregion
        #region "戻り位置の変更"
        /// <summary>
        /// Works like GetNextTabPosition in reverse: the previous visible column in the same row,
        /// or else the last visible column of the row above, wrapping from row 0 to the last row,
        /// which may be the new-row placeholder.
        /// </summary>
        private Point GetPreviousTabPosition(Point currentCellAddress)
        {
            Point position = new Point(-1, -1);
            int nextColumnIndex = -1;
            if (this.CurrentCellAddress.X != -1)
            {
                //編集対象の列の前のセルを取得
                DataGridViewColumn nextColumn = this.Columns.GetPreviousColumn(this.Columns[currentCellAddress.X], DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                if (nextColumn != null)
                    nextColumnIndex = nextColumn.Index;
            }
            //前の列がない場合は1行上の最終列へ
            if (nextColumnIndex == -1)
            {
                position.X = this.GetLastColumnIndex();
                position.Y = currentCellAddress.Y - 1;
                //先頭行を超えた場合は最後の行へ
                if (position.Y < 0)
                {
                    position.Y = this.Rows.Count - 1;
                }
            }
            else
            {
                position.X = nextColumnIndex;
                position.Y = currentCellAddress.Y;
            }
            return position;
        }

        /// <summary>
        /// Moves backward to the nearest cell that can take a tab stop, using the same cell test as
        /// CanTabToNextCell, or gives focus to the previous control on the form when the search
        /// wraps past the first cell. There is no start-cell fallback: with no current cell the
        /// address is (-1, -1), and the first step gives the last column of the last row, which
        /// counts as a wrap, so Shift+Tab then leaves the grid.
        /// </summary>
        private bool CanTabToPreviousCell()
        {
            bool breakFlg = false;
            Point nextPosition;
            Point nowCellAddress = this.CurrentCellAddress;

            do
            {
                nextPosition = this.GetPreviousTabPosition(nowCellAddress);
                if (this.Columns[nextPosition.X] is TextBoxColumnEx)
                {
                    ISupportTabStop Column = (TextBoxColumnEx)this.Columns[nextPosition.X];
                    if (Column.TabStop)
                    {
                        ISupportTabStop Cell = this.Rows[nextPosition.Y].Cells[nextPosition.X] as ISupportTabStop;
                        if (Cell != null)
                        {
                            if (Cell.TabStop)
                            {
                                breakFlg = true;
                            }
                        }
                        else
                        {
                            breakFlg = true;
                        }
                    }
                }
                else
                {
                    breakFlg = true;
                }
                // A position at or after the current one in both column and row means the search
                // wrapped from the first cell to the end.
                if ((nextPosition.X >= nowCellAddress.X) && (nextPosition.Y >= nowCellAddress.Y))
                {
                    Form form = this.FindForm();
                    if (form != null)
                    {
                        form.SelectNextControl(this, false, true, true, true);
                    }
                    return false;
                }
                nowCellAddress = nextPosition;
            } while (!breakFlg);
            // Only the final position is made current.
            CurrentCell = Rows[nextPosition.Y].Cells[nextPosition.X];
            return true;
        }

        private int GetLastColumnIndex()
        {
            //Columnsプロパティは、ColumnCollectionクラスのインスタンス
            DataGridViewColumn lastColumn = this.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            // Gives -1 when no column is visible; GetPreviousTabPosition uses the result as the
            // column when it moves up a row.
            int lastColumnIndex = (lastColumn == null ? - 1 : lastColumn.Index);
            return lastColumnIndex;
        }

        /// <summary>
        /// Gives the index of the last visible row, or -1 when no row is visible.
        /// </summary>
        private int GetLastRowIndex()
        {
            //Rowsプロパティは、RowCollectionクラスのインスタンス
            return this.Rows.GetLastRow(DataGridViewElementStates.Visible);
        }

        //Shift+Tabキーを押した時の処理コード
        private bool TabToPreviousCell(Keys keyData)
        {
            try
            {
                // A grid with no visible column or row leaves Shift+Tab unhandled.
                if ((this.GetFirstColumnIndex() == -1) || (this.GetFirstRowIndex() == -1))
                {
                    return false;
                }
                return this.CanTabToPreviousCell();
            }
            catch
            {
                // Any exception during the backward search still reports the key as handled.
                return true;
            }
        }
        #endregion
    }
}
