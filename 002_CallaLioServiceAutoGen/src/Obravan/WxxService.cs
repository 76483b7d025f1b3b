/*
 * Implements a Thrift remote service with five calls about cards, bills and employees, in both
 * client and server form. On the client side, each public call on Client writes a Call message
 * holding an args struct to the output protocol and flushes it. It then blocks while it reads the
 * matching result struct from the input protocol, so calls on one Client must not interleave. On
 * the server side, Processor reads a message name and looks it up in a name-to-handler map filled
 * in its constructor; the handler decodes the args, calls the ISync implementation and writes a
 * Reply or Exception message that echoes the caller's sequence number. The args and result classes
 * fix the field IDs and wire types both sides must agree on: arguments use IDs 1 and 2, and return
 * values use ID 0. Each struct records assigned fields in an Isset flag set, and Write emits only
 * fields that are both flagged and non-null.
 */
using System;
using CallaLio.Service.AutoGen.Prod;

namespace CallaLio.Service.AutoGen.Obravan
{

  public partial class WxxService {
    /// <summary>
    /// Adds no members of its own; it lets Client be used wherever the five ISync calls are
    /// expected.
    /// </summary>
    public interface Iface : ISync {
    }

    /// <summary>
    /// Synchronous caller in which each public call is a send_ followed by a recv_ on the same
    /// instance. Replies are paired with requests only by arrival order, so if a caller uses the
    /// public send_ and recv_ methods separately, it must read the reply to one send_ before
    /// sending the next request.
    /// </summary>
    public class Client : IDisposable, WxxService.Iface, WxxService.ISync {
      /// <summary>
      /// Passes the same protocol object as input and output, so requests and replies travel over
      /// one transport.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// No null check is made here, so a null protocol shows up only as a NullReferenceException
      /// on the first send_ or recv_.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sequence number written into every Call header. Nothing in the code shown assigns it, so
      /// it stays at its default 0 unless a subclass sets it, and the server echoes that value
      /// back.
      /// </summary>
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
      /// <summary>
      /// Guards Dispose so the protocols are released through this object at most once.
      /// </summary>
      private bool _IsDisposed;

      // IDisposable
      public void Dispose()
      {
        // The public entry always takes the managed path, so both protocol fields are disposed
        // when they are not null.
        Dispose(true);
      }

      /// <summary>
      /// With the single-argument constructor both fields hold one protocol object, so that object
      /// receives two Dispose calls here. With disposing false nothing is released, but the object
      /// is still marked disposed, and a later Dispose(true) then does nothing.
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
        // Set outside the disposing check so that every path through this method leaves the
        // instance marked as disposed.
        _IsDisposed = true;
      }
      #endregion

      
      /// <summary>
      /// Blocking round trip: nothing else may read or write these protocols between the send and
      /// the receive. A null list from the server handler never arrives as null; recv_GetCard
      /// throws MissingResult instead.
      /// </summary>
      public System.Collections.Generic.List<SCardPartInfo> GetCard(string userId)
      {
        send_GetCard(userId);
        return recv_GetCard();
      }

      public void send_GetCard(string userId)
      {
        // The header carries the method name that Processor uses as its dispatch key, the Call
        // type and the current seqid_.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCard", Thrift.Protocol.TMessageType.Call, seqid_));
        GetCard_args args = new GetCard_args();
        args.UserId = userId;
        // The argument is written only when it is non-null. A null userId therefore produces an
        // args struct that holds just the Stop marker, and the server decodes it with UserId left
        // null.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flush pushes buffered request bytes onto the transport. Without it, a buffered transport
        // could still hold the request while recv_GetCard blocks waiting for a reply.
        oprot_.Transport.Flush();
      }

      public System.Collections.Generic.List<SCardPartInfo> recv_GetCard()
      {
        // Treats whatever message comes next on the input protocol as this call's reply; its name
        // and sequence number are not compared with the request.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message carries a TApplicationException body instead of a result
        // struct, such as the InternalError or UnknownMethod replies that Processor writes. The
        // exception is read and the message closed, and then it is thrown to the caller.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message end is consumed before throwing, so the input protocol is left at the
          // start of the next message.
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetCard_result result = new GetCard_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The flag is set only when field 0 arrived with list type. Trace: if the handler returned
        // null, the server's result had the flag set, but Write left out the null field. Here the
        // flag stays false, so MissingResult is thrown.
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetCard failed: unknown result");
      }

      /// <summary>
      /// Same round trip as GetCard, but the reply is a single SCardModel struct rather than a
      /// list.
      /// </summary>
      public SCardModel GetCardInfo(string cardNo)
      {
        send_GetCardInfo(cardNo);
        return recv_GetCardInfo();
      }

      public void send_GetCardInfo(string cardNo)
      {
        // The header name "GetCardInfo" must match the key registered in Processor's map, or the
        // server answers UnknownMethod.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCardInfo", Thrift.Protocol.TMessageType.Call, seqid_));
        GetCardInfo_args args = new GetCardInfo_args();
        args.CardNo = cardNo;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// A reply whose field 0 is missing, or is not a struct, leaves the success flag false and
      /// ends in the MissingResult exception below.
      /// </summary>
      public SCardModel recv_GetCardInfo()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetCardInfo_result result = new GetCardInfo_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetCardInfo failed: unknown result");
      }

      /// <summary>
      /// Sends a card number and a paging struct. Either may be null, and a null one is simply left
      /// out of the request rather than rejected.
      /// </summary>
      public SCardModel GetBillMember(string cardNo, SPagingParams opt)
      {
        send_GetBillMember(cardNo, opt);
        return recv_GetBillMember();
      }

      public void send_GetBillMember(string cardNo, SPagingParams opt)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetBillMember", Thrift.Protocol.TMessageType.Call, seqid_));
        GetBillMember_args args = new GetBillMember_args();
        args.CardNo = cardNo;
        // Assigning through the property sets opt's isset flag even for null; the null check in
        // Write still drops the field.
        args.Opt = opt;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes an SCardModel from field 0. Errors follow the same path as the other recv_
      /// methods: an Exception message is rethrown, and an absent result becomes MissingResult.
      /// </summary>
      public SCardModel recv_GetBillMember()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetBillMember_result result = new GetBillMember_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetBillMember failed: unknown result");
      }

      /// <summary>
      /// Looks up one employee record by openId. A null record from the handler reaches this caller
      /// as a MissingResult exception, not as null.
      /// </summary>
      public SEmployeeBean GetEmployeeInfo(string openId)
      {
        send_GetEmployeeInfo(openId);
        return recv_GetEmployeeInfo();
      }

      public void send_GetEmployeeInfo(string openId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetEmployeeInfo", Thrift.Protocol.TMessageType.Call, seqid_));
        GetEmployeeInfo_args args = new GetEmployeeInfo_args();
        args.OpenId = openId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the reply to the last send_GetEmployeeInfo. If a different call's reply is waiting
      /// on the input instead, it is still decoded as GetEmployeeInfo_result, and unknown fields
      /// are skipped.
      /// </summary>
      public SEmployeeBean recv_GetEmployeeInfo()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetEmployeeInfo_result result = new GetEmployeeInfo_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetEmployeeInfo failed: unknown result");
      }

      /// <summary>
      /// Returns the list of award structs from field 0. An empty list on the server stays an empty
      /// list here, because the list is created before its elements are read.
      /// </summary>
      public System.Collections.Generic.List<SWxxOperatorAward> GetEmployeeOrderList(string openId)
      {
        send_GetEmployeeOrderList(openId);
        return recv_GetEmployeeOrderList();
      }

      public void send_GetEmployeeOrderList(string openId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetEmployeeOrderList", Thrift.Protocol.TMessageType.Call, seqid_));
        GetEmployeeOrderList_args args = new GetEmployeeOrderList_args();
        args.OpenId = openId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Like recv_GetCard, except that the list elements are SWxxOperatorAward structs.
      /// </summary>
      public System.Collections.Generic.List<SWxxOperatorAward> recv_GetEmployeeOrderList()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetEmployeeOrderList_result result = new GetEmployeeOrderList_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetEmployeeOrderList failed: unknown result");
      }

    }
    /// <summary>
    /// Server-side dispatcher in which each Process call handles exactly one request and reply. The
    /// handler map is filled in the constructor; Process only reads it.
    /// </summary>
    public class Processor : Thrift.TProcessor {
      public Processor(WxxService.ISync iface)
      {
        // iface_ receives every decoded call and is not checked for null. A null iface would fail
        // inside a handler's try block and be answered with an InternalError reply.
        iface_ = iface;
        // Keys must exactly match the names that clients put in message headers. A name missing
        // from the map is answered with UnknownMethod rather than reaching iface_.
        processMap_["GetCard"] = GetCard_Process;
        processMap_["GetCardInfo"] = GetCardInfo_Process;
        processMap_["GetBillMember"] = GetBillMember_Process;
        processMap_["GetEmployeeInfo"] = GetEmployeeInfo_Process;
        processMap_["GetEmployeeOrderList"] = GetEmployeeOrderList_Process;
      }

      /// <summary>
      /// Each handler receives the caller's seqid so its reply can echo it, plus both protocols,
      /// because the handler reads the remaining arguments and writes the whole reply itself.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      private WxxService.ISync iface_;
      /// <summary>
      /// Because the map is protected and mutable, a subclass can add or replace entries; Process
      /// consults it once per incoming message.
      /// </summary>
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Returns true when an exchange completed, including one answered with UnknownMethod, and
      /// false when an IOException ended it. Other exceptions, such as protocol errors while
      /// decoding arguments or transport errors a handler rethrows, leave Process and go to its
      /// caller.
      /// </summary>
      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        try {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null on a miss, which the check below relies on.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // Skipping the unread argument struct and closing the message keeps the input aligned,
            // so the next request is read from its true start.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
            // The error reply reuses the incoming name and sequence number, so the client pairs it
            // with its own call and throws it from recv_.
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // An unknown name counts as handled, so the connection stays usable for further
            // requests.
            return true;
          }
          // The header has already been consumed here. The handler continues with the argument
          // struct that follows it and writes the full reply.
          fn( msg.SeqID, iprot, oprot);
        } catch (System.IO.IOException) {
          return false;
        }
        return true;
      }

      /// <summary>
      /// Arguments are fully read and the request message closed before the handler runs, so a
      /// handler failure never leaves the input partly read.
      /// </summary>
      public void GetCard_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        GetCard_args args = new GetCard_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
            GetCard_result result = new GetCard_result();
        try {
          // The Reply header is written only after the handler returns. A handler exception
          // therefore skips it, and only the Exception header below is written.
          result.Success = iface_.GetCard(args.UserId);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCard", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCard", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        // Both branches above wrote a header and a body, so closing and flushing here completes
        // whichever reply was chosen.
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same flow as GetCard_Process for the card-number lookup: read the args, call iface_, then
      /// write a Reply or InternalError message with the echoed seqid.
      /// </summary>
      public void GetCardInfo_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        GetCardInfo_args args = new GetCardInfo_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
            GetCardInfo_result result = new GetCardInfo_result();
        try {
          // CardNo is null here when the request left field 1 out or sent it with a type other
          // than string; the handler receives that null.
          result.Success = iface_.GetCardInfo(args.CardNo);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCardInfo", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCardInfo", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes both decoded arguments to the handler in their declared order, card number first
      /// and paging options second.
      /// </summary>
      public void GetBillMember_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        GetBillMember_args args = new GetBillMember_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
            GetBillMember_result result = new GetBillMember_result();
        try {
          // Either argument can be null when its field was absent from the request, so the handler
          // must accept null in both places.
          result.Success = iface_.GetBillMember(args.CardNo, args.Opt);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetBillMember", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetBillMember", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles the employee lookup. A null SEmployeeBean from iface_ is stored as set but not
      /// written, so the client sees MissingResult.
      /// </summary>
      public void GetEmployeeInfo_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        GetEmployeeInfo_args args = new GetEmployeeInfo_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
            GetEmployeeInfo_result result = new GetEmployeeInfo_result();
        try {
          // Only a successful return reaches the Reply header; any non-transport exception thrown
          // by GetEmployeeInfo becomes InternalError.
          result.Success = iface_.GetEmployeeInfo(args.OpenId);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetEmployeeInfo", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetEmployeeInfo", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles the order-list call. Its result is a list whose element count is written in the
      /// list header by GetEmployeeOrderList_result.Write.
      /// </summary>
      public void GetEmployeeOrderList_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        GetEmployeeOrderList_args args = new GetEmployeeOrderList_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
            GetEmployeeOrderList_result result = new GetEmployeeOrderList_result();
        try {
          // The returned list is written as it stands; an empty list produces a list header with
          // count 0 and no elements.
          result.Success = iface_.GetEmployeeOrderList(args.OpenId);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetEmployeeOrderList", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetEmployeeOrderList", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }



  /// <summary>
  /// Request struct for GetCard, written by the client and read by the processor. Its single field
  /// is ID 1 with string type on both sides.
  /// </summary>
  [Serializable]
  public class GetCard_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private string _userId;

    /// <summary>
    /// Holds one flag per field, set by the property setter. Write and ToString test the flag
    /// together with a null check.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool userId;
    }

    public string UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        // Assigning through the property, even when the value is null, marks the field as set.
        __isset.userId = true;
        this._userId = value;
      }
    }

    /// <summary>
    /// Reads fields in any order until the Stop marker. Unknown IDs, and known IDs that arrive with
    /// an unexpected type, are skipped, so a request with extra fields still decodes. Fields that
    /// are absent keep their unset state.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Depth is counted on the protocol so that nested struct reads can be bounded; the finally
      // block restores the count even when reading throws.
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                // Going through the property rather than the private field sets the isset flag as
                // well.
                UserId = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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

    /// <summary>
    /// Writes the struct header, the flagged non-null fields and the Stop marker, adjusting the
    /// protocol's depth counter in the same way as Read.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCard_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Example: after UserId = null the flag is true, but the null test fails, so only the Stop
        // marker is written.
        if (UserId != null && __isset.userId) {
          field.Name = "userId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(UserId);
          oprot.WriteFieldEnd();
        }
        // The Stop marker ends the struct; Read loops until it sees this marker.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Lists only set, non-null fields. For example, UserId "u1" gives GetCard_args(UserId: u1),
    /// and an unset field gives GetCard_args().
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetCard_args(");
      bool __first = true;
      if (UserId != null && __isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Reply struct for GetCard, where the return value is field 0, a list of SCardPartInfo structs.
  /// </summary>
  [Serializable]
  public class GetCard_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private System.Collections.Generic.List<SCardPartInfo> _success;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
    }

    public System.Collections.Generic.List<SCardPartInfo> Success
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            // ID 0 holds the call's return value; Client.recv_GetCard reads only this field's
            // flag.
            case 0:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // A fresh list is created even when the count is 0, so an empty reply list
                  // decodes as empty and sets the flag, rather than counting as missing.
                  Success = new System.Collections.Generic.List<SCardPartInfo>();
                  Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                  // The element count comes from the list header. Each element is read as a nested
                  // struct, in wire order, and appended.
                  for(int _i9 = 0; _i9 < _list8.Count; ++_i9)
                  {
                    SCardPartInfo _elem10 = new SCardPartInfo();
                    _elem10.Read(iprot);
                    Success.Add(_elem10);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCard_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // A flagged but null list is left out entirely, and the client then reports MissingResult.
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The list header declares the element type Struct and the count. For example, three
              // cards give TList(Struct, 3) followed by three struct bodies.
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Success.Count));
              foreach (SCardPartInfo _iter11 in Success)
              {
                _iter11.Write(oprot);
              }
              oprot.WriteListEnd();
            }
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetCard_result(");
      bool __first = true;
      if (Success != null && __isset.success) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Success: ");
        // Appends the List object itself, so the output shows the list's type name rather than its
        // elements.
        __sb.Append(Success);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Request struct for GetCardInfo, with a single field: ID 1, string type.
  /// </summary>
  [Serializable]
  public class GetCardInfo_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private string _cardNo;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool cardNo;
    }

    public string CardNo
    {
      get
      {
        return _cardNo;
      }
      set
      {
        __isset.cardNo = true;
        this._cardNo = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                // A string field 1 is stored through the property, which marks it as set; any
                // other type at ID 1 is skipped.
                CardNo = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCardInfo_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (CardNo != null && __isset.cardNo) {
          field.Name = "cardNo";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(CardNo);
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetCardInfo_args(");
      bool __first = true;
      if (CardNo != null && __isset.cardNo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardNo: ");
        __sb.Append(CardNo);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Reply struct for GetCardInfo, with field 0 holding one SCardModel struct.
  /// </summary>
  [Serializable]
  public class GetCardInfo_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private SCardModel _success;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
    }

    public SCardModel Success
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A new SCardModel is created and filled from the nested struct. A field 0 of
                // another type is skipped, leaving Success unset.
                Success = new SCardModel();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCardInfo_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // The flag and null checks together mean a null SCardModel from the handler is never
        // written.
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Struct;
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetCardInfo_result(");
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
  /// Request struct for GetBillMember with two independent fields: the card number as ID 1 (string)
  /// and the paging options as ID 2 (struct).
  /// </summary>
  [Serializable]
  public class GetBillMember_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private string _cardNo;
    private SPagingParams _opt;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool cardNo;
      public bool opt;
    }

    public string CardNo
    {
      get
      {
        return _cardNo;
      }
      set
      {
        __isset.cardNo = true;
        this._cardNo = value;
      }
    }

    public SPagingParams Opt
    {
      get
      {
        return _opt;
      }
      set
      {
        __isset.opt = true;
        this._opt = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                CardNo = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Opt is decoded as a nested SPagingParams. If ID 2 is absent, Opt stays null and
            // unflagged.
            case 2:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Opt = new SPagingParams();
                Opt.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetBillMember_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Each field is written independently, so a request may carry CardNo only, Opt only, both
        // or neither.
        if (CardNo != null && __isset.cardNo) {
          field.Name = "cardNo";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(CardNo);
          oprot.WriteFieldEnd();
        }
        if (Opt != null && __isset.opt) {
          field.Name = "opt";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Opt.Write(oprot);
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
    /// Produces output such as GetBillMember_args(CardNo: C1, Opt: ...). __first decides whether a
    /// comma goes before a field, so a comma appears only between printed fields.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetBillMember_args(");
      bool __first = true;
      if (CardNo != null && __isset.cardNo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardNo: ");
        __sb.Append(CardNo);
      }
      if (Opt != null && __isset.opt) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opt: ");
        __sb.Append(Opt== null ? "<null>" : Opt.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Reply struct for GetBillMember, with field 0 holding one SCardModel, decoded in the same way
  /// as in GetCardInfo_result.
  /// </summary>
  [Serializable]
  public class GetBillMember_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private SCardModel _success;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
    }

    public SCardModel Success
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new SCardModel();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetBillMember_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // A flagged but null Success produces only the Stop marker, so the client raises
        // MissingResult.
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Struct;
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetBillMember_result(");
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
  /// Request struct for GetEmployeeInfo, with a single string field at ID 1 named openId on the
  /// wire.
  /// </summary>
  [Serializable]
  public class GetEmployeeInfo_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private string _openId;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool openId;
    }

    public string OpenId
    {
      get
      {
        return _openId;
      }
      set
      {
        __isset.openId = true;
        this._openId = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                // Going through the OpenId property sets the openId flag that Write later checks.
                OpenId = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetEmployeeInfo_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (OpenId != null && __isset.openId) {
          field.Name = "openId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(OpenId);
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetEmployeeInfo_args(");
      bool __first = true;
      if (OpenId != null && __isset.openId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpenId: ");
        __sb.Append(OpenId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Reply struct for GetEmployeeInfo, with field 0 holding one SEmployeeBean struct.
  /// </summary>
  [Serializable]
  public class GetEmployeeInfo_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private SEmployeeBean _success;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
    }

    public SEmployeeBean Success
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A field 0 of struct type replaces any earlier Success value; a field 0 of
                // another type is skipped.
                Success = new SEmployeeBean();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetEmployeeInfo_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.Struct;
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetEmployeeInfo_result(");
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
  /// Request struct for GetEmployeeOrderList. Its layout matches GetEmployeeInfo_args: a single
  /// string field at ID 1.
  /// </summary>
  [Serializable]
  public class GetEmployeeOrderList_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private string _openId;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool openId;
    }

    public string OpenId
    {
      get
      {
        return _openId;
      }
      set
      {
        __isset.openId = true;
        this._openId = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                OpenId = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetEmployeeOrderList_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null OpenId writes no field, and the processor then passes null to the handler.
        if (OpenId != null && __isset.openId) {
          field.Name = "openId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(OpenId);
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetEmployeeOrderList_args(");
      bool __first = true;
      if (OpenId != null && __isset.openId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpenId: ");
        __sb.Append(OpenId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Reply struct for GetEmployeeOrderList, with field 0 holding a list of SWxxOperatorAward
  /// structs.
  /// </summary>
  [Serializable]
  public class GetEmployeeOrderList_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private System.Collections.Generic.List<SWxxOperatorAward> _success;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
    }

    public System.Collections.Generic.List<SWxxOperatorAward> Success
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // Creating the list before the loop means a count of 0 still yields an empty,
                  // flagged list.
                  Success = new System.Collections.Generic.List<SWxxOperatorAward>();
                  Thrift.Protocol.TList _list12 = iprot.ReadListBegin();
                  for(int _i13 = 0; _i13 < _list12.Count; ++_i13)
                  {
                    SWxxOperatorAward _elem14 = new SWxxOperatorAward();
                    _elem14.Read(iprot);
                    Success.Add(_elem14);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetEmployeeOrderList_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The element count is taken from the list at write time. For example, two awards
              // give TList(Struct, 2) followed by two struct bodies.
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Success.Count));
              foreach (SWxxOperatorAward _iter15 in Success)
              {
                _iter15.Write(oprot);
              }
              oprot.WriteListEnd();
            }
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GetEmployeeOrderList_result(");
      bool __first = true;
      if (Success != null && __isset.success) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Success: ");
        // As in GetCard_result, this prints the list's type name rather than its elements.
        __sb.Append(Success);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

  /// <summary>
  /// Contract that the server implementation fulfils and that Client also implements; Processor
  /// calls these five methods, one per registered message name. An exception from any of them
  /// becomes an InternalError reply, and a null return reaches the client as MissingResult.
  /// </summary>
  public interface ISync {
    System.Collections.Generic.List<SCardPartInfo> GetCard(string userId);

    SCardModel GetCardInfo(string cardNo);

    SCardModel GetBillMember(string cardNo, SPagingParams opt);

    SEmployeeBean GetEmployeeInfo(string openId);

    System.Collections.Generic.List<SWxxOperatorAward> GetEmployeeOrderList(string openId);

  }
}
}
