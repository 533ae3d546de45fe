/*
 * The port contract CygnusComm drives: Accept opens the connection, PBXOutput sends a frame,
 * PBXInput returns waiting bytes, with buffer clearing, cancel, a health check, socket re-creation
 * and Close.
 */
namespace MAT.Application.Interface {
    public interface IPORT {
        int Accept( MAT.Cygnus.ComData argComData );
        byte[] PBXInput();
        string SendModPass( string StrPass );
        bool RThreshold { set; }
        void InBufferClear();
        void OutBufferClear();
        void UserCancel( bool value );
        void PortInitialize();
        void HelthCheck(object m);
        void Close();
        bool reCreateSocket();
        int PBXOutput(byte[] argStrB);
    }
}
