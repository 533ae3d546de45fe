/*
 * Serializable exception type derived from ApplicationException; its three constructors pass the
 * message and inner exception straight to the base class.
 */
using System;

namespace NORREVO.Common
{
    [Serializable]
    public class PCProException : ApplicationException
    {
        public PCProException()
        {
        }

        public PCProException(string message) : 
                                           base(message)
        {
        }

        public PCProException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

}
