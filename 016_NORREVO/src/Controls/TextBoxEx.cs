/*
 * Limits what the text box accepts by intercepting window messages. Typed characters pass through
 * OnChar, which may reject or convert them before the base control sees them, and pastes are
 * handled entirely by OnPaste. Both apply RestrictionPattern through the Tools helpers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORREVO.Controls {
    /// <summary>
    /// 文本框的扩展类，可以限制输入类型
    /// </summary>
    public class TextBoxEx: TextBox {

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [DefaultValue(InputRestrictionPattern.NONE)]
        public InputRestrictionPattern RestrictionPattern {
            get { return ristPtn; }
            set { ristPtn=value; }
        }

        protected override void WndProc(ref Message m) {
            try {
                switch (m.Msg) {
                    // The character in WParam goes through OnChar, and the possibly converted
                    // KeyChar is written back so the base control inserts that instead; a handled
                    // character is dropped by returning early.
                    case 0x102: {
                            KeyPressEventArgs e=new KeyPressEventArgs((char) (int) m.WParam);
                            this.OnChar(e);
                            m.WParam=(IntPtr) (int) e.KeyChar;
                            if (e.Handled) {
                                return;
                            }
                            break;
                        }
                    // Returning here skips the base handler, so default pasting never runs and
                    // only OnPaste decides what lands in Text.
                    case 0x302:
                        this.OnPaste(new EventArgs());
                        return;
                }
            } catch {}
            // If handling throws, the exception is discarded and the original message still
            // reaches the base control.
            base.WndProc(ref m);
        }

        /// <summary>
        /// 拦截输入的字符，非法则不显示
        /// </summary>
        protected virtual void OnChar(KeyPressEventArgs e) {
            // Control characters such as backspace skip filtering so editing keys keep working.
            if (char.IsControl(e.KeyChar)||e.KeyChar=='\b') {
                return;
            }
            string str=e.KeyChar.ToString();
            if (!Tools.InputFilter(RestrictionPattern, str)) {
                e.Handled=true;
            }
            e.KeyChar=Tools.ChangeInputCharacter(RestrictionPattern, e.KeyChar);
        }

        /// <summary>
        /// 拦截粘贴
        /// </summary>
        protected virtual void OnPaste(EventArgs e){
            try {
                string clip=Tools.GetClipString();
                if(clip!=null&&Tools.InputFilter(RestrictionPattern, clip)){
                    string input = Tools.ChangeInputString(RestrictionPattern, clip);
                    Text = Tools.StrJoin(MaxLength, Text, input, SelectionStart, SelectionLength);
                    // The caret goes to the end of the whole text, not the end of the pasted part;
                    // a null or rejected clipboard string leaves Text unchanged.
                    SelectionStart = Text.Length;
                }
            } catch { }
        }


        #region fields

        /// <summary>
        /// 可输入字符类型
        /// </summary>
        private InputRestrictionPattern ristPtn;

        #endregion
    }
}
