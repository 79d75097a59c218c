/*
 * Reports a call that failed on the remote side, keeping the remote exception's type name, which
 * may be null.
 */
using System;

namespace Zenbeto.Common.Poco
{
    public class RPCException : Exception
    {
        public string TypeName { get; private set; }

        public RPCException(string message, string typeName = null) : base(message)
        {
            TypeName = typeName;
        }
    }
}
