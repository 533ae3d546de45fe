/*
 * Extends the restricted grid so that each column of type DataGridViewTextBoxColumnEx sets its own
 * input pattern in place of the grid-wide InputType. Enter commits and moves on because
 * StandardEnter is turned on here.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NORREVO.Controls.DataGridView
{
    /// <summary>
    /// 入力制限付きのグリッド (GridRst)。編集中のセルは列 (DataGridViewTextBoxColumnEx) の
    /// RestrictionPattern の文字だけを通す。Enter は確定して次の行へ。
    /// </summary>
    public class DataGridViewEx : GridRestriction.GridRst
    {
        public DataGridViewEx()
        {
            StandardEnter = true;
        }

        /// <summary>穴埋め表示</summary>
        [DefaultValue(false)]
        public bool DispFillInMode { get; set; }

        protected override InputRestrictionPattern CellPattern
        {
            get
            {
                // With no current cell, or with a column of another type, no restriction applies.
                DataGridViewTextBoxColumnEx column = CurrentCell == null ? null : CurrentCell.OwningColumn as DataGridViewTextBoxColumnEx;
                return column == null ? InputRestrictionPattern.NONE : column.RestrictionPattern;
            }
        }
    }

    /// <summary>入力制限付きのテキスト列 (最大長は MaxInputLength)</summary>
    public class DataGridViewTextBoxColumnEx : DataGridViewTextBoxColumn
    {
        [DefaultValue(InputRestrictionPattern.NONE)]
        public InputRestrictionPattern RestrictionPattern { get; set; }

        public override object Clone()
        {
            // base.Clone copies only the standard column settings, so the pattern is copied here;
            // otherwise a cloned column would fall back to NONE.
            DataGridViewTextBoxColumnEx column = (DataGridViewTextBoxColumnEx)base.Clone();
            column.RestrictionPattern = RestrictionPattern;
            return column;
        }
    }
}
