/*
 * Holds one per-card-kind row of counts and amounts and moves it through a Thrift protocol. Each
 * property setter raises a matching flag in __isset. Write and ToString consult those flags, so
 * only values that were assigned, by code or by Read, are emitted. Read assigns through the same
 * setters, so a value that was read keeps its flag and is written again. CCustomerTotalSummary
 * nests a list of these rows and calls Read and Write on each element, so the field IDs used here
 * must agree with the peer's definition.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace CallaLio.Service.AutoGen.Obravan {
  /// <summary>
  /// 客户会员卡类型统计结构
  /// </summary>
  [Serializable]
  public class CCusCardTypeSummary : TBase
  {
    /// <summary>
    /// Backing fields start at 0 or null, and the value alone cannot tell an unset field from one
    /// set to 0; the __isset flags carry that difference.
    /// </summary>
    private int _CusTid;
    private int _CardKind;
    private string _CusTName;
    private int _CardCount;
    private long _TotalChargeAmount;
    private long _TotalConsumeAmount;
    private long _TotalBalance;
    private long _SumBalance;
    private long _PresentAmount;

    public int CusTid
    {
      get
      {
        return _CusTid;
      }
      set
      {
        // Raising the flag in the setter is what lets an explicit assignment of 0 still reach the
        // wire; Read also assigns through this setter.
        __isset.CusTid = true;
        this._CusTid = value;
      }
    }

    public int CardKind
    {
      get
      {
        return _CardKind;
      }
      set
      {
        __isset.CardKind = true;
        this._CardKind = value;
      }
    }

    public string CusTName
    {
      get
      {
        return _CusTName;
      }
      set
      {
        // A null assigned here still sets the flag, but Write and ToString also test for null, so
        // a null name is left out of both.
        __isset.CusTName = true;
        this._CusTName = value;
      }
    }

    public int CardCount
    {
      get
      {
        return _CardCount;
      }
      set
      {
        __isset.CardCount = true;
        this._CardCount = value;
      }
    }

    public long TotalChargeAmount
    {
      get
      {
        return _TotalChargeAmount;
      }
      set
      {
        __isset.TotalChargeAmount = true;
        this._TotalChargeAmount = value;
      }
    }

    public long TotalConsumeAmount
    {
      get
      {
        return _TotalConsumeAmount;
      }
      set
      {
        __isset.TotalConsumeAmount = true;
        this._TotalConsumeAmount = value;
      }
    }

    public long TotalBalance
    {
      get
      {
        return _TotalBalance;
      }
      set
      {
        __isset.TotalBalance = true;
        this._TotalBalance = value;
      }
    }

    public long SumBalance
    {
      get
      {
        return _SumBalance;
      }
      set
      {
        __isset.SumBalance = true;
        this._SumBalance = value;
      }
    }

    public long PresentAmount
    {
      get
      {
        return _PresentAmount;
      }
      set
      {
        __isset.PresentAmount = true;
        this._PresentAmount = value;
      }
    }


    /// <summary>
    /// Public field holding a struct by value; statements like __isset.CardCount = true change it
    /// in place. A caller may clear a flag directly to drop that field from Write and ToString
    /// while the property keeps its value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool CusTid;
      public bool CardKind;
      public bool CusTName;
      public bool CardCount;
      public bool TotalChargeAmount;
      public bool TotalConsumeAmount;
      public bool TotalBalance;
      public bool SumBalance;
      public bool PresentAmount;
    }

    /// <summary>
    /// A new instance has every flag false, so Write on it emits only the struct begin, a field
    /// stop and the struct end.
    /// </summary>
    public CCusCardTypeSummary() {
    }

    public void Read (TProtocol iprot)
    {
      // The protocol counts nesting depth around each struct; the decrement sits in finally so an
      // exception mid-read does not leave the count raised for later reads on the same protocol.
      iprot.IncrementRecursionDepth();
      try
      {
        TField field;
        iprot.ReadStructBegin();
        // Fields may arrive in any order and any subset; the loop runs until the Stop marker.
        // Nothing is reset first, so a field absent from the input keeps whatever value and flag
        // this instance already had.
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
                CusTid = iprot.ReadI32();
              } else { 
                // A known ID with an unexpected wire type is skipped instead of read, so the
                // stream stays aligned and the property keeps its earlier value.
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.I32) {
                CardKind = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == TType.String) {
                CusTName = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I32) {
                CardCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == TType.I64) {
                TotalChargeAmount = iprot.ReadI64();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == TType.I64) {
                TotalConsumeAmount = iprot.ReadI64();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == TType.I64) {
                TotalBalance = iprot.ReadI64();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == TType.I64) {
                SumBalance = iprot.ReadI64();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 9:
              if (field.Type == TType.I64) {
                PresentAmount = iprot.ReadI64();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              // Unknown IDs are consumed and discarded, which lets this reader accept input
              // carrying fields it has no property for.
              TProtocolUtil.Skip(iprot, field.Type);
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

    public void Write(TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        TStruct struc = new TStruct("CCusCardTypeSummary");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each field is written only if its flag is set; e.g. with only CusTid = 7 and
        // TotalBalance = 0 assigned, the output carries fields 1 and 7 and nothing else.
        if (__isset.CusTid) {
          field.Name = "CusTid";
          field.Type = TType.I32;
          // This ID must match the case in Read's switch and the peer's definition; changing one
          // side makes the other skip or misread the field.
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CusTid);
          oprot.WriteFieldEnd();
        }
        if (__isset.CardKind) {
          field.Name = "CardKind";
          field.Type = TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CardKind);
          oprot.WriteFieldEnd();
        }
        if (CusTName != null && __isset.CusTName) {
          field.Name = "CusTName";
          field.Type = TType.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(CusTName);
          oprot.WriteFieldEnd();
        }
        if (__isset.CardCount) {
          field.Name = "CardCount";
          field.Type = TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CardCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.TotalChargeAmount) {
          field.Name = "TotalChargeAmount";
          field.Type = TType.I64;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(TotalChargeAmount);
          oprot.WriteFieldEnd();
        }
        if (__isset.TotalConsumeAmount) {
          field.Name = "TotalConsumeAmount";
          field.Type = TType.I64;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(TotalConsumeAmount);
          oprot.WriteFieldEnd();
        }
        if (__isset.TotalBalance) {
          field.Name = "TotalBalance";
          field.Type = TType.I64;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(TotalBalance);
          oprot.WriteFieldEnd();
        }
        if (__isset.SumBalance) {
          field.Name = "SumBalance";
          field.Type = TType.I64;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(SumBalance);
          oprot.WriteFieldEnd();
        }
        if (__isset.PresentAmount) {
          field.Name = "PresentAmount";
          field.Type = TType.I64;
          field.ID = 9;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(PresentAmount);
          oprot.WriteFieldEnd();
        }
        // The stop marker is what ends the read loop on the receiving side; without it the reader
        // would run into whatever data follows.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CCusCardTypeSummary(");
      // __first keeps the separator off the first printed field; e.g. with only CusTid = 5 and
      // CardCount = 2 set the result is CCusCardTypeSummary(CusTid: 5, CardCount: 2).
      bool __first = true;
      if (__isset.CusTid) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CusTid: ");
        __sb.Append(CusTid);
      }
      if (__isset.CardKind) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardKind: ");
        __sb.Append(CardKind);
      }
      if (CusTName != null && __isset.CusTName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CusTName: ");
        __sb.Append(CusTName);
      }
      if (__isset.CardCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CardCount: ");
        __sb.Append(CardCount);
      }
      if (__isset.TotalChargeAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalChargeAmount: ");
        __sb.Append(TotalChargeAmount);
      }
      if (__isset.TotalConsumeAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalConsumeAmount: ");
        __sb.Append(TotalConsumeAmount);
      }
      if (__isset.TotalBalance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalBalance: ");
        __sb.Append(TotalBalance);
      }
      if (__isset.SumBalance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SumBalance: ");
        __sb.Append(SumBalance);
      }
      if (__isset.PresentAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PresentAmount: ");
        __sb.Append(PresentAmount);
      }
      // An instance with no flags set prints as CCusCardTypeSummary().
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
