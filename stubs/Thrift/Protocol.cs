// Stand-in for the old synchronous Apache Thrift runtime (Thrift.Protocol) that the generated code in
// 002_CallaLioServiceAutoGen calls: only the types and members it uses. No concrete protocol is needed there.
using System;
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>
    /// This stub has no Byte (3), I16 (6) or Set (14), which Thrift's TType defines. A field of
    /// those types reaches the default case in Skip here and throws INVALID_DATA.
    /// </summary>
    public enum TType : byte
    {
        Stop = 0,
        Bool = 2,
        Double = 4,
        I32 = 8,
        I64 = 10,
        String = 11,
        Struct = 12,
        Map = 13,
        List = 15
    }

    /// <summary>
    /// Thrift also defines Oneway = 4, which this stub lacks.
    /// </summary>
    public enum TMessageType
    {
        Call = 1,
        Reply = 2,
        Exception = 3
    }

    public struct TField
    {
        public TField(string name, TType type, short id) : this()
        {
            Name = name;
            Type = type;
            ID = id;
        }

        public string Name { get; set; }
        public TType Type { get; set; }
        public short ID { get; set; }
    }

    public struct TStruct
    {
        public TStruct(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public struct TList
    {
        public TList(TType elementType, int count) : this()
        {
            ElementType = elementType;
            Count = count;
        }

        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public struct TMap
    {
        public TMap(TType keyType, TType valueType, int count) : this()
        {
            KeyType = keyType;
            ValueType = valueType;
            Count = count;
        }

        public TType KeyType { get; set; }
        public TType ValueType { get; set; }
        public int Count { get; set; }
    }

    public struct TMessage
    {
        public TMessage(string name, TMessageType type, int seqid) : this()
        {
            Name = name;
            Type = type;
            SeqID = seqid;
        }

        public string Name { get; set; }
        public TMessageType Type { get; set; }
        public int SeqID { get; set; }
    }

    public interface TAbstractBase
    {
        void Write(TProtocol tProtocol);
    }

    public interface TBase : TAbstractBase
    {
        void Read(TProtocol tProtocol);
    }

    public abstract class TProtocol : IDisposable
    {
        private const int DefaultRecursionDepth = 64;
        private int recursionDepth;

        protected TProtocol(TTransport trans)
        {
            Transport = trans;
        }

        public TTransport Transport { get; private set; }

        public void IncrementRecursionDepth()
        {
            if (recursionDepth >= DefaultRecursionDepth)
            {
                throw new TProtocolException(TProtocolException.DEPTH_LIMIT, "Depth limit exceeded");
            }
            ++recursionDepth;
        }

        public void DecrementRecursionDepth()
        {
            --recursionDepth;
        }

        public void Dispose()
        {
            if (Transport != null)
            {
                Transport.Dispose();
            }
        }

        public abstract void WriteMessageBegin(TMessage message);
        public abstract void WriteMessageEnd();
        public abstract void WriteStructBegin(TStruct struc);
        public abstract void WriteStructEnd();
        public abstract void WriteFieldBegin(TField field);
        public abstract void WriteFieldEnd();
        public abstract void WriteFieldStop();
        public abstract void WriteMapBegin(TMap map);
        public abstract void WriteMapEnd();
        public abstract void WriteListBegin(TList list);
        public abstract void WriteListEnd();
        public abstract void WriteBool(bool b);
        public abstract void WriteI32(int i32);
        public abstract void WriteI64(long i64);
        public abstract void WriteDouble(double d);
        public abstract void WriteString(string s);

        /// <summary>
        /// Thrift's TProtocol also declares byte, i16, binary and set reads and writes, which this
        /// stub lacks.
        /// </summary>
        public abstract TMessage ReadMessageBegin();
        public abstract void ReadMessageEnd();
        public abstract TStruct ReadStructBegin();
        public abstract void ReadStructEnd();
        public abstract TField ReadFieldBegin();
        public abstract void ReadFieldEnd();
        public abstract TMap ReadMapBegin();
        public abstract void ReadMapEnd();
        public abstract TList ReadListBegin();
        public abstract void ReadListEnd();
        public abstract bool ReadBool();
        public abstract int ReadI32();
        public abstract long ReadI64();
        public abstract double ReadDouble();
        public abstract string ReadString();
    }

    public static class TProtocolUtil
    {
        /// <summary>
        /// Reads and drops one value of the given type, so an unknown or mistyped field is passed over.
        /// </summary>
        public static void Skip(TProtocol prot, TType type)
        {
            prot.IncrementRecursionDepth();
            try
            {
                switch (type)
                {
                    case TType.Bool:
                        prot.ReadBool();
                        break;
                    case TType.Double:
                        prot.ReadDouble();
                        break;
                    case TType.I32:
                        prot.ReadI32();
                        break;
                    case TType.I64:
                        prot.ReadI64();
                        break;
                    case TType.String:
                        prot.ReadString();
                        break;
                    case TType.Struct:
                        prot.ReadStructBegin();
                        while (true)
                        {
                            TField field = prot.ReadFieldBegin();
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            Skip(prot, field.Type);
                            prot.ReadFieldEnd();
                        }
                        prot.ReadStructEnd();
                        break;
                    case TType.Map:
                        TMap map = prot.ReadMapBegin();
                        for (int i = 0; i < map.Count; i++)
                        {
                            Skip(prot, map.KeyType);
                            Skip(prot, map.ValueType);
                        }
                        prot.ReadMapEnd();
                        break;
                    case TType.List:
                        TList list = prot.ReadListBegin();
                        for (int i = 0; i < list.Count; i++)
                        {
                            Skip(prot, list.ElementType);
                        }
                        prot.ReadListEnd();
                        break;
                    default:
                        throw new TProtocolException(TProtocolException.INVALID_DATA, "Unknown data type " + (int)type);
                }
            }
            finally
            {
                prot.DecrementRecursionDepth();
            }
        }
    }

    public class TProtocolException : Exception
    {
        public const int INVALID_DATA = 1;
        public const int DEPTH_LIMIT = 6;

        public TProtocolException(int type, string message) : base(message)
        {
            Type = type;
        }

        public int Type { get; private set; }
    }
}
