using MAT.Cygnus;
using MAT.Events;

namespace MAT.Application
{
    // The toolbar's names for the host's messages (MATBase routes them by their bits).

    internal static class MATSendData16
    {
        /// <summary>Connection dialogs of the PBX module, In={"connect"|"disconnect"|"config"|"setting"}</summary>
        public const int Bar = (int)PBX.FRMREQUEST;
        /// <summary>Request to PAM through the PBX module, In={PAM code, ...}</summary>
        public const int MenuClicked = (int)PBX.CALLPAM;
    }

    internal static class MATCom32
    {
        /// <summary>Open a plugin as a tab, In={dll, true}</summary>
        public const int plugin_RUN = (int)Base.LoadChildForm;
        public const int SetActiveWindowcli = (int)Base.SetFocusPlugin;
    }

    internal static class CombSendData
    {
        /// <summary>Run a plugin's own job, In={dll, ...}</summary>
        public const int LOAD_PLUGIN = (int)Plugin.Run;
    }

    internal static class MATSendDataCommon
    {
        /// <summary>Command string to the menu, In={command}</summary>
        public const int ONSCREENKEY_LUAFUNCTION = (int)BitsMessage.Menu;
    }

    internal static class ResultCode
    {
        public const int PC_FILE_OPEN_ERROR = (int)ErrCD.pmFILE_ERROR;
    }
}
