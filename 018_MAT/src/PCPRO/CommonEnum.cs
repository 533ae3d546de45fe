/*
 * Kinds of shared sub-window, and the plugin-to-host message that asks for one; WIN_LOAD_DLL takes
 * its value from MAT.Events.Plugin.siDisplaySubWindow, and AVAILABLE_TRUNK_DISP is another name
 * for the available-trunk kind.
 */
namespace PCPRO.CommonEnum
{
    /// <summary>共通サブウィンドウ (CommonSubWindow.dll) の画面の種類</summary>
    public enum SubWindowKind
    {
        /// <summary>割付済みトランク</summary>
        SUBW_ASSIGNEDTRUNK,
        /// <summary>空きトランク</summary>
        SUBW_AVAILABLETRUNK,
        AVAILABLE_TRUNK_DISP = SUBW_AVAILABLETRUNK,
    }

    /// <summary>プラグインから本体へのメッセージ</summary>
    public enum WindowsMessage
    {
        /// <summary>共通サブウィンドウの表示 In={"CommonSubWindow.dll", SubWindowKind}</summary>
        WIN_LOAD_DLL = MAT.Events.Plugin.siDisplaySubWindow,
    }
}
