using System;
using System.Drawing;
using System.Windows.Forms;

namespace Grid{
    /// <summary>
    /// Edited through LabelBtnEditingControlEx, the type returned by EditType.
    /// </summary>
    public class LabelBtnCellEx : DataGridViewTextBoxCell{
        public LabelBtnCellEx() { }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle){
            // The text box cell's own set-up is not run: under Mono it puts its text box in place of
            // the grid's EditType control.
            LabelBtnEditingControlEx labelBtnCmb = this.DataGridView.EditingControl as LabelBtnEditingControlEx;
            // If the grid's editing control is not this type, nothing is set. A null value is
            // shown as empty text.
            if (null != labelBtnCmb)
                labelBtnCmb.Text = (this.Value != null) ? this.Value.ToString() : "";
        }

        // The button's handler sets the value through the cell, so the end of an edit (which Mono
        // always commits) keeps the value as it is.
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                                                   System.ComponentModel.TypeConverter formattedValueTypeConverter,
                                                   System.ComponentModel.TypeConverter valueTypeConverter){
            return this.Value;
        }

        public override Type EditType{
            // Must stay the type cast to in InitializeEditingControl, or the text is never set.
            get { return typeof(LabelBtnEditingControlEx); }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, 
                                                        int rowIndex, DataGridViewElementStates cellState, object value, 
                                                        object formattedValue, string errorText, 
                                                        DataGridViewCellStyle cellStyle, 
                                                        DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                                        DataGridViewPaintParts paintParts){
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, 
                value, formattedValue, errorText, cellStyle, 
                advancedBorderStyle, paintParts);
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex){
            base.OnKeyDown(e, rowIndex);
        }

        public override object Clone(){
            return base.Clone() as LabelBtnCellEx;
        }
    }
}
