/*
 * Holds one bonus-ticket record of sixteen Thrift fields, four strings and twelve 32-bit integers,
 * and moves it to and from a Thrift protocol. Each property setter stores its value and raises the
 * matching flag in __isset, and those flags decide what Write sends and what ToString shows. Read
 * walks the incoming fields by numeric ID and assigns through the setters, so every field it
 * accepts is flagged as present. Write sends the flagged fields in ascending ID order from 1 to 16
 * and then a stop marker. Read never clears earlier values or flags, so reading into a reused
 * instance merges the new data over the old.
 */
using System;

namespace CallaLio.Service.AutoGen {
  /// <summary>
  /// Both this class and the nested Isset struct carry the attribute, so .NET serialization keeps
  /// the presence flags together with the values.
  /// </summary>
  [Serializable]
  public class SEbBonusTicket : Thrift.Protocol.TBase {
    /// <summary>
    /// Backing fields start at 0 or null, and a zero here cannot be told apart from an explicitly
    /// set 0 except through __isset.
    /// </summary>
    private int _Id;
    private string _Code;
    private int _CusId;
    private string _CusName;
    private string _CusPhone;
    private int _EmpId;
    private string _OuterNo;
    private int _TradeTime;
    private int _TradeAmount;
    private int _BonusAmount;
    private int _UnixDate;
    private int _GiveTime;
    private int _CYear;
    private int _CMonth;
    private int _CWeek;
    private int _CreateTime;

    /// <summary>
    /// Setting Id, even to 0, raises its flag, so Write will send it. Every property below follows
    /// this same store-and-flag pattern, while assigning a backing field directly would leave the
    /// flag down.
    /// </summary>
    public int Id {
      get {
        return _Id;
      }
      set {
        __isset.Id = true;
        this._Id = value;
      }
    }

    public string Code {
      get {
        return _Code;
      }
      // Assigning null still raises the flag, but Write and ToString also test for null, so a null
      // Code is left out of both.
      set {
        __isset.Code = true;
        this._Code = value;
      }
    }

    public int CusId {
      get {
        return _CusId;
      }
      set {
        __isset.CusId = true;
        this._CusId = value;
      }
    }

    public string CusName {
      get {
        return _CusName;
      }
      set {
        __isset.CusName = true;
        this._CusName = value;
      }
    }

    public string CusPhone {
      get {
        return _CusPhone;
      }
      set {
        __isset.CusPhone = true;
        this._CusPhone = value;
      }
    }

    public int EmpId {
      get {
        return _EmpId;
      }
      set {
        __isset.EmpId = true;
        this._EmpId = value;
      }
    }

    public string OuterNo {
      get {
        return _OuterNo;
      }
      set {
        __isset.OuterNo = true;
        this._OuterNo = value;
      }
    }

    public int TradeTime {
      get {
        return _TradeTime;
      }
      set {
        __isset.TradeTime = true;
        this._TradeTime = value;
      }
    }

    public int TradeAmount {
      get {
        return _TradeAmount;
      }
      set {
        __isset.TradeAmount = true;
        this._TradeAmount = value;
      }
    }

    public int BonusAmount {
      get {
        return _BonusAmount;
      }
      set {
        __isset.BonusAmount = true;
        this._BonusAmount = value;
      }
    }

    public int UnixDate {
      get {
        return _UnixDate;
      }
      set {
        __isset.UnixDate = true;
        this._UnixDate = value;
      }
    }

    public int GiveTime {
      get {
        return _GiveTime;
      }
      set {
        __isset.GiveTime = true;
        this._GiveTime = value;
      }
    }

    public int CYear {
      get {
        return _CYear;
      }
      set {
        __isset.CYear = true;
        this._CYear = value;
      }
    }

    public int CMonth {
      get {
        return _CMonth;
      }
      set {
        __isset.CMonth = true;
        this._CMonth = value;
      }
    }

    public int CWeek {
      get {
        return _CWeek;
      }
      set {
        __isset.CWeek = true;
        this._CWeek = value;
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


    /// <summary>
    /// A public mutable struct held in a field, so callers can change a flag in place. For example,
    /// setting __isset.CusPhone to false drops CusPhone from Write and ToString without clearing
    /// its value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool Id;
      public bool Code;
      public bool CusId;
      public bool CusName;
      public bool CusPhone;
      public bool EmpId;
      public bool OuterNo;
      public bool TradeTime;
      public bool TradeAmount;
      public bool BonusAmount;
      public bool UnixDate;
      public bool GiveTime;
      public bool CYear;
      public bool CMonth;
      public bool CWeek;
      public bool CreateTime;
    }

    /// <summary>
    /// A new instance has every flag false, so Write sends only the stop marker and ToString
    /// returns "SEbBonusTicket()".
    /// </summary>
    public SEbBonusTicket() {
    }

    /// <summary>
    /// Fills the properties from the protocol until the stop marker arrives. Fields may come in any
    /// order, and each known ID is accepted only when its wire type matches the declared type.
    /// Fields that are absent keep whatever value and flag they already had.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot) {
      // Paired with the decrement in the finally block, so the protocol's depth count stays
      // balanced even when a read throws partway through.
      iprot.IncrementRecursionDepth();
      try {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          // A Stop field ends the struct, and it is the only way out of the loop.
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // A type mismatch is skipped rather than treated as an error. For example, if field
              // 1 arrives as a String, its bytes are consumed and Id stays unchanged and
              // unflagged.
              if (field.Type == Thrift.Protocol.TType.I32) {
                Id = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              // String fields are read only when the wire type is String; any other type for ID 2
              // is skipped the same way.
              if (field.Type == Thrift.Protocol.TType.String) {
                Code = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                CusId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.String) {
                CusName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.String) {
                CusPhone = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.I32) {
                EmpId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.String) {
                OuterNo = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == Thrift.Protocol.TType.I32) {
                TradeTime = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 9:
              if (field.Type == Thrift.Protocol.TType.I32) {
                TradeAmount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 10:
              if (field.Type == Thrift.Protocol.TType.I32) {
                BonusAmount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 11:
              if (field.Type == Thrift.Protocol.TType.I32) {
                UnixDate = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 12:
              if (field.Type == Thrift.Protocol.TType.I32) {
                GiveTime = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 13:
              if (field.Type == Thrift.Protocol.TType.I32) {
                CYear = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 14:
              if (field.Type == Thrift.Protocol.TType.I32) {
                CMonth = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 15:
              if (field.Type == Thrift.Protocol.TType.I32) {
                CWeek = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 16:
              if (field.Type == Thrift.Protocol.TType.I32) {
                CreateTime = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs, for example a field 17 added to the schema later, are skipped whole, so
            // this reader still accepts records that carry extra fields.
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Called for every field, whether it was read or skipped, so the field framing stays
          // matched before the next header is read.
          iprot.ReadFieldEnd();
        }
        // Reached only after Stop, and it closes the struct begun by ReadStructBegin.
        iprot.ReadStructEnd();
      }
      finally {
        iprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Sends the flagged fields in ascending ID order, with each field header carrying the name,
    /// type and ID that Read expects. A receiver matches on ID and type, so changing an ID or type
    /// here without changing Read breaks the round trip.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      // Paired with the decrement in finally, just as in Read, so a failed write does not leave
      // the depth count raised.
      oprot.IncrementRecursionDepth();
      try {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SEbBonusTicket");
        oprot.WriteStructBegin(struc);
        // One TField value is reused for every header, and each block overwrites Name, Type and ID
        // before calling WriteFieldBegin.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Integer fields need only their flag, so a set value of 0 is still sent.
        if (__isset.Id) {
          field.Name = "Id";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Id);
          oprot.WriteFieldEnd();
        }
        // String fields need both a raised flag and a non-null value. This keeps WriteString from
        // ever being handed null when the property was set to null.
        if (Code != null && __isset.Code) {
          field.Name = "Code";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Code);
          oprot.WriteFieldEnd();
        }
        if (__isset.CusId) {
          field.Name = "CusId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CusId);
          oprot.WriteFieldEnd();
        }
        if (CusName != null && __isset.CusName) {
          field.Name = "CusName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(CusName);
          oprot.WriteFieldEnd();
        }
        if (CusPhone != null && __isset.CusPhone) {
          field.Name = "CusPhone";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(CusPhone);
          oprot.WriteFieldEnd();
        }
        if (__isset.EmpId) {
          field.Name = "EmpId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(EmpId);
          oprot.WriteFieldEnd();
        }
        if (OuterNo != null && __isset.OuterNo) {
          field.Name = "OuterNo";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(OuterNo);
          oprot.WriteFieldEnd();
        }
        // TradeTime, like the other integers from here on, is sent as a plain I32 with no
        // conversion, so its value goes out exactly as stored.
        if (__isset.TradeTime) {
          field.Name = "TradeTime";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(TradeTime);
          oprot.WriteFieldEnd();
        }
        if (__isset.TradeAmount) {
          field.Name = "TradeAmount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 9;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(TradeAmount);
          oprot.WriteFieldEnd();
        }
        if (__isset.BonusAmount) {
          field.Name = "BonusAmount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(BonusAmount);
          oprot.WriteFieldEnd();
        }
        if (__isset.UnixDate) {
          field.Name = "UnixDate";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 11;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(UnixDate);
          oprot.WriteFieldEnd();
        }
        if (__isset.GiveTime) {
          field.Name = "GiveTime";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 12;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(GiveTime);
          oprot.WriteFieldEnd();
        }
        if (__isset.CYear) {
          field.Name = "CYear";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 13;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CYear);
          oprot.WriteFieldEnd();
        }
        if (__isset.CMonth) {
          field.Name = "CMonth";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 14;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CMonth);
          oprot.WriteFieldEnd();
        }
        if (__isset.CWeek) {
          field.Name = "CWeek";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 15;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CWeek);
          oprot.WriteFieldEnd();
        }
        // The last optional field, with ID 16, which matches the final case in Read.
        if (__isset.CreateTime) {
          field.Name = "CreateTime";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 16;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CreateTime);
          oprot.WriteFieldEnd();
        }
        // The stop marker is what ends the reader's loop, so leaving it out would make a receiver
        // read the next bytes as more fields of this struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally {
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Builds a readable summary using the same inclusion rules as Write, so a field appears only
    /// when it is flagged and, for strings, also non-null. For example, with only Id set to 5 and
    /// CusName set to "A", the result is "SEbBonusTicket(Id: 5, CusName: A)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SEbBonusTicket(");
      // Tracks whether any entry has been written yet, so separators go only between entries.
      bool __first = true;
      if (__isset.Id) {
        // The comma is added before the second and later entries only, so there is no leading or
        // trailing separator however many fields are set.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // A Code that was set to null is left out here just as in Write, rather than printed as an
      // empty entry.
      if (Code != null && __isset.Code) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Code: ");
        __sb.Append(Code);
      }
      if (__isset.CusId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CusId: ");
        __sb.Append(CusId);
      }
      if (CusName != null && __isset.CusName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CusName: ");
        __sb.Append(CusName);
      }
      if (CusPhone != null && __isset.CusPhone) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CusPhone: ");
        __sb.Append(CusPhone);
      }
      if (__isset.EmpId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EmpId: ");
        __sb.Append(EmpId);
      }
      if (OuterNo != null && __isset.OuterNo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OuterNo: ");
        __sb.Append(OuterNo);
      }
      if (__isset.TradeTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TradeTime: ");
        __sb.Append(TradeTime);
      }
      if (__isset.TradeAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TradeAmount: ");
        __sb.Append(TradeAmount);
      }
      if (__isset.BonusAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusAmount: ");
        __sb.Append(BonusAmount);
      }
      if (__isset.UnixDate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnixDate: ");
        __sb.Append(UnixDate);
      }
      if (__isset.GiveTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GiveTime: ");
        __sb.Append(GiveTime);
      }
      if (__isset.CYear) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CYear: ");
        __sb.Append(CYear);
      }
      if (__isset.CMonth) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CMonth: ");
        __sb.Append(CMonth);
      }
      if (__isset.CWeek) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CWeek: ");
        __sb.Append(CWeek);
      }
      if (__isset.CreateTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CreateTime: ");
        __sb.Append(CreateTime);
      }
      // The closing parenthesis is added even when no field was included.
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
