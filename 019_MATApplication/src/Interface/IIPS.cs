/*
 * A message contract with three byte-sized header values, Add and AddNextType to build it from
 * strings, MATDataConv to parse a reply, and logging and send text.
 */
using System.Collections.Generic;

namespace MAT.Application.Interface
{
    public interface IIPS
    {
        byte NMEType { get; set; }
        byte NMECode { get; set; }
        byte WSTU { get; set; }

        void Add( params string[] argData );
        void AddNextType(params string[] argData);
        string HexB { get; set; }
        byte[] Msg { get; set; }
        byte[] CMD { get; }
        byte[] FD { get; }
        byte[] SD { get; }
        string LogData { get; }
        bool MATDataConv( byte[] argStrB );
        bool MATDataConv( Dictionary<int, byte[]> value);
        string Send { get; }
    }
}
