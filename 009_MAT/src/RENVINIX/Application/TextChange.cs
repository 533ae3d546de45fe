/*
 * Counts lines in a string by loading it into a reusable multiline WinForms TextBox and reading
 * its Lines array.
 */
using System;

namespace RENVINIX.Application {
    public class TextChange {
        private System.Windows.Forms.TextBox _tbExhistory;
        public TextChange() {
            _tbExhistory = new System.Windows.Forms.TextBox();
            _tbExhistory.Multiline = true;
        }
        public int GetLineCount(String str) {
            // Clearing first keeps text from earlier calls out of the count.
            _tbExhistory.Clear();
            _tbExhistory.AppendText(str);
            return _tbExhistory.Lines.Length;

        }
    }
}
