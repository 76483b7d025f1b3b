/*
 * Holds five optional fields and converts them to and from a Thrift struct with IDs 1 to 5.
 * ErrCode, CouponId and Quantity are ints, while ErrMsg and UserCode are strings. Each setter
 * flags its field in __isset, and Read fills fields through the setters, so received fields are
 * flagged too. Write and ToString emit only flagged fields and skip null strings. Read and Write
 * both wrap their work in the protocol's recursion-depth counter.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace CallaLio.Service.AutoGen.Obravan {
  [System.Serializable]
  public class SGuestReceiveResult : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private int _ErrCode;
    private string _ErrMsg;
    private string _UserCode;
    private int _CouponId;
    private int _Quantity;
    /// <summary>
    /// Only the flag tells a zero ErrCode apart from an absent one. Check __isset.ErrCode rather
    /// than the value to learn whether the sender supplied it.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool ErrCode;
      public bool ErrMsg;
      public bool UserCode;
      public bool CouponId;
      public bool Quantity;
    }
    public int ErrCode {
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
    /// Setting null flags the field, but Write omits it, so a receiver of this object sees ErrMsg
    /// as unflagged and null.
    /// </summary>
    public string ErrMsg {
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

    public string UserCode {
      get
      {
        return _UserCode;
      }
      set
      {
        __isset.UserCode = true;
        this._UserCode = value;
      }
    }

    public int CouponId {
      get
      {
        return _CouponId;
      }
      set
      {
        __isset.CouponId = true;
        this._CouponId = value;
      }
    }

    public int Quantity {
      get
      {
        return _Quantity;
      }
      set
      {
        __isset.Quantity = true;
        this._Quantity = value;
      }
    }

    public SGuestReceiveResult() {
    }

    /// <summary>
    /// Walks fields until Stop, taking each by ID when its wire type matches and skipping it
    /// otherwise. IDs outside 1 to 5 are discarded. Fields already set on this instance are not
    /// reset, so a reused object can keep a previous ErrCode if the new message omits it.
    /// </summary>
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
            // UserCode must arrive as a string. An int under ID 3 would be skipped, not converted.
            case 3:
              if (field.Type == Thrift.Protocol.TType.String) {
                UserCode = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.I32) {
                CouponId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Quantity = iprot.ReadI32();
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
        // Runs even when reading throws, keeping the depth counter matched to the increment above.
        iprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Writes flagged fields in ID order, reusing one TField, then the stop marker that ends the
    /// peer's Read loop. A new, untouched instance writes an empty struct.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SGuestReceiveResult");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.ErrCode) {
          field.Name = "ErrCode";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ErrCode);
          oprot.WriteFieldEnd();
        }
        // Both strings need a non-null value as well as the flag. The ints need only the flag, so
        // ErrCode = 0 is still sent.
        if (ErrMsg != null && __isset.ErrMsg) {
          field.Name = "ErrMsg";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ErrMsg);
          oprot.WriteFieldEnd();
        }
        if (UserCode != null && __isset.UserCode) {
          field.Name = "UserCode";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(UserCode);
          oprot.WriteFieldEnd();
        }
        if (__isset.CouponId) {
          field.Name = "CouponId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CouponId);
          oprot.WriteFieldEnd();
        }
        if (__isset.Quantity) {
          field.Name = "Quantity";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Quantity);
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
    /// Follows the same inclusion rules as Write. For example, ErrCode = 0 with ErrMsg = "ok" gives
    /// SGuestReceiveResult(ErrCode: 0, ErrMsg: ok).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SGuestReceiveResult(");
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
      if (UserCode != null && __isset.UserCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserCode: ");
        __sb.Append(UserCode);
      }
      if (__isset.CouponId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CouponId: ");
        __sb.Append(CouponId);
      }
      if (__isset.Quantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quantity: ");
        __sb.Append(Quantity);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
