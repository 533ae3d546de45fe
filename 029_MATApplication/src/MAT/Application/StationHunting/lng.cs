/*
 * Passes message lookup, placeholder substitution and dialog display for the station hunting
 * screens straight through to CallPickup.lng, so both plugins share one implementation.
 */
using System.Windows.Forms;

namespace MAT.Application.StationHunting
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

        /// <summary>
        /// Shorthand for the four-argument overload, with "" as the Tag.
        /// </summary>
        public static int DispMessage(Form argParent, int MsgType, string MSGKey)
        {
            return CallPickup.lng.DispMessage(argParent, MsgType, MSGKey, "");
        }

        public static int DispMessage(Form argParent, int MsgType, string MSGKey, string Tag)
        {
            return CallPickup.lng.DispMessage(argParent, MsgType, MSGKey, Tag);
        }
    }
}
