/*
 * Passes message lookup, substitution and dialog display for the UCD screens through to
 * CallPickup.lng.
 */
using System.Windows.Forms;

namespace MAT.Application.UCD
{
    /// <summary>
    /// メッセージ表示 (001 の lng を、このプラグインのリソースで使う)
    /// </summary>
    internal static class lng
    {
        public static string MSG(int idx)
        {
            return CallPickup.lng.MSG(idx);
        }

        public static string SetStrings(string CHGstrings, string STRings)
        {
            return CallPickup.lng.SetStrings(CHGstrings, STRings);
        }

        /// <summary>MsgType はボタンの型で渡される (AbortRetryIgnore = 2: 共通メッセージ)</summary>
        public static DialogResult DispMessage(Form argParent, MessageBoxButtons MsgType, string MSGKey, string Tag)
        {
            // The button enum is passed on as its int value, and the int reply is cast back, so
            // callers compare the result with DialogResult members.
            return (DialogResult)CallPickup.lng.DispMessage(argParent, (int)MsgType, MSGKey, Tag);
        }
    }
}
