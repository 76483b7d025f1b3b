/*
 * Holds one award record as eleven optional fields and converts it to and from a Thrift protocol
 * stream. Each property setter records in the public __isset flags that its field was given a
 * value. Read fills fields through those setters, and Write and ToString check the flags to decide
 * which fields to emit. The field IDs 1 to 11 in Read must match the IDs Write assigns, because
 * the stream carries only IDs and wire types, not property names. A field never set or read stays
 * at its CLR default with a false flag and is left out of the output.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan
{

/// <summary>
/// Marked serializable so the object, including its flags struct, can also go through .NET
/// serialization, not only through Thrift.
/// </summary>
[Serializable]
public class CEmployeeAwardDetails : TBase
{
  /// <summary>
  /// These backing fields are meant to be changed only through the properties below, so that each
  /// assignment also raises its __isset flag. A direct write to a backing field leaves the flag
  /// false, and Write then drops the value.
  /// </summary>
  private string _OrderNo;
  private int _OrderType;
  private int _BuyerType;
  private string _BuyerName;
  private string _BuyerPhone;
  private int _RealAmount;
  private int _Quantity;
  private int _AwardValue;
  private string _OperatorName;
  private string _TradeDetails;
  private long _CreateTime;

  public string OrderNo
  {
    get
    {
      return _OrderNo;
    }
    set
    {
      // The flag is raised whatever the value is, so assigning 0 or null still marks the field as
      // set. Write still skips a flagged string that is null.
      __isset.OrderNo = true;
      this._OrderNo = value;
    }
  }

  public int OrderType
  {
    get
    {
      return _OrderType;
    }
    set
    {
      __isset.OrderType = true;
      this._OrderType = value;
    }
  }

  public int BuyerType
  {
    get
    {
      return _BuyerType;
    }
    set
    {
      __isset.BuyerType = true;
      this._BuyerType = value;
    }
  }

  public string BuyerName
  {
    get
    {
      return _BuyerName;
    }
    set
    {
      __isset.BuyerName = true;
      this._BuyerName = value;
    }
  }

  public string BuyerPhone
  {
    get
    {
      return _BuyerPhone;
    }
    set
    {
      __isset.BuyerPhone = true;
      this._BuyerPhone = value;
    }
  }

  public int RealAmount
  {
    get
    {
      return _RealAmount;
    }
    set
    {
      __isset.RealAmount = true;
      this._RealAmount = value;
    }
  }

  public int Quantity
  {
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

  public int AwardValue
  {
    get
    {
      return _AwardValue;
    }
    set
    {
      __isset.AwardValue = true;
      this._AwardValue = value;
    }
  }

  public string OperatorName
  {
    get
    {
      return _OperatorName;
    }
    set
    {
      __isset.OperatorName = true;
      this._OperatorName = value;
    }
  }

  public string TradeDetails
  {
    get
    {
      return _TradeDetails;
    }
    set
    {
      __isset.TradeDetails = true;
      this._TradeDetails = value;
    }
  }

  public long CreateTime
  {
    get
    {
      return _CreateTime;
    }
    set
    {
      __isset.CreateTime = true;
      this._CreateTime = value;
    }
  }


  /// <summary>
  /// Public per-field presence flags, all false after construction. Only the setters, and Read
  /// through them, turn flags on, and nothing in this class turns them off. A caller can clear a
  /// flag by hand to drop that field from Write and ToString.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool OrderNo;
    public bool OrderType;
    public bool BuyerType;
    public bool BuyerName;
    public bool BuyerPhone;
    public bool RealAmount;
    public bool Quantity;
    public bool AwardValue;
    public bool OperatorName;
    public bool TradeDetails;
    public bool CreateTime;
  }

  /// <summary>
  /// Leaves every field at its default and every flag false, ready to be filled through the
  /// properties or Read.
  /// </summary>
  public CEmployeeAwardDetails() {
  }

  /// <summary>
  /// Reads fields until the Stop marker, in whatever order they arrive, and assigns each one
  /// through its property so its flag turns on. Fields absent from the stream keep the value and
  /// flag the object already had, so a reused instance carries old values over.
  /// </summary>
  public void Read (TProtocol iprot)
  {
    // The depth counter lets the protocol bound how deeply structs nest. The finally block
    // decrements it even when a read throws, so the count stays balanced for later calls.
    iprot.IncrementRecursionDepth();
    try
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // A known ID with an unexpected wire type is skipped whole, and so is any unknown ID, so a
        // mismatched field cannot derail the rest of the read. The field then keeps its prior
        // value. For example, ID 2 arriving as a string is skipped, and on a fresh object
        // OrderType stays 0 with its flag false.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              OrderNo = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              OrderType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BuyerType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              BuyerName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              BuyerPhone = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              RealAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Quantity = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              AwardValue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              OperatorName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              TradeDetails = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            // CreateTime is the only 64-bit field here, so an I32 value arriving on ID 11 is
            // skipped rather than widened.
            if (field.Type == TType.I64) {
              CreateTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field is closed, including skipped ones, before the next ReadFieldBegin.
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
  /// Emits the set fields in ID order and then a Stop marker. An integer field needs only its flag,
  /// while a string field must also be non-null.
  /// </summary>
  public void Write(TProtocol oprot) {
    oprot.IncrementRecursionDepth();
    try
    {
      TStruct struc = new TStruct("CEmployeeAwardDetails");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused; its Name, Type and ID are overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      // Example: with only OrderNo = "A1" and Quantity = 3 assigned, only fields 1 and 7 are
      // written, followed by Stop. A reader of that stream sees every other flag false.
      if (OrderNo != null && __isset.OrderNo) {
        field.Name = "OrderNo";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderNo);
        oprot.WriteFieldEnd();
      }
      if (__isset.OrderType) {
        field.Name = "OrderType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OrderType);
        oprot.WriteFieldEnd();
      }
      if (__isset.BuyerType) {
        field.Name = "BuyerType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuyerType);
        oprot.WriteFieldEnd();
      }
      if (BuyerName != null && __isset.BuyerName) {
        field.Name = "BuyerName";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuyerName);
        oprot.WriteFieldEnd();
      }
      if (BuyerPhone != null && __isset.BuyerPhone) {
        field.Name = "BuyerPhone";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuyerPhone);
        oprot.WriteFieldEnd();
      }
      if (__isset.RealAmount) {
        field.Name = "RealAmount";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RealAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.Quantity) {
        field.Name = "Quantity";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Quantity);
        oprot.WriteFieldEnd();
      }
      if (__isset.AwardValue) {
        field.Name = "AwardValue";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AwardValue);
        oprot.WriteFieldEnd();
      }
      if (OperatorName != null && __isset.OperatorName) {
        field.Name = "OperatorName";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OperatorName);
        oprot.WriteFieldEnd();
      }
      if (TradeDetails != null && __isset.TradeDetails) {
        field.Name = "TradeDetails";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TradeDetails);
        oprot.WriteFieldEnd();
      }
      if (__isset.CreateTime) {
        field.Name = "CreateTime";
        field.Type = TType.I64;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CreateTime);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop; without it a reader would keep calling
      // ReadFieldBegin past the end of this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    finally
    {
      oprot.DecrementRecursionDepth();
    }
  }

  /// <summary>
  /// Lists the same fields Write would send, under the same conditions, separated by commas. For
  /// the OrderNo "A1" and Quantity 3 case it returns CEmployeeAwardDetails(OrderNo: A1, Quantity:
  /// 3), and with nothing set it returns CEmployeeAwardDetails().
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("CEmployeeAwardDetails(");
    // __first suppresses the separator before the first field emitted, whichever field that turns
    // out to be.
    bool __first = true;
    if (OrderNo != null && __isset.OrderNo) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("OrderNo: ");
      __sb.Append(OrderNo);
    }
    if (__isset.OrderType) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("OrderType: ");
      __sb.Append(OrderType);
    }
    if (__isset.BuyerType) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BuyerType: ");
      __sb.Append(BuyerType);
    }
    if (BuyerName != null && __isset.BuyerName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BuyerName: ");
      __sb.Append(BuyerName);
    }
    if (BuyerPhone != null && __isset.BuyerPhone) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BuyerPhone: ");
      __sb.Append(BuyerPhone);
    }
    if (__isset.RealAmount) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("RealAmount: ");
      __sb.Append(RealAmount);
    }
    if (__isset.Quantity) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Quantity: ");
      __sb.Append(Quantity);
    }
    if (__isset.AwardValue) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("AwardValue: ");
      __sb.Append(AwardValue);
    }
    if (OperatorName != null && __isset.OperatorName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("OperatorName: ");
      __sb.Append(OperatorName);
    }
    if (TradeDetails != null && __isset.TradeDetails) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TradeDetails: ");
      __sb.Append(TradeDetails);
    }
    if (__isset.CreateTime) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("CreateTime: ");
      __sb.Append(CreateTime);
    }
    __sb.Append(")");
    return __sb.ToString();
  }

}

}
