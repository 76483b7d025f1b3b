/*
 * Holds a record with five required members (Subject, BeginTime, OverTime, MaxTimes and the Prizes
 * list of SLotteryPrize) and nine optional ones, and moves it to and from a Thrift protocol. The
 * optional members use flagged setters like the other model types, while the required ones are
 * plain auto-properties with no flag. Read tracks the required members in local flags and throws a
 * TProtocolException when any is absent once the struct ends. Write always emits the required
 * members and throws if Subject or Prizes is null. Prizes is read and written element by element
 * through each SLotteryPrize's own Read and Write.
 */
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan {
  [global::System.Serializable]
  public class SLottery : TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// Backing fields exist only for the optional members. Each is assigned through a setter that
    /// also raises its __isset flag.
    /// </summary>
    private int _ErrCode;
    private string _ErrMsg;
    private int _ID;
    private int _VendorId;
    private int _ShopId;
    private int _SpecChan;
    private int _State;
    private int _CreateTime;
    private int _UpdateTime;

    /// <summary>
    /// Flags cover only the nine optional members. Presence of the required ones is checked by
    /// local flags in Read and by null checks in Write.
    /// </summary>
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool ErrCode;
      public bool ErrMsg;
      public bool ID;
      public bool VendorId;
      public bool ShopId;
      public bool SpecChan;
      public bool State;
      public bool CreateTime;
      public bool UpdateTime;
    }

    public int ErrCode {
      get {
        return _ErrCode;
      }
      set {
        __isset.ErrCode = true;
        this._ErrCode = value;
      }
    }

    public string ErrMsg {
      get {
        return _ErrMsg;
      }
      set {
        __isset.ErrMsg = true;
        this._ErrMsg = value;
      }
    }

    public int ID {
      get {
        return _ID;
      }
      set {
        __isset.ID = true;
        this._ID = value;
      }
    }

    public int VendorId {
      get {
        return _VendorId;
      }
      set {
        __isset.VendorId = true;
        this._VendorId = value;
      }
    }

    public int ShopId {
      get {
        return _ShopId;
      }
      set {
        __isset.ShopId = true;
        this._ShopId = value;
      }
    }

    /// <summary>
    /// Required member with no presence flag. Write throws if it is null and never checks whether
    /// it was assigned.
    /// </summary>
    public string Subject { get; set; }

    /// <summary>
    /// BeginTime, OverTime and MaxTimes are required ints. Write always emits them, sending 0 if
    /// they were never assigned.
    /// </summary>
    public int BeginTime { get; set; }

    public int OverTime { get; set; }

    public int MaxTimes { get; set; }

    public int SpecChan {
      get {
        return _SpecChan;
      }
      set {
        __isset.SpecChan = true;
        this._SpecChan = value;
      }
    }

    public int State {
      get {
        return _State;
      }
      set {
        __isset.State = true;
        this._State = value;
      }
    }

    public int CreateTime {
      get {
        return _CreateTime;
      }
      set {
        __isset.CreateTime = true;
        this._CreateTime = value;
      }
    }

    public int UpdateTime {
      get {
        return _UpdateTime;
      }
      set {
        __isset.UpdateTime = true;
        this._UpdateTime = value;
      }
    }

    /// <summary>
    /// Required member. Write throws while it is null, but an empty list is accepted and written
    /// with count 0.
    /// </summary>
    public System.Collections.Generic.List<SLotteryPrize> Prizes { get; set; }

    /// <summary>
    /// Leaves Subject and Prizes null, so Write throws until both are assigned.
    /// </summary>
    public SLottery() {
    }

    /// <summary>
    /// Fills only the required members. All optional flags stay false until their properties are
    /// set.
    /// </summary>
    public SLottery(string Subject, int BeginTime, int OverTime, int MaxTimes, System.Collections.Generic.List<SLotteryPrize> Prizes) : this() {
      this.Subject = Subject;
      this.BeginTime = BeginTime;
      this.OverTime = OverTime;
      this.MaxTimes = MaxTimes;
      this.Prizes = Prizes;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        // These start false on every call, unlike __isset, so a required member counts only if it
        // arrives in this message.
        bool isset_Subject = false;
        bool isset_BeginTime = false;
        bool isset_OverTime = false;
        bool isset_MaxTimes = false;
        bool isset_Prizes = false;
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
              if (field.Type == Thrift.Protocol.TType.I32) {
                ErrCode = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                ErrMsg = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                ID = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.I32) {
                VendorId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.I32) {
                ShopId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.String) {
                Subject = iprot.ReadString();
                // Raised only after a String value was actually read. A wrong wire type takes the
                // skip branch and leaves the member missing.
                isset_Subject = true;
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.I32) {
                BeginTime = iprot.ReadI32();
                isset_BeginTime = true;
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == Thrift.Protocol.TType.I32) {
                OverTime = iprot.ReadI32();
                isset_OverTime = true;
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 9:
              if (field.Type == Thrift.Protocol.TType.I32) {
                MaxTimes = iprot.ReadI32();
                isset_MaxTimes = true;
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 10:
              if (field.Type == Thrift.Protocol.TType.I32) {
                SpecChan = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 11:
              if (field.Type == Thrift.Protocol.TType.I32) {
                State = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 12:
              if (field.Type == Thrift.Protocol.TType.I32) {
                CreateTime = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 13:
              if (field.Type == Thrift.Protocol.TType.I32) {
                UpdateTime = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 14:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // A fresh list replaces any earlier Prizes, so a second read never appends to
                  // old elements.
                  Prizes = new System.Collections.Generic.List<SLotteryPrize>();
                  // The list header gives the element count, and the loop reads exactly that many
                  // structs, each with its own Read on the same protocol.
                  Thrift.Protocol.TList _list54 = iprot.ReadListBegin();
                  for( int _i55 = 0; _i55 < _list54.Count; ++_i55)
                  {
                    SLotteryPrize _elem56;
                    _elem56 = new SLotteryPrize();
                    _elem56.Read(iprot);
                    Prizes.Add(_elem56);
                  }
                  iprot.ReadListEnd();
                }
                isset_Prizes = true;
              } else { 
                // A Prizes field sent with a type other than List is skipped. isset_Prizes then
                // stays false and the check below throws.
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
        // The checks run after ReadStructEnd, in order Subject, BeginTime, OverTime, MaxTimes,
        // Prizes, and the first missing one throws. For example, a message lacking fields 7 and 14
        // reports BeginTime. Optional members read before the throw stay assigned on this
        // instance.
        if (!isset_Subject)
          throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field Subject not set");
        if (!isset_BeginTime)
          throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field BeginTime not set");
        if (!isset_OverTime)
          throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field OverTime not set");
        if (!isset_MaxTimes)
          throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field MaxTimes not set");
        if (!isset_Prizes)
          throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field Prizes not set");
      }
      finally
      {
        // Runs even when a required-field check throws, keeping the depth count balanced.
        iprot.DecrementRecursionDepth();
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        TStruct struc = new TStruct("SLottery");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.ErrCode) {
          field.Name = "ErrCode";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ErrCode);
          oprot.WriteFieldEnd();
        }
        if (ErrMsg != null && __isset.ErrMsg) {
          field.Name = "ErrMsg";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ErrMsg);
          oprot.WriteFieldEnd();
        }
        if (__isset.ID) {
          field.Name = "ID";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ID);
          oprot.WriteFieldEnd();
        }
        if (__isset.VendorId) {
          field.Name = "VendorId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(VendorId);
          oprot.WriteFieldEnd();
        }
        if (__isset.ShopId) {
          field.Name = "ShopId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ShopId);
          oprot.WriteFieldEnd();
        }
        // Throws after fields 1 to 5 have already gone to oprot, so a caller catching this
        // exception holds a partly written struct on that protocol.
        if (Subject == null)
          throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field Subject not set");
        field.Name = "Subject";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Subject);
        oprot.WriteFieldEnd();
        // Written without any condition. An unassigned BeginTime goes out as 0.
        field.Name = "BeginTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BeginTime);
        oprot.WriteFieldEnd();
        field.Name = "OverTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OverTime);
        oprot.WriteFieldEnd();
        field.Name = "MaxTimes";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxTimes);
        oprot.WriteFieldEnd();
        if (__isset.SpecChan) {
          field.Name = "SpecChan";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(SpecChan);
          oprot.WriteFieldEnd();
        }
        if (__isset.State) {
          field.Name = "State";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 11;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(State);
          oprot.WriteFieldEnd();
        }
        if (__isset.CreateTime) {
          field.Name = "CreateTime";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 12;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CreateTime);
          oprot.WriteFieldEnd();
        }
        if (__isset.UpdateTime) {
          field.Name = "UpdateTime";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 13;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(UpdateTime);
          oprot.WriteFieldEnd();
        }
        // Checked only here, after the optional fields 10 to 13 have been written.
        if (Prizes == null)
          throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field Prizes not set");
        field.Name = "Prizes";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          // The header records the element type as Struct along with the count, which is what the
          // loop in Read uses to know how many elements follow.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Prizes.Count));
          foreach (SLotteryPrize _iter57 in Prizes)
          {
            _iter57.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
        // The stop marker closes the struct, and Read on the receiving side depends on it to end
        // its loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    public override string ToString() {
      // For example, with only ErrCode = 2 set, Subject "s", BeginTime 1, OverTime 2, MaxTimes 3
      // and Prizes null, the result is "SLottery(ErrCode: 2, Subject: s, BeginTime: 1, OverTime:
      // 2, MaxTimes: 3, Prizes: )".
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SLottery(");
      bool __first = true;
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
      if (__isset.ID) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("ID: ");
        __sb.Append(ID);
      }
      if (__isset.VendorId) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("VendorId: ");
        __sb.Append(VendorId);
      }
      if (__isset.ShopId) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("ShopId: ");
        __sb.Append(ShopId);
      }
      // A separator goes before Subject only if one of the first five optional members was
      // printed. Subject is always printed, so every later entry begins with ", " and __first is
      // no longer needed.
      if(!__first) { __sb.Append(", "); }
      __sb.Append("Subject: ");
      __sb.Append(Subject);
      __sb.Append(", BeginTime: ");
      __sb.Append(BeginTime);
      __sb.Append(", OverTime: ");
      __sb.Append(OverTime);
      __sb.Append(", MaxTimes: ");
      __sb.Append(MaxTimes);
      // The optional members 10 to 13 appear only when their flags are raised, with no null check
      // because they are ints.
      if (__isset.SpecChan) {
        __sb.Append(", SpecChan: ");
        __sb.Append(SpecChan);
      }
      if (__isset.State) {
        __sb.Append(", State: ");
        __sb.Append(State);
      }
      if (__isset.CreateTime) {
        __sb.Append(", CreateTime: ");
        __sb.Append(CreateTime);
      }
      if (__isset.UpdateTime) {
        __sb.Append(", UpdateTime: ");
        __sb.Append(UpdateTime);
      }
      __sb.Append(", Prizes: ");
      // Append(object) uses the list's own ToString, so element contents are not listed, and a
      // null Prizes appends nothing.
      __sb.Append(Prizes);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
