/*
 * The editing control DataGridView uses for TextBoxCellEx cells, applying the rules of the owning
 * TextBoxColumnEx while the user types. OnGotFocus finds the current column in the GridViewEx,
 * keeps it in column and copies its Length into MaxLength. OnChar, OnPaste and OnTextChanged then
 * filter and convert text against column.RestrictionPattern. WndProc sends WM_CHAR and WM_PASTE to
 * these methods.
 */
using System;
using System.Windows.Forms;
using NORREVO.Common;
using sup = MAT.Application.TextSupport;

namespace MAT.Application
{
    /// <summary>
    /// DataGridView上でTextBoxを編集するためのControl
    /// </summary>
    /// <remarks>編集中のイベント処理を実行するため処理です。</remarks>
    class TextBoxEditingControlEx : DataGridViewTextBoxEditingControl
    {

        public override string Text
        {
            get
            {

                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        #region イベント処理
        /// <summary>
        /// KeyPressイベント
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// KeyDownイベント
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }
        protected virtual void OnChar(KeyPressEventArgs e)
        {
            try
            {
                if (Char.IsControl(e.KeyChar))
                {
                    return;
                }
                // Until OnGotFocus has set column, this access throws; the catch leaves e
                // unhandled, so the character is accepted.
                if ((column.RestrictionPattern != -1))
                {
                    if (sup.Filter(column.RestrictionPattern, e.KeyChar, false) == false)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Pasteイベント
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPaste(System.EventArgs e)
        {
            try
            {
                string clp = sup.GetClipString();
                if (clp != null)
                {

                    // Merges the clipboard into the current selection and filters the result for
                    // the column's pattern and MaxLength. If column is not set yet, the catch
                    // leaves the text as it was.
                    this.Text = sup.GetPermitedString(column.RestrictionPattern, this.MaxLength, sup.StrJoin(
                                this.MaxLength, this.Text, clp, this.SelectionStart, this.SelectionLength));
                    this.SelectionStart = this.Text.Length;
                }
            }
            catch
            {
            }
        }
        #endregion



        /// <summary>
        /// TextBoxEditingControlExクラスのインスタンスを初期化します。
        /// </summary>
        public TextBoxEditingControlEx()
        {

        }

        /// <summary>
        /// Set only in OnGotFocus and kept until the next focus, so it reflects the column that was
        /// current at that moment.
        /// </summary>
        private TextBoxColumnEx column;

        /// <summary>
        /// Getfocus event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(System.EventArgs e)
        {
            try
            {
                // The cast fails for grids other than GridViewEx. The catch then also skips
                // base.OnGotFocus, so GotFocus handlers are not raised and MaxLength is not set.
                GridViewEx EvDGV = (GridViewEx)this.EditingControlDataGridView;
                int CRIdx = EvDGV.CurrentCell.ColumnIndex;
                column = (TextBoxColumnEx)EvDGV.Columns[CRIdx];
                this.MaxLength = column.Length;
                base.OnGotFocus(e);
            }
            catch
            {
                //エラー対応によるMsgboxは行わず、処理をスルー
            }
        }

        /// <summary>
        /// VisibleChangedイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {

            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// PreviewKeyDownイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                // The caret position is kept across the Text assignments below.
                int iStPos = this.SelectionStart;
                if (column.RestrictionPattern == (int)StringCheck.KeyPressPtn.TOP_80 
                        || column.RestrictionPattern == (int)StringCheck.KeyPressPtn.BOT_80)
                {
                    // Unlike TextBoxEX, TOP_80 and BOT_80 also uppercase the text before
                    // converting.
                    this.Text = NORREVO.Common.StringCheck.ChangeStationString(this.Text.ToUpper(), false);
                }
                else if (column.RestrictionPattern == (int)StringCheck.KeyPressPtn.FROM_TO)
                {
                    StringCheck.DataKind DataType = StringCheck.DataKind.Text;
                    int Err = sup.GetDataType(this.Text.ToUpper(), ref DataType);

                    // A GetDataType result of 1 converts with false; anything else converts with
                    // true.
                    if (Err == 1)
                    {
                        this.Text = NORREVO.Common.StringCheck.ChangeStationString(this.Text.ToUpper(), false);
                    }
                    else
                    {
                        this.Text = NORREVO.Common.StringCheck.ChangeStationString(this.Text.ToUpper(),true);
                    }
                }
                this.SelectionStart = iStPos;
            }
            catch
            {

            }
            base.OnTextChanged(e);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                // Wrapped in try, so a failing handler still lets the message reach the base
                // control.
                switch (m.Msg)
                {
                    case NativeMethod.WM_CHAR:
                        KeyPressEventArgs e = new KeyPressEventArgs((char)m.WParam.ToInt32());
                        this.OnChar(e);
                        // KeyChar is written back so that a changed character is what gets
                        // inserted; handled keys return before the base sees them.
                        m.WParam = (IntPtr)e.KeyChar;
                        if (e.Handled)
                        {
                            return;
                        }
                        break;

                    case NativeMethod.WM_PASTE:
                        this.OnPaste(new EventArgs());
                        // The native paste is skipped because OnPaste has already set the text.
                        return;

                    default:
                        break;
                }

            }
            catch
            {
            }
            base.WndProc(ref m);

        }

    }


}
