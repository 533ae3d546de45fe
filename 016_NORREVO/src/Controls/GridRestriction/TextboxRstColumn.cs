/*
 * A DataGridView column whose cells are TextBoxRstCell. It carries two designer-visible settings
 * held in plain fields: RestrictionPattern, default -1, and Length, default 0.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace NORREVO.Controls.GridRestriction
{
    [DefaultProperty("RestrictionPattern")]
    public class TextboxRstColumn : DataGridViewColumn
    {
        #region 属性定義

        [DefaultValue(-1)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual int RestrictionPattern
        {
            get
            {
                return RCPtn;
            }

            set { RCPtn = value; }
        }

        [Localizable(true)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0)]
        public int Length
        {
            get { return MaxLen; }
            set { MaxLen = value; }
        }

        #endregion

        private int  RCPtn = -1;
        private int MaxLen;

        /// <summary>
        /// Passing a TextBoxRstCell to the base constructor makes it the cell template, so new rows
        /// get that cell type.
        /// </summary>
        public TextboxRstColumn() : base(new TextBoxRstCell())
        {
        }

        public override object Clone()
        {
            // base.Clone builds the copy from the base class's own properties, so this class's two
            // fields are copied here. Without this step, copied columns would fall back to -1 and
            // 0.
            TextboxRstColumn column = base.Clone() as TextboxRstColumn;
            column.Length = this.Length;
            column.RestrictionPattern = this.RestrictionPattern;
            return column;
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // A null template passes through. Otherwise the setter throws InvalidCastException
                // with the message "ERR" unless the value's type is one that TextBoxRstCell can be
                // assigned to.
                if ((value != null) && 
                                         !value.GetType().IsAssignableFrom(typeof(TextBoxRstCell)))
                {
                    throw new InvalidCastException("ERR");
                }
                base.CellTemplate = value;
            }
        }

        private TextBoxRstCell ValidationTextBoxCellTemplate
        {
            get { return (TextBoxRstCell)CellTemplate; }
        }
    }
}
