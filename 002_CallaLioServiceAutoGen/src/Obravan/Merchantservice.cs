/*
 * Holds a merchant-service record of two integer IDs and two strings, and reads and writes it as a
 * Thrift struct, field by field, through a TProtocol. Each property setter marks its field in the
 * Isset flags. Write and ToString emit only the fields marked there, and Read fills fields through
 * the setters, so decoded fields get marked too. NotifyService supplies a client that keeps an
 * input and output protocol and disposes them. Its processor reads one incoming message, looks its
 * name up in a handler map, and answers names with no handler with an UnknownMethod exception.
 */
using System;
using Thrift;
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan 
{
  [System.Serializable]
  public class MerchantServiceModel : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private int _merchantID;
    private int _serviceID;
    private string _condition;
    private string _serviceName;

    /// <summary>
    /// One flag per field, since an int left at 0 or a string left null cannot show by itself
    /// whether it was ever assigned.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool merchantID;
      public bool serviceID;
      public bool condition;
      public bool serviceName;
    }

    /// <summary>
    /// Public, so a caller can clear a flag directly to leave that field out of Write and ToString
    /// without changing the stored value.
    /// </summary>
    public Isset __isset;

    public int MerchantID
    {
      get
      {
        return _merchantID;
      }
      set
      {
        // The flag goes up even when the assigned value equals the default, so MerchantID = 0 is
        // still written.
        __isset.merchantID = true;
        this._merchantID = value;
      }
    }

    public int ServiceID
    {
      get
      {
        return _serviceID;
      }
      set
      {
        __isset.serviceID = true;
        this._serviceID = value;
      }
    }

    public string Condition
    {
      get
      {
        return _condition;
      }
      set
      {
        __isset.condition = true;
        this._condition = value;
      }
    }

    public string ServiceName
    {
      get
      {
        return _serviceName;
      }
      set
      {
        __isset.serviceName = true;
        this._serviceName = value;
      }
    }

    public MerchantServiceModel() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Counts this struct's nesting on the protocol so the protocol's depth limit applies, and
      // the finally block lowers the count again even when reading throws.
      iprot.IncrementRecursionDepth();
      try
      {
        TField field;
        iprot.ReadStructBegin();
        // Reads fields in whatever order they arrive until the Stop marker, so missing fields
        // simply keep their previous value and flag.
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == TType.I32) {
                MerchantID = iprot.ReadI32();
              } else { 
                // A known ID with an unexpected wire type is skipped rather than misread, leaving
                // the property and its flag untouched.
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.I32) {
                ServiceID = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == TType.String) {
                Condition = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.String) {
                ServiceName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown field IDs are skipped whole, so a sender with extra fields can still be
            // read.
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }
      finally
      {
        iprot.DecrementRecursionDepth();
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        // A single TField is reused and rewritten for each field, so each block must set Name,
        // Type and ID before WriteFieldBegin.
        TStruct struc = new TStruct("MerchantServiceModel");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // With only MerchantID = 5 assigned, just field 1 is written, then the Stop marker.
        if (__isset.merchantID) {
          field.Name = "merchantID";
          field.Type = TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(MerchantID);
          oprot.WriteFieldEnd();
        }
        if (__isset.serviceID) {
          field.Name = "serviceID";
          field.Type = TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ServiceID);
          oprot.WriteFieldEnd();
        }
        // A string counts only if it is both flagged and non-null, so setting Condition = null
        // writes nothing for field 3.
        if (Condition != null && __isset.condition) {
          field.Name = "condition";
          field.Type = TType.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Condition);
          oprot.WriteFieldEnd();
        }
        if (ServiceName != null && __isset.serviceName) {
          field.Name = "serviceName";
          field.Type = TType.String;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ServiceName);
          oprot.WriteFieldEnd();
        }
        // Required after the last field; Read relies on this Stop marker to end its loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("MerchantServiceModel(");
      // Puts ", " before every entry except the first, so MerchantID = 5 with ServiceID = 7 prints
      // MerchantServiceModel(MerchantID: 5, ServiceID: 7).
      bool __first = true;
      if (__isset.merchantID) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MerchantID: ");
        __sb.Append(MerchantID);
      }
      if (__isset.serviceID) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServiceID: ");
        __sb.Append(ServiceID);
      }
      if (Condition != null && __isset.condition) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Condition: ");
        __sb.Append(Condition);
      }
      if (ServiceName != null && __isset.serviceName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServiceName: ");
        __sb.Append(ServiceName);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
namespace CallaLio.Service.AutoGen.Obravan 
{
  public partial class NotifyService {
    public interface Iface : ISync {
    }

    public interface ISync {
    }

    public class Client : IDisposable, Iface, ISync {
      /// <summary>
      /// Uses the same protocol for reading and writing.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      protected int seqid_;

      public Thrift.Protocol.TProtocol InputProtocol
      {
        get { return iprot_; }
      }
      public Thrift.Protocol.TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      #region " IDisposable Support "
      private bool _IsDisposed;

      // IDisposable
      public void Dispose()
      {
        Dispose(true);
      }
      
      /// <summary>
      /// Disposes both protocols only on the first call with disposing true; when both fields hold
      /// the same object, that object gets two Dispose calls.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            if (iprot_ != null)
            {
              ((IDisposable)iprot_).Dispose();
            }
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        // Set even when disposing is false, so a later Dispose(true) no longer disposes the
        // protocols.
        _IsDisposed = true;
      }
      #endregion
    }

    public class Processor : Thrift.TProcessor {
      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      private ISync iface_;
      /// <summary>
      /// Maps a message name to its handler, and Process finds handlers only here.
      /// </summary>
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      public Processor(ISync iface)
      {
        iface_ = iface;
      }

      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        try
        {
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null on a miss, which the next check relies on.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // Reads past the unread argument struct and message end so the input stays aligned for
            // the next message.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // Replies under the request's name and SeqID so the caller can match the exception to
            // its call.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            // Flushes at once because this path writes the whole reply itself.
            oprot.Transport.Flush();
            return true;
          }
          // The handler reads the rest of the message and writes any reply.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (System.IO.IOException)
        {
          // An IOException ends processing with false, while other exceptions reach the caller.
          return false;
        }
        return true;
      }
    }
  }
}
