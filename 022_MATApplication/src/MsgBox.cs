/*
 * Shows a Windows Forms message box owned by a control, in one of several numbered styles, and
 * moves the call onto the owner's UI thread when needed. BoxStye maps the style number to buttons,
 * icon and default button, and MsgBoxIcon gives style 5 a name.
 */
using System.Windows.Forms;

namespace MAT.Application
{
    public static class MsgBox
    {
        public static DialogResult MsgBoxShow(IWin32Window owner, string text, string title, int style)
        {
            // owner must be a Control or the cast throws; a control without a window handle gets
            // DialogResult.None and no box is shown.
            if (!((Control)owner).IsHandleCreated)
                return DialogResult.None;

            // From another thread the method re-enters itself through Invoke, which blocks until
            // the box is closed, and then returns the answer the delegate captured.
            if (((Control)owner).InvokeRequired)
            {
                DialogResult dres = DialogResult.OK;
                ((Control)owner).Invoke((MethodInvoker)delegate
                {
                    dres = MsgBoxShow(owner, text, title, style);
                });
                return dres;
            }
            BoxStye box = new BoxStye(style);
            return MessageBox.Show(owner, text, title, box.Btn, box.Icon, box.DefBtn);
        }
    }

    /// <summary>
    /// MsgBoxShow のスタイル番号
    /// </summary>
    public static class MsgBoxIcon
    {
        /// <summary>エラーOK</summary>
        public const int Stop = 5;
    }

    /// <summary>
    /// MsgBoxのスタイル
    /// </summary>
    public class BoxStye
    {
        /// <summary>
        /// Set once by the constructor; the read-only properties below hand them to
        /// MessageBox.Show.
        /// </summary>
        private MessageBoxButtons _btn;
        private MessageBoxIcon _icon;
        private MessageBoxDefaultButton _defBtn;

        public MessageBoxButtons Btn { get { return this._btn; } }
        public MessageBoxIcon Icon { get { return this._icon; } }
        public MessageBoxDefaultButton DefBtn { get { return this._defBtn; } }

        /// <summary>
        /// MsgBoxのスタイルを作る
        /// </summary>
        /// <param name="style">0:使わない　1:ビックリOK 2:(i)Yes初期値Yes 3:(i)Yes初期値No 4:(i)OK 5:エラーOK</param>
        public BoxStye(int style)
        {
            switch (style)
            {
                case 1:
                    this._btn = MessageBoxButtons.OK;
                    this._icon = MessageBoxIcon.Exclamation;
                    this._defBtn = MessageBoxDefaultButton.Button1;
                    break;
                case 2:
                    this._btn = MessageBoxButtons.YesNo;
                    this._icon = MessageBoxIcon.Information;
                    this._defBtn = MessageBoxDefaultButton.Button1;
                    break;
                case 3:
                    this._btn = MessageBoxButtons.YesNo;
                    this._icon = MessageBoxIcon.Information;
                    this._defBtn = MessageBoxDefaultButton.Button2;
                    break;
                case 4:
                    this._btn = MessageBoxButtons.OK;
                    this._icon = MessageBoxIcon.Information;
                    this._defBtn = MessageBoxDefaultButton.Button1;
                    break;
                case 5:
                    this._btn = MessageBoxButtons.OK;
                    this._icon = MessageBoxIcon.Error;
                    this._defBtn = MessageBoxDefaultButton.Button1;
                    break;
                // Any other number, including 0, gets the same settings as style 1.
                default:
                    this._btn = MessageBoxButtons.OK;
                    this._icon = MessageBoxIcon.Exclamation;
                    this._defBtn = MessageBoxDefaultButton.Button1;
                    break;
            }
        }
    }
}
