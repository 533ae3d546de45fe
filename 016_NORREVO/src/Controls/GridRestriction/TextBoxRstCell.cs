/*
 * A grid text cell that edits with TextBoxRstEditingControl and converts values when they are
 * stored. When a non-empty value is set, the owning column is read as a TextboxRstColumn. If its
 * restriction pattern is 0, the text is converted by StringCheck.ChangeStationString; with any
 * other pattern it is stored unchanged. Key handling, editing setup and cloning pass through to
 * the standard text box cell.
 */
using System;
using NORREVO.Common;

namespace NORREVO.Controls.GridRestriction
{
    /// <summary>
    /// TextBoxのCELLクラスです。
    /// </summary>
    public class TextBoxRstCell : System.Windows.Forms.DataGridViewTextBoxCell
    {
        #region コンストラクタ
        /// <summary>
        /// TextBoxRstCellクラスのコンストラクタ
        /// </summary>
        public TextBoxRstCell()
            : base()
        {
        }


        #endregion

        #region メソッド

        /// <summary>
        /// 編集コントロールを初期化します。
        /// </summary>
        /// <param name="rowIndex">rowIndex</param>
        /// <param name="initialFormattedValue">initialFormattedValue</param>
        /// <param name="dataGridViewCellStyle">dataGridViewCellStyle</param>
        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue,
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex,
                initialFormattedValue, dataGridViewCellStyle);
            System.Windows.Forms.DataGridViewColumn tmp = DataGridView.Columns[ColumnIndex];
        }

        /// <summary>
        /// onkeydown
        /// </summary>
        /// <param name="e">e</param>
        /// <param name="rowIndex">rowIndex</param>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e, int rowIndex)
        {
            if (((int)e.KeyCode & (int)System.Windows.Forms.Keys.Return) != 0)
            {
            }
            base.OnKeyDown(e, rowIndex);
        }


        /// <summary>
        /// onkeypress
        /// </summary>
        /// <param name="e">e</param>
        /// <param name="rowIndex">rowIndex</param>
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e, int rowIndex)
        {
            // Key presses reach the base cell unchanged.
            base.OnKeyPress(e, rowIndex);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 編集コントロールの型を取得します。
        /// </summary>
        public override System.Type EditType
        {
            get
            {
                // The grid creates and reuses this control type when the cell enters edit mode.
                return typeof(TextBoxRstEditingControl);
            }

        }
        /// <summary>
        /// set値
        /// </summary>
        /// <param name="rowIndex">rowIndex</param>
        /// <param name="value">value</param>
        /// <returns>戻り値</returns>
        protected override bool SetValue(int rowIndex, object value)
        {
            object setval = value;
            try
            {
                // Null and empty values skip conversion and are stored as given.
                if (value != null && value.ToString().Length > 0)
                {
                    // If the column is not a TextboxRstColumn, the cast yields null and the next
                    // line throws, which the catch turns into storing the raw value.
                    TextboxRstColumn clm = this.DataGridView.Columns[this.ColumnIndex] as TextboxRstColumn;
                    if (clm.RestrictionPattern == 0)
                    {
                        // The grid stores the converted string rather than the text as entered.
                        setval = NORREVO.Common.StringCheck.ChangeStationString(value.ToString(), false);
                    }
                    else
                    {
                        setval = value;
                    }
                }
            }
            catch 
            {
                // Any failure, including one from the conversion, falls back to the unconverted
                // value, so the conversion step never stops a value from being stored.
                setval = value;
            }

            return base.SetValue(rowIndex, setval);
        }

		/// <summary>
		/// クローン処理
		/// </summary>
		public override object Clone()
		{
			// The copy comes from the base cell's clone and is cast back to this cell type for
			// callers.
			return base.Clone() as TextBoxRstCell;
		}

        #endregion

    }
}
