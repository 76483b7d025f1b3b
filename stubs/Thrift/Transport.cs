// Stand-in for the old synchronous Apache Thrift runtime (Thrift.Transport): the members the generated code calls.
using System;

namespace Thrift.Transport
{
    public abstract class TTransport : IDisposable
    {
        public abstract void Flush();

        public virtual void Dispose()
        {
        }
    }

    public class TTransportException : Exception
    {
        public TTransportException(string message) : base(message)
        {
        }
    }
}
