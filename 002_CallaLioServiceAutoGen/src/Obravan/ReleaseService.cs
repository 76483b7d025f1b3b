/*
 * Carries two remote calls, one reporting an exception log and one asking about a release, over
 * Apache Thrift protocols between a client and a server. On the client side, Client writes a call
 * message with an args struct, flushes it, then blocks reading the reply into a result struct. On
 * the server side, Processor reads the method name, dispatches to a handler that rebuilds the
 * args, invokes the ISync implementation and writes back either a reply or an exception message.
 * Each struct tracks which fields were assigned through an Isset flag set, and its Write emits
 * only the fields that are flagged and non-null.
 */
namespace CallaLio.Service.AutoGen.Obravan {
  public partial class ReleaseService {
    /// <summary>
    /// Adds no members of its own, so any ISync implementation's contract is exactly the two calls
    /// declared in ISync.
    /// </summary>
    public interface Iface : ISync {
    }

    /// <summary>
    /// A blocking client: each public call pairs a send_ with a recv_ on the same protocols, so
    /// calls on one instance must not overlap or replies would be read by the wrong caller.
    /// </summary>
    public class Client : global::System.IDisposable, Iface, ISync {
      /// <summary>
      /// Uses one protocol for both directions, so reads and writes share one transport.
      /// </summary>
      public Client(global::Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Keeps separate protocols for reading replies and writing calls; both are disposed by
      /// Dispose.
      /// </summary>
      public Client(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected global::Thrift.Protocol.TProtocol iprot_;
      protected global::Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Written into every outgoing call message as its sequence id; nothing in this class changes
      /// it after construction.
      /// </summary>
      protected int seqid_;

      public global::Thrift.Protocol.TProtocol InputProtocol
      {
        get { return iprot_; }
      }
      public global::Thrift.Protocol.TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

#region " IDisposable Support "
      /// <summary>
      /// Guards against repeated disposal; set after the first Dispose call whether or not managed
      /// disposal ran.
      /// </summary>
      private bool _IsDisposed;

      // IDisposable
      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Disposes both protocols only when called from Dispose (disposing is true); a null protocol
      /// is skipped.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            if (iprot_ != null)
              ((global::System.IDisposable)iprot_).Dispose();
            if (oprot_ != null)
              ((global::System.IDisposable)oprot_).Dispose();
          }
        }
        _IsDisposed = true;
      }
#endregion

      /// <summary>
      /// Synchronous round trip: returns the server's Result, or throws if the server sent an
      /// exception message or a reply without a result.
      /// </summary>
      public global::CallaLio.Service.AutoGen.Obravan.Result SendExceptionLog(string product, string version, string source, string message, string details)
      {
        send_SendExceptionLog(product, version, source, message, details);
        return recv_SendExceptionLog();
      }

      /// <summary>
      /// Builds the args struct through its property setters, so each of the five values gets its
      /// Isset flag; a null value still stays off the wire because Write skips nulls.
      /// </summary>
      public void send_SendExceptionLog(string product, string version, string source, string message, string details)
      {
        // Opens a Call message named after the remote method; the server's Processor finds its
        // handler by this exact name.
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("SendExceptionLog", global::Thrift.Protocol.TMessageType.Call, seqid_));
        SendExceptionLog_args args = new SendExceptionLog_args();
        args.Product = product;
        args.Version = version;
        args.Source = source;
        args.Message = message;
        args.Details = details;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushing is what actually sends the buffered call; without it recv_SendExceptionLog
        // could wait on a reply to a request still held in the transport.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Must be called once after send_SendExceptionLog, in that order, because it consumes the
      /// next message from the input protocol.
      /// </summary>
      public global::CallaLio.Service.AutoGen.Obravan.Result recv_SendExceptionLog()
      {
        global::Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message carries a TApplicationException in place of a result (for
        // example UnknownMethod or InternalError from the Processor); it is read fully and the
        // message closed before throwing so the stream stays aligned.
        if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
          global::Thrift.TApplicationException x = global::Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // The result struct is read even if it turns out empty; any unknown fields in it are
        // skipped by its Read.
        SendExceptionLog_result result = new SendExceptionLog_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is only flagged when field 0 arrived as a struct. Trace: a server handler
        // returning null sets Success, but its Write omits a null Success, so here the flag stays
        // false and the MissingResult exception below is thrown.
        if (result.__isset.success) {
          return result.Success;
        }
        throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "SendExceptionLog failed: unknown result");
      }

      /// <summary>
      /// Same send-then-receive pattern as SendExceptionLog, returning the ReleaseInfo read from
      /// the reply.
      /// </summary>
      public global::CallaLio.Service.AutoGen.Obravan.ReleaseInfo CheckRelease(string product, string version, string channel)
      {
        send_CheckRelease(product, version, channel);
        return recv_CheckRelease();
      }

      /// <summary>
      /// Writes a Call message carrying the three values as fields 1 to 3 of CheckRelease_args,
      /// then flushes it.
      /// </summary>
      public void send_CheckRelease(string product, string version, string channel)
      {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("CheckRelease", global::Thrift.Protocol.TMessageType.Call, seqid_));
        CheckRelease_args args = new CheckRelease_args();
        args.Product = product;
        args.Version = version;
        args.Channel = channel;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the reply to the last send_CheckRelease; throws the server's TApplicationException
      /// for exception messages, or MissingResult when no ReleaseInfo came back.
      /// </summary>
      public global::CallaLio.Service.AutoGen.Obravan.ReleaseInfo recv_CheckRelease()
      {
        global::Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
          global::Thrift.TApplicationException x = global::Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheckRelease_result result = new CheckRelease_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "CheckRelease failed: unknown result");
      }

    }
    /// <summary>
    /// Server-side dispatcher: one Process call handles exactly one incoming message on the given
    /// protocols.
    /// </summary>
    public class Processor : global::Thrift.TProcessor 
    {
      /// <summary>
      /// Registers one handler per method name; the keys must match the names the client writes
      /// into its call messages.
      /// </summary>
      public Processor(ISync iface)
      {
        iface_ = iface;
        processMap_["SendExceptionLog"] = SendExceptionLog_Process;
        processMap_["CheckRelease"] = CheckRelease_Process;
      }

      /// <summary>
      /// Handler shape: the sequence id is copied from the incoming message into the reply so the
      /// client can match them.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot);
      private ISync iface_;
      /// <summary>
      /// Maps a method name to its handler; a subclass could register more entries since the field
      /// is protected.
      /// </summary>
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Returns true after a message was handled, including an unknown method name, and false when
      /// an IOException interrupted it.
      /// </summary>
      public bool Process(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot)
      {
        try
        {
          global::Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null when no handler is registered for the name.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread arguments are skipped as one struct so the input stays positioned at the
            // next message.
            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, global::Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            // The reply keeps the incoming name and sequence id and has type Exception, which the
            // client's recv_ methods turn into a thrown TApplicationException.
            global::Thrift.TApplicationException x = new global::Thrift.TApplicationException (global::Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage(msg.Name, global::Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return true;
          }
          // The handler reads the arguments, finishes the incoming message and writes and flushes
          // the reply itself.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (System.IO.IOException)
        {
          // Only IOException is turned into false; exceptions of other types are not caught here
          // and reach the caller.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the arguments and closes the incoming message before calling the implementation, so
      /// the input is fully consumed even if the call fails.
      /// </summary>
      public void SendExceptionLog_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot)
      {
        SendExceptionLog_args args = new SendExceptionLog_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SendExceptionLog_result result = new SendExceptionLog_result();
        try {
          // The reply header is written only after the implementation returns, so a failing call
          // leaves nothing half written for this message before the exception branch.
          result.Success = iface_.SendExceptionLog(args.Product, args.Version, args.Source, args.Message, args.Details);
          oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("SendExceptionLog", global::Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (global::Thrift.Transport.TTransportException) {
          // Transport failures are passed on unchanged rather than answered, since a reply could
          // not be delivered anyway.
          throw;
        } catch (System.Exception ex) {
          // Any other failure of the implementation is logged to standard error and answered with
          // a generic InternalError, so its details are not sent to the client.
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          global::Thrift.TApplicationException x = new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("SendExceptionLog", global::Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        // Shared by both branches: the message opened as Reply or Exception is closed and flushed
        // here.
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same flow as SendExceptionLog_Process: read args, call CheckRelease on the implementation,
      /// reply with the ReleaseInfo or with an InternalError exception message.
      /// </summary>
      public void CheckRelease_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot)
      {
        CheckRelease_args args = new CheckRelease_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        CheckRelease_result result = new CheckRelease_result();
        try {
          result.Success = iface_.CheckRelease(args.Product, args.Version, args.Channel);
          oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("CheckRelease", global::Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (global::Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          global::Thrift.TApplicationException x = new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("CheckRelease", global::Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [global::System.Serializable]
    public partial class SendExceptionLog_args : global::Thrift.Protocol.TBase, global::Thrift.Protocol.TAbstractBase
    {
      /// <summary>
      /// Backing fields for the five string arguments; the property setters also flag them in
      /// __isset.
      /// </summary>
      private string _product;
      private string _version;
      private string _source;
      private string _message;
      private string _details;

      /// <summary>
      /// One flag per field, set by the property setter, including when the value assigned is null;
      /// nothing here clears a flag.
      /// </summary>
      [global::System.Serializable]
      public struct Isset {
        public bool product;
        public bool version;
        public bool source;
        public bool message;
        public bool details;
      }
      public Isset __isset;

      public string Product
      {
        get
        {
          return _product;
        }
        set
        {
          // Setting the property is what marks the field present; assigning the private field
          // directly would leave it out of Write and ToString.
          __isset.product = true;
          this._product = value;
        }
      }

      public string Version
      {
        get
        {
          return _version;
        }
        set
        {
          __isset.version = true;
          this._version = value;
        }
      }

      public string Source
      {
        get
        {
          return _source;
        }
        set
        {
          __isset.source = true;
          this._source = value;
        }
      }

      public string Message
      {
        get
        {
          return _message;
        }
        set
        {
          __isset.message = true;
          this._message = value;
        }
      }

      public string Details
      {
        get
        {
          return _details;
        }
        set
        {
          __isset.details = true;
          this._details = value;
        }
      }

      /// <summary>
      /// Fills the properties from a struct on the wire, field by field until the Stop marker;
      /// fields not present keep their previous values and flags.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        // Counts nesting depth on the protocol; the finally block undoes it even when reading
        // throws.
        iprot.IncrementRecursionDepth();
        try
        {
          global::Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            // Stop ends the struct; any field before it is handled by id, not by order.
            if (field.Type == global::Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                // A field whose id matches but whose wire type is not a string is skipped rather
                // than failing the read.
                if (field.Type == global::Thrift.Protocol.TType.String) {
                  Product = iprot.ReadString();
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == global::Thrift.Protocol.TType.String) {
                  Version = iprot.ReadString();
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == global::Thrift.Protocol.TType.String) {
                  Source = iprot.ReadString();
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 4:
                if (field.Type == global::Thrift.Protocol.TType.String) {
                  Message = iprot.ReadString();
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 5:
                if (field.Type == global::Thrift.Protocol.TType.String) {
                  Details = iprot.ReadString();
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              // Unknown field ids are skipped, so a sender with extra fields can still be read.
              default: 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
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

      /// <summary>
      /// Writes fields 1 to 5 in id order, each only when its flag is set and its value is not
      /// null, then a Stop marker.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("SendExceptionLog_args");
          oprot.WriteStructBegin(struc);
          global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
          // Both checks are needed: a flagged null is omitted, and an unflagged value is omitted
          // too.
          if (Product != null && __isset.product) {
            field.Name = "product";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Product);
            oprot.WriteFieldEnd();
          }
          if (Version != null && __isset.version) {
            field.Name = "version";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Version);
            oprot.WriteFieldEnd();
          }
          if (Source != null && __isset.source) {
            field.Name = "source";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Source);
            oprot.WriteFieldEnd();
          }
          if (Message != null && __isset.message) {
            field.Name = "message";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Message);
            oprot.WriteFieldEnd();
          }
          if (Details != null && __isset.details) {
            field.Name = "details";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Details);
            oprot.WriteFieldEnd();
          }
          // The Stop field marks the end of the struct for the reader's loop.
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Lists only fields that Write would send. Trace: Product "a", Version never set, Source "b"
      /// gives "SendExceptionLog_args(Product: a, Source: b)".
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("SendExceptionLog_args(");
        // Suppresses the ", " separator before the first field that is printed.
        bool __first = true;
        if (Product != null && __isset.product) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Product: ");
          __sb.Append(Product);
        }
        if (Version != null && __isset.version) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Version: ");
          __sb.Append(Version);
        }
        if (Source != null && __isset.source) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Source: ");
          __sb.Append(Source);
        }
        if (Message != null && __isset.message) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Message: ");
          __sb.Append(Message);
        }
        if (Details != null && __isset.details) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Details: ");
          __sb.Append(Details);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [global::System.Serializable]
    public partial class SendExceptionLog_result : global::Thrift.Protocol.TBase, global::Thrift.Protocol.TAbstractBase
    {
      /// <summary>
      /// Holds the server's reply for SendExceptionLog; it travels as field 0.
      /// </summary>
      private global::CallaLio.Service.AutoGen.Obravan.Result _success;

      [global::System.Serializable]
      public struct Isset {
        public bool success;
      }
      /// <summary>
      /// Success.set raises this flag; recv_SendExceptionLog treats an unset flag as a missing
      /// result.
      /// </summary>
      public Isset __isset;

      public global::CallaLio.Service.AutoGen.Obravan.Result Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      /// <summary>
      /// Reads field 0 as a nested Result struct; every other field id or wrong type is skipped.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          global::Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == global::Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == global::Thrift.Protocol.TType.Struct) {
                  // A new Result is created and filled from the stream through its own Read, which
                  // increases the recursion depth again.
                  Success = new global::CallaLio.Service.AutoGen.Obravan.Result();
                  Success.Read(iprot);
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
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

      /// <summary>
      /// Writes Success as field 0 only when it was flagged and is not null, so a null result
      /// produces an empty struct.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("SendExceptionLog_result");
          oprot.WriteStructBegin(struc);
          global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = global::Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Prints Success through its own ToString when it is flagged and not null, otherwise just
      /// "SendExceptionLog_result()".
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("SendExceptionLog_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [global::System.Serializable]
    public partial class CheckRelease_args : global::Thrift.Protocol.TBase, global::Thrift.Protocol.TAbstractBase
    {
      /// <summary>
      /// Backing fields for the three CheckRelease arguments, each flagged in __isset by its
      /// setter.
      /// </summary>
      private string _product;
      private string _version;
      private string _channel;

      [global::System.Serializable]
      public struct Isset {
        public bool product;
        public bool version;
        public bool channel;
      }
      public Isset __isset;

      public string Product
      {
        get
        {
          return _product;
        }
        set
        {
          __isset.product = true;
          this._product = value;
        }
      }

      public string Version
      {
        get
        {
          return _version;
        }
        set
        {
          __isset.version = true;
          this._version = value;
        }
      }

      public string Channel
      {
        get
        {
          return _channel;
        }
        set
        {
          __isset.channel = true;
          this._channel = value;
        }
      }

      /// <summary>
      /// Reads fields 1 to 3 as strings until Stop; wrong types and unknown ids are skipped, and
      /// absent fields keep their current values.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          global::Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == global::Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == global::Thrift.Protocol.TType.String) {
                  Product = iprot.ReadString();
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == global::Thrift.Protocol.TType.String) {
                  Version = iprot.ReadString();
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == global::Thrift.Protocol.TType.String) {
                  Channel = iprot.ReadString();
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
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

      /// <summary>
      /// Writes product, version and channel as fields 1 to 3 when flagged and non-null, then the
      /// Stop marker.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("CheckRelease_args");
          oprot.WriteStructBegin(struc);
          global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
          if (Product != null && __isset.product) {
            field.Name = "product";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Product);
            oprot.WriteFieldEnd();
          }
          if (Version != null && __isset.version) {
            field.Name = "version";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Version);
            oprot.WriteFieldEnd();
          }
          if (Channel != null && __isset.channel) {
            field.Name = "channel";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Channel);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Trace: only Channel set to "beta" gives "CheckRelease_args(Channel: beta)"; a flagged null
      /// is left out like an unset field.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("CheckRelease_args(");
        bool __first = true;
        if (Product != null && __isset.product) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Product: ");
          __sb.Append(Product);
        }
        if (Version != null && __isset.version) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Version: ");
          __sb.Append(Version);
        }
        if (Channel != null && __isset.channel) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Channel: ");
          __sb.Append(Channel);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [global::System.Serializable]
    public partial class CheckRelease_result : global::Thrift.Protocol.TBase, global::Thrift.Protocol.TAbstractBase
    {
      /// <summary>
      /// Holds the ReleaseInfo reply, sent as field 0 of the result struct.
      /// </summary>
      private global::CallaLio.Service.AutoGen.Obravan.ReleaseInfo _success;

      [global::System.Serializable]
      public struct Isset {
        public bool success;
      }
      public Isset __isset;

      public global::CallaLio.Service.AutoGen.Obravan.ReleaseInfo Success
      {
        get
        {
          return _success;
        }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      /// <summary>
      /// Reads field 0 as a ReleaseInfo struct through that type's own Read; anything else is
      /// skipped.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          global::Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == global::Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == global::Thrift.Protocol.TType.Struct) {
                  // Assigning Success here flags it, which is what lets recv_CheckRelease return
                  // instead of throwing MissingResult.
                  Success = new global::CallaLio.Service.AutoGen.Obravan.ReleaseInfo();
                  Success.Read(iprot);
                } else { 
                  global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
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

      /// <summary>
      /// A null or unflagged Success writes an empty struct, which the client reports as
      /// MissingResult.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("CheckRelease_result");
          oprot.WriteStructBegin(struc);
          global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = global::Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Shows Success only when it is flagged and not null.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("CheckRelease_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// The server-side contract Processor calls into; an implementation's return value becomes the
    /// reply's Success, and any exception it throws other than a transport error becomes an
    /// InternalError reply.
    /// </summary>
    public interface ISync {
      global::CallaLio.Service.AutoGen.Obravan.Result SendExceptionLog(string product, string version, string source, string message, string details);
      global::CallaLio.Service.AutoGen.Obravan.ReleaseInfo CheckRelease(string product, string version, string channel);
    }

  }


  [global::System.Serializable]
  public partial class Result : global::Thrift.Protocol.TBase, global::Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// ErrCode is a value type, so its flag is the only way to tell an unset code from a code of 0.
    /// </summary>
    private int _ErrCode;
    private string _ErrMsg;
    private string _Data;

    [global::System.Serializable]
    public struct Isset {
      public bool ErrCode;
      public bool ErrMsg;
      public bool Data;
    }
    /// <summary>
    /// Flags set by the three property setters; Write and ToString consult them to decide which
    /// fields exist.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// 错误码
    /// </summary>
    public int ErrCode
    {
      get
      {
        return _ErrCode;
      }
      set
      {
        __isset.ErrCode = true;
        this._ErrCode = value;
      }
    }

    /// <summary>
    /// 错误信息
    /// </summary>
    public string ErrMsg
    {
      get
      {
        return _ErrMsg;
      }
      set
      {
        __isset.ErrMsg = true;
        this._ErrMsg = value;
      }
    }

    /// <summary>
    /// 返回数据
    /// </summary>
    public string Data
    {
      get
      {
        return _Data;
      }
      set
      {
        __isset.Data = true;
        this._Data = value;
      }
    }

    /// <summary>
    /// Reads ErrCode as field 1 (I32), ErrMsg as field 2 and Data as field 3 (strings) until Stop;
    /// mismatched types and unknown ids are skipped.
    /// </summary>
    public void Read (global::Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // The wire type must be I32 for the code to be taken; any other type for field 1 is
              // skipped and leaves ErrCode unflagged.
              if (field.Type == global::Thrift.Protocol.TType.I32) {
                ErrCode = iprot.ReadI32();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == global::Thrift.Protocol.TType.String) {
                ErrMsg = iprot.ReadString();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == global::Thrift.Protocol.TType.String) {
                Data = iprot.ReadString();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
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

    /// <summary>
    /// Writes the fields in id order, then Stop; ErrCode needs only its flag, the strings also need
    /// to be non-null.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("Result");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
        // No null check is possible for an int, so a flagged ErrCode of 0 is still written.
        if (__isset.ErrCode) {
          field.Name = "ErrCode";
          field.Type = global::Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ErrCode);
          oprot.WriteFieldEnd();
        }
        // A string field set to null keeps its flag but is not sent, so the reader sees it as
        // absent.
        if (ErrMsg != null && __isset.ErrMsg) {
          field.Name = "ErrMsg";
          field.Type = global::Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ErrMsg);
          oprot.WriteFieldEnd();
        }
        if (Data != null && __isset.Data) {
          field.Name = "Data";
          field.Type = global::Thrift.Protocol.TType.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Data);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Trace: ErrCode set to 0 and Data set to "x" with ErrMsg unset gives "Result(ErrCode: 0,
    /// Data: x)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("Result(");
      bool __first = true;
      // Mirrors Write: the code prints whenever flagged, even when it is 0.
      if (__isset.ErrCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ErrCode: ");
        __sb.Append(ErrCode);
      }
      if (ErrMsg != null && __isset.ErrMsg) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ErrMsg: ");
        __sb.Append(ErrMsg);
      }
      if (Data != null && __isset.Data) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Data: ");
        __sb.Append(Data);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
