// Stand-in for the old synchronous Apache Thrift runtime (Thrift): the error a service call returns, as the
// generated Client and Processor read and write it, and the processor interface.
using System;
using Thrift.Protocol;

namespace Thrift
{
    public interface TProcessor
    {
        bool Process(TProtocol iprot, TProtocol oprot);
    }

    public class TApplicationException : Exception
    {
        /// <summary>
        /// This stub names only four of Thrift's kinds. Codes such as 2, 3, 4 or 7 still come back
        /// through the cast in Read, as unnamed values.
        /// </summary>
        public enum ExceptionType
        {
            Unknown = 0,
            UnknownMethod = 1,
            MissingResult = 5,
            InternalError = 6
        }

        public TApplicationException(ExceptionType type, string message) : base(message)
        {
            Type = type;
        }

        public ExceptionType Type { get; private set; }

        public static TApplicationException Read(TProtocol iprot)
        {
            string message = null;
            ExceptionType type = ExceptionType.Unknown;
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop)
                {
                    break;
                }
                if (field.ID == 1 && field.Type == TType.String)
                {
                    message = iprot.ReadString();
                }
                else if (field.ID == 2 && field.Type == TType.I32)
                {
                    type = (ExceptionType)iprot.ReadI32();
                }
                else
                {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            return new TApplicationException(type, message);
        }

        public void Write(TProtocol oprot)
        {
            oprot.WriteStructBegin(new TStruct("TApplicationException"));
            if (!string.IsNullOrEmpty(Message))
            {
                oprot.WriteFieldBegin(new TField("message", TType.String, 1));
                oprot.WriteString(Message);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldBegin(new TField("type", TType.I32, 2));
            oprot.WriteI32((int)Type);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }
}
