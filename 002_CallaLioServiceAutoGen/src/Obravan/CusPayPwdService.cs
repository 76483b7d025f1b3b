/*
 * Defines a remote-call service with three operations on a customer pay password keyed by a store
 * code: save, update and find. Client turns each ISync call into a Call message: it writes the
 * operation name, wraps the arguments in the matching _args struct and flushes, then reads the
 * Reply into the matching _result struct. Processor is the server side: it reads the message name,
 * looks up a handler in its map, decodes the _args struct, calls an ISync implementation and
 * writes back a _result struct or an exception. Each _args and _result struct records in an Isset
 * struct which properties were assigned, and Write sends only flagged fields. Client and Processor
 * must agree on the field IDs and wire types used in Read and Write, or fields are skipped on
 * arrival.
 */
namespace CallaLio.Service.AutoGen.Obravan
{
  public partial class CusPayPwdService {
    /// <summary>
    /// Iface adds no members to ISync; Client implements both, while Processor needs only an ISync
    /// to dispatch into.
    /// </summary>
    public interface Iface : ISync {
    }

    /// <summary>
    /// The contract shared by both sides: Client fulfils it with remote calls, and a local
    /// implementation passed to Processor fulfils it on the server.
    /// </summary>
    public interface ISync {
      Result saveCusPayPwd(string storeCode, int cusId, string pwd);
      Result updateCusPayPwd(string storeCode, SCusPayModel model);
      SCusPayModel findCusPayPwd(string storeCode, int cusId);
    }
    /// <summary>
    /// Wire form of the three arguments of saveCusPayPwd, with field IDs 1 for storeCode, 2 for
    /// cusId and 3 for pwd; Client fills it through the setters and Processor fills it through
    /// Read.
    /// </summary>
    [System.Serializable] public class saveCusPayPwd_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private int _cusId;
      private string _pwd;

      /// <summary>
      /// Set only by the property setters, so it tells Write and ToString which fields were
      /// assigned; a field that arrives with the wrong wire type is skipped and its flag stays
      /// false.
      /// </summary>
      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool storeCode;
        public bool cusId;
        public bool pwd;
      }

      public string StoreCode
      {
        get
        {
          return _storeCode;
        }
        set
        {
          // Assigning null still marks storeCode as set, but Write also requires a non-null
          // string, so a null value is simply left off the wire.
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public int CusId
      {
        get
        {
          return _cusId;
        }
        set
        {
          // The flag lets a caller tell an assigned 0 apart from a cusId that was never received.
          __isset.cusId = true;
          this._cusId = value;
        }
      }

      public string Pwd
      {
        get
        {
          return _pwd;
        }
        set
        {
          __isset.pwd = true;
          this._pwd = value;
        }
      }


      public saveCusPayPwd_args() {
      }

      /// <summary>
      /// Reads fields until the Stop marker, matching each by ID and expected type. An unknown ID
      /// or a type mismatch is skipped so the rest of the struct still decodes, and the affected
      /// property keeps its default with its Isset flag false.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        // Counts nesting depth on the protocol; the finally block undoes it so the counter stays
        // balanced even when a read throws.
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            // Stop closes the field list; ReadStructEnd is called only after the loop leaves here.
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                // Checking the type before reading keeps the stream aligned: reading a string from
                // a field of another type would consume the wrong bytes.
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                  CusId = iprot.ReadI32();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Pwd = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              // IDs other than 1 to 3 are skipped, so a struct sent with extra fields can still be
              // read.
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            // Called for every field, read or skipped, to keep begin and end calls paired.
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
      /// Writes only flagged fields, then Stop. Example: StoreCode set to "S1" and CusId set to 0
      /// with Pwd never assigned produce field 1, field 2 with value 0, then Stop.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("saveCusPayPwd_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          // cusId is a value type and cannot be null, so only the flag is checked and an assigned
          // 0 is still written.
          if (__isset.cusId) {
            field.Name = "cusId";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(CusId);
            oprot.WriteFieldEnd();
          }
          if (Pwd != null && __isset.pwd) {
            field.Name = "pwd";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Pwd);
            oprot.WriteFieldEnd();
          }
          // The Stop field is what ends the reading loop of Read on the other side.
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Lists only set, non-null fields, comma-separated; with Pwd unset it yields
      /// "saveCusPayPwd_args(StoreCode: S1, CusId: 7)".
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("saveCusPayPwd_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          // The __first flag keeps a separator from appearing before the first listed field.
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (__isset.cusId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("CusId: ");
          __sb.Append(CusId);
        }
        if (Pwd != null && __isset.pwd) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Pwd: ");
          __sb.Append(Pwd);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Reply wrapper for saveCusPayPwd; the returned Result travels as field 0 with struct type.
    /// </summary>
    [System.Serializable] public class saveCusPayPwd_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private Result _success;

      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool success;
      }

      public Result Success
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


      public saveCusPayPwd_result() {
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
              // Field 0 carries the return value; a new Result decodes itself from the same
              // protocol, so its own Read adds to the same recursion counter.
              case 0:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Success = new Result();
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
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("saveCusPayPwd_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          // Both the flag and a non-null value are required: a handler that returns null sets the
          // flag through the setter, yet nothing is written, so the client finds no field 0 and
          // raises MissingResult.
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
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("saveCusPayPwd_result(");
        bool __first = true;
        // Prints "saveCusPayPwd_result()" when no value was set or the value is null.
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
    /// Arguments of updateCusPayPwd: storeCode as field 1 and an SCusPayModel as a nested struct in
    /// field 2.
    /// </summary>
    [System.Serializable] public class updateCusPayPwd_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private SCusPayModel _model;

      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool storeCode;
        public bool model;
      }

      public string StoreCode
      {
        get
        {
          return _storeCode;
        }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public SCusPayModel Model
      {
        get
        {
          return _model;
        }
        set
        {
          __isset.model = true;
          this._model = value;
        }
      }


      public updateCusPayPwd_args() {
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
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                // The model is decoded only when the wire type is Struct; otherwise it is skipped
                // and Model stays null with its flag unset.
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Model = new SCusPayModel();
                  Model.Read(iprot);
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
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("updateCusPayPwd_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          // Unlike cusId in the other argument structs, the model must be non-null as well as
          // flagged, because it is written by calling its own Write.
          if (Model != null && __isset.model) {
            field.Name = "model";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // The model writes its own fields and Stop inside field 2; WriteFieldEnd then closes
            // field 2 of this struct.
            Model.Write(oprot);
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
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("updateCusPayPwd_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (Model != null && __isset.model) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Model: ");
          __sb.Append(Model== null ? "<null>" : Model.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Reply wrapper for updateCusPayPwd, laid out like saveCusPayPwd_result with a Result in field
    /// 0.
    /// </summary>
    [System.Serializable] public class updateCusPayPwd_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private Result _success;

      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool success;
      }

      public Result Success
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


      public updateCusPayPwd_result() {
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
                  // As with the save reply, a Result is created before reading, so Success is
                  // non-null whenever field 0 arrived as a struct.
                  Success = new Result();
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
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("updateCusPayPwd_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          // A null Success leaves field 0 out even when flagged, which the client reads as a
          // missing result.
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
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("updateCusPayPwd_result(");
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
    /// Arguments of findCusPayPwd: storeCode in field 1 and cusId as a 32-bit integer in field 2;
    /// no password travels in this request.
    /// </summary>
    [System.Serializable] public class findCusPayPwd_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private int _cusId;

      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool storeCode;
        public bool cusId;
      }

      public string StoreCode
      {
        get
        {
          return _storeCode;
        }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public int CusId
      {
        get
        {
          return _cusId;
        }
        set
        {
          __isset.cusId = true;
          this._cusId = value;
        }
      }


      public findCusPayPwd_args() {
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
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                // A cusId sent with another wire type is skipped, leaving CusId at 0 with its flag
                // false; the Processor still passes that 0 on to the handler.
                if (field.Type == Thrift.Protocol.TType.I32) {
                  CusId = iprot.ReadI32();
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
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("findCusPayPwd_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          // As in the save arguments, an assigned cusId of 0 is written because only the flag is
          // tested.
          if (__isset.cusId) {
            field.Name = "cusId";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(CusId);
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
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("findCusPayPwd_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (__isset.cusId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("CusId: ");
          __sb.Append(CusId);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Reply wrapper for findCusPayPwd; here field 0 carries an SCusPayModel instead of a Result.
    /// </summary>
    [System.Serializable] public class findCusPayPwd_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private SCusPayModel _success;

      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool success;
      }

      public SCusPayModel Success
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


      public findCusPayPwd_result() {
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
                  // The model is decoded in place from the reply stream, sharing the protocol's
                  // recursion counter.
                  Success = new SCusPayModel();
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
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("findCusPayPwd_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          // When the found model is null, field 0 is left out and the client's recv_findCusPayPwd
          // throws MissingResult instead of returning null.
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
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("findCusPayPwd_result(");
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
    /// Synchronous caller over one input and one output protocol. Each interface method is a send_
    /// then recv_ pair, so a call must finish reading its reply before the next call starts, or a
    /// reply would be matched to the wrong request.
    /// </summary>
    public class Client : System.IDisposable, 
    CusPayPwdService.Iface, CusPayPwdService.ISync {
      /// <summary>
      /// Uses one protocol object for both directions, so requests and replies share the same
      /// transport.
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
      /// <summary>
      /// Placed in the header of each outgoing message; this class never changes it from 0, and the
      /// recv_ methods do not compare it with the reply's number.
      /// </summary>
      protected int seqid_;

      public Thrift.Protocol.TProtocol InputProtocol {
        get {return iprot_;}
      }
      public Thrift.Protocol.TProtocol OutputProtocol {
        get {return oprot_;}
      }


      #region " IDisposable Support "
      private bool _IsDisposed;

      /// <summary>
      /// Disposes both protocols on the first call; later calls do nothing because _IsDisposed is
      /// then true.
      /// </summary>
      public void Dispose()
      {
        Dispose(true);
      }
      
      // IDisposable
      protected virtual void Dispose(bool disposing)
      {
        // The flag makes repeated Dispose calls harmless.
        if (!_IsDisposed)
        {
          if (disposing)
          {
            if (iprot_ != null)
            {
              ((System.IDisposable)iprot_).Dispose();
            }
            if (oprot_ != null)
            {
              ((System.IDisposable)oprot_).Dispose();
            }
          }
        }
        // Set even when disposing is false, so the protocols are not released by a later call
        // either.
        _IsDisposed = true;
      }
      #endregion

      
      /// <summary>
      /// Blocking call: writes the request, then waits for the reply and returns its decoded
      /// Result.
      /// </summary>
      public Result saveCusPayPwd(string storeCode, int cusId, string pwd)
      {
        send_saveCusPayPwd(storeCode, cusId, pwd);
        return recv_saveCusPayPwd();

      }

      public void send_saveCusPayPwd(string storeCode, int cusId, string pwd)
      {
        // The name "saveCusPayPwd" is the key Processor uses to pick its handler, so it must match
        // the Processor's map entry.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("saveCusPayPwd", Thrift.Protocol.TMessageType.Call, seqid_));
        saveCusPayPwd_args args = new saveCusPayPwd_args();
        args.StoreCode = storeCode;
        args.CusId = cusId;
        args.Pwd = pwd;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushing pushes the buffered request out before recv_ starts waiting for the reply.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads one reply. An Exception message is decoded into a TApplicationException and thrown
      /// after the message is finished; otherwise the result struct is read and field 0 returned.
      /// </summary>
      public Result recv_saveCusPayPwd()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // Ending the message before throwing leaves the input ready for the next reply.
          iprot_.ReadMessageEnd();
          throw x;
        }
        saveCusPayPwd_result result = new saveCusPayPwd_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Only the flag is tested: if the server sent no field 0, for instance because its handler
        // returned null, the flag stays false and MissingResult is thrown rather than null
        // returned.
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "saveCusPayPwd failed: unknown result");
      }

      /// <summary>
      /// Same request and reply pattern as saveCusPayPwd, sending the model as a nested struct.
      /// </summary>
      public Result updateCusPayPwd(string storeCode, SCusPayModel model)
      {
        send_updateCusPayPwd(storeCode, model);
        return recv_updateCusPayPwd();

      }

      public void send_updateCusPayPwd(string storeCode, SCusPayModel model)
      {
        // The request header carries the operation name used for dispatch and the current seqid_.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updateCusPayPwd", Thrift.Protocol.TMessageType.Call, seqid_));
        updateCusPayPwd_args args = new updateCusPayPwd_args();
        args.StoreCode = storeCode;
        args.Model = model;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Mirrors recv_saveCusPayPwd: a server-side exception arrives as an Exception message and is
      /// rethrown here as a TApplicationException.
      /// </summary>
      public Result recv_updateCusPayPwd()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        updateCusPayPwd_result result = new updateCusPayPwd_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "updateCusPayPwd failed: unknown result");
      }

      /// <summary>
      /// Returns the SCusPayModel the server found; a null from the server handler surfaces here as
      /// a MissingResult exception rather than a null return.
      /// </summary>
      public SCusPayModel findCusPayPwd(string storeCode, int cusId)
      {
        send_findCusPayPwd(storeCode, cusId);
        return recv_findCusPayPwd();

      }

      public void send_findCusPayPwd(string storeCode, int cusId)
      {
        // Only storeCode and cusId go out, as fields 1 and 2 of findCusPayPwd_args.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("findCusPayPwd", Thrift.Protocol.TMessageType.Call, seqid_));
        findCusPayPwd_args args = new findCusPayPwd_args();
        args.StoreCode = storeCode;
        args.CusId = cusId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the reply to findCusPayPwd the same way as the other recv_ methods, returning the
      /// decoded model.
      /// </summary>
      public SCusPayModel recv_findCusPayPwd()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        findCusPayPwd_result result = new findCusPayPwd_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "findCusPayPwd failed: unknown result");
      }

    }
    /// <summary>
    /// Server-side dispatcher: maps each operation name to a method that decodes the arguments,
    /// calls iface_ and writes the reply under the caller's sequence ID.
    /// </summary>
    public class Processor : Thrift.TProcessor {
      public Processor(ISync iface)
      {
        iface_ = iface;
        // Keys must match the names Client writes in WriteMessageBegin; a name missing from this
        // map receives an UnknownMethod reply.
        processMap_["saveCusPayPwd"] = saveCusPayPwd_Process;
        processMap_["updateCusPayPwd"] = updateCusPayPwd_Process;
        processMap_["findCusPayPwd"] = findCusPayPwd_Process;
      }

      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      private ISync iface_;
      /// <summary>
      /// Filled once in the constructor and then only read by Process.
      /// </summary>
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Handles exactly one incoming message. Returns false on an IOException so a serving loop
      /// can stop on a broken connection, and true otherwise, including after answering an unknown
      /// method.
      /// </summary>
      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        try {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for an unknown name, which leads to the branch below.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread argument struct is skipped so the input stays aligned for the next
            // message.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the request's name and SeqID so the caller can match it
            // to its call.
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return true;
          }
          // The handler reads the rest of the message and writes its own reply.
          fn(msg.SeqID, iprot, oprot);
        } catch (System.IO.IOException) {
          // Only IOException is turned into false here; any other exception leaves Process.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the arguments and ends the input message before calling the handler, so the request
      /// is fully consumed whatever the handler does.
      /// </summary>
      public void saveCusPayPwd_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        saveCusPayPwd_args args = new saveCusPayPwd_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        saveCusPayPwd_result result = new saveCusPayPwd_result();
        try {
          // The reply header is written only after the handler returns, so an exception from the
          // handler leaves nothing half-written and the catch block can start an Exception message
          // instead.
          result.Success = iface_.saveCusPayPwd(args.StoreCode, args.CusId, args.Pwd);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("saveCusPayPwd", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          // Transport failures go up to the caller of Process; every other exception becomes a
          // generic InternalError reply.
          throw;
        } catch (System.Exception ex) {
          // The full exception goes only to standard error; the client receives just the "
          // Internal error." text.
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("saveCusPayPwd", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        // Ends whichever message was started, Reply or Exception, and flushes it so the client's
        // recv_ call can complete.
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Decodes storeCode and the nested model, then replies with the Result from iface_, in the
      /// same steps as saveCusPayPwd_Process.
      /// </summary>
      public void updateCusPayPwd_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        updateCusPayPwd_args args = new updateCusPayPwd_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        updateCusPayPwd_result result = new updateCusPayPwd_result();
        try {
          // Args.Model may be null when field 2 was absent or of another type; it is passed on as
          // is.
          result.Success = iface_.updateCusPayPwd(args.StoreCode, args.Model);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("updateCusPayPwd", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          // Same fallback as the save handler: the cause stays on the server and the client sees
          // InternalError.
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("updateCusPayPwd", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Decodes storeCode and cusId and replies with the model returned by iface_, or an
      /// InternalError exception if the handler throws.
      /// </summary>
      public void findCusPayPwd_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        findCusPayPwd_args args = new findCusPayPwd_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        findCusPayPwd_result result = new findCusPayPwd_result();
        try {
          // A null model from the handler is still sent as a Reply, but without field 0, which the
          // client turns into MissingResult.
          result.Success = iface_.findCusPayPwd(args.StoreCode, args.CusId);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("findCusPayPwd", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("findCusPayPwd", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        // Completes the message begun in either branch above.
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

  }
}
