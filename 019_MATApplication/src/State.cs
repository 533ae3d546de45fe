/*
 * Receive-buffer states; Normal (zero) lets ReceiveData parse, while every other value makes it
 * clear the port buffers and stop.
 */
using System.Windows.Forms; 
using System.Management;
using MAT.Cygnus;
using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
    public static class State
    {
        public enum RevSt : int
        {
            Normal = 0
            ,End
            ,DataErr
            ,DataLost
            ,COMErr
        }
    }
}
