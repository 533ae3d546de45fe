/*
 * A connection contract: start up by connection type, connect, clear port buffers, send MAT
 * commands and process received data, cancel, report communication errors and line state, read
 * system information and enter or leave password mode.
 */
using System.Collections.Generic;

namespace MAT.Application.Interface
{
    /// <summary>
    /// 通信処理インターフェース
    /// </summary>
    public interface IComm
    {
        void Startup( string argConnectType );
        void Close();
        int Connect(MAT.Cygnus.ComData argComData);
        void PortBufferClear();
        int MATtoSend( object retData );
        void ReceiveData();
        void UserCancel();
        void CommError();

        int GetSysInfo(ref List<string> argList);

        int ReadMPVersion(ref string retVersion);

        void LineStatus(bool Value);

        void UpdateNetwork();

        void ClosedLine();

        bool PBXCheckForPassword();
        bool PBXPassword(string argPass);
        int LogoutPasswordMode();
    }
}
