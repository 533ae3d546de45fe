/*
 * Describes one MAT message: the Add overloads build SendData from a mode and its fields, and
 * MATDataConv parses the reply, from one byte array or from collected parts, into ErrCD, CMD, FD,
 * SD and their string forms. REQID pairs the reply with the request, and the Log methods give text
 * for logs and the monitor.
 */
using System.Collections.Generic;
using MAT.Cygnus;

namespace MAT.Application.Interface
{
    public interface ICYGNUS
    {
        byte[] SendData { get; }
        int ErrCD { get; set; }
        void Add(CygnusFormat cf);
        void Add( byte mode );
        void Add(byte mode, byte[] argData);
        void Add(byte mode, byte[] argFs, byte[] argSc);
        void Add(byte mode, byte[] argFs, byte[] argSc, byte[] argTr);
        void Add( byte mode, params string[] argData );
        int Mode { get; }
        byte[] HexB { get; }
        byte[] Msg { get; set; }
        byte[] CMD { get; }
        byte[] FD { get; }
        byte[] SD { get; }
        string LogData();
        string LogSimpleData();
        string LogCommMonitorData();
        bool MATDataConv(byte[] argStrB);
        bool MATDataConv(Dictionary<int, byte[]> value);
        uint REQID { get; }
        string CMDStr { get; }
        string FDStr { get; }
        string SDStr { get; }
        string MsgStr { get; }
    }
}
