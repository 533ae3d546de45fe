/*
 * Builds the message text from its key and Tag and shows it in a standard MessageBox whose caption
 * is the parent form's Text.
 */
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// ウィザードのメッセージ表示。共通メッセージ (MsgType 2) を表示し、押されたボタンを返す。
    /// 確認 ("M" で始まるキー) は はい/いいえ、その他は OK のみ。
    /// </summary>
    static class Wizardlng
    {
        public static int DispMessage(Form argParent, int MsgType, string MSGKey, string Tag)
        {
            string text = lng.SetStrings(lng.MSG(MSGKey), Tag);
            // StartsWith is case-sensitive here, so a key beginning with a lower-case "m" gets the
            // OK box. The int returned is the DialogResult value of the button pressed.
            if (MSGKey.StartsWith("M"))
            {
                return (int)MessageBox.Show(argParent, text, argParent.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            return (int)MessageBox.Show(argParent, text, argParent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
