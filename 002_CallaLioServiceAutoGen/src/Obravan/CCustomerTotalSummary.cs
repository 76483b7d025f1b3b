/*
 * Carries customer-wide totals together with a list of per-card-kind rows, and serializes them
 * through a Thrift protocol. As in CCusCardTypeSummary, every setter raises its flag in __isset,
 * and Write and ToString emit only flagged fields, so assigning a property is what makes it
 * travel. Read walks the incoming fields until the Stop marker. For field 8 it builds a fresh list
 * and hands each element to CCusCardTypeSummary.Read. Write mirrors this by writing a list header
 * and calling Write on each element, and both methods bracket their work with the protocol's
 * recursion depth counter, which the nested element calls raise further.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace CallaLio.Service.AutoGen.Obravan {
  /// <summary>
  /// 客户会员总结构
  /// </summary>
  [Serializable]
  public class CCustomerTotalSummary : TBase
  {
    /// <summary>
    /// Counts are 32-bit and amounts 64-bit, matching the I32 and I64 wire types that Read checks
    /// and Write declares; changing a field's type here means changing both places.
    /// </summary>
    private int _TotalCustomer;
    private int _TotalCusCard;
    private int _TotalCusTimeCard;
    private int _TotalCusPresentCard;
    private long _TotalChargeAmount;
    private long _TotalConsumeAmount;
    private long _TotalBalance;
    private List<CCusCardTypeSummary> _Items;
    private long _UpdateTime;
    private long _SumBalance;
    private long _PresentAmount;

    public int TotalCustomer
    {
      get
      {
        return _TotalCustomer;
      }
      set
      {
        __isset.TotalCustomer = true;
        this._TotalCustomer = value;
      }
    }

    public int TotalCusCard
    {
      get
      {
        return _TotalCusCard;
      }
      set
      {
        __isset.TotalCusCard = true;
        this._TotalCusCard = value;
      }
    }

    public int TotalCusTimeCard
    {
      get
      {
        return _TotalCusTimeCard;
      }
      set
      {
        __isset.TotalCusTimeCard = true;
        this._TotalCusTimeCard = value;
      }
    }

    public int TotalCusPresentCard
    {
      get
      {
        return _TotalCusPresentCard;
      }
      set
      {
        __isset.TotalCusPresentCard = true;
        this._TotalCusPresentCard = value;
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

    /// <summary>
    /// The getter hands out the stored list itself, so adding to or removing from it changes what
    /// Write sends. Only assigning the property raises the Items flag; mutating the list never
    /// touches it.
    /// </summary>
    public List<CCusCardTypeSummary> Items
    {
      get
      {
        return _Items;
      }
      set
      {
        // Assigning null still sets the flag, but Write and ToString skip a null list, so the
        // field is omitted.
        __isset.Items = true;
        this._Items = value;
      }
    }

    public long UpdateTime
    {
      get
      {
        return _UpdateTime;
      }
      set
      {
        __isset.UpdateTime = true;
        this._UpdateTime = value;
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
    /// Public struct field, changed in place; clearing a flag directly, e.g. __isset.Items = false,
    /// removes that field from Write and ToString output without discarding the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool TotalCustomer;
      public bool TotalCusCard;
      public bool TotalCusTimeCard;
      public bool TotalCusPresentCard;
      public bool TotalChargeAmount;
      public bool TotalConsumeAmount;
      public bool TotalBalance;
      public bool Items;
      public bool UpdateTime;
      public bool SumBalance;
      public bool PresentAmount;
    }

    /// <summary>
    /// With no flags set, a new instance writes an empty struct, and Items stays null until
    /// assigned or read.
    /// </summary>
    public CCustomerTotalSummary() {
    }

    public void Read (TProtocol iprot)
    {
      // Depth is raised once here and again by each element's own Read, so rows inside the list
      // count one level deeper; finally restores the count even if reading throws.
      iprot.IncrementRecursionDepth();
      try
      {
        TField field;
        iprot.ReadStructBegin();
        // Fields are taken in whatever order they arrive. Nothing is cleared before the loop, so
        // any field absent from the input leaves this instance's earlier value and flag untouched.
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
                TotalCustomer = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.I32) {
                TotalCusCard = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == TType.I32) {
                TotalCusTimeCard = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I32) {
                TotalCusPresentCard = iprot.ReadI32();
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
              if (field.Type == TType.List) {
                {
                  // A new list replaces any previous one, so Items holds exactly the elements of
                  // the last list field read; an incoming count of 0 yields an empty, non-null
                  // list with the flag set.
                  Items = new List<CCusCardTypeSummary>();
                  // The header's count drives the loop, and each of that many elements is read as
                  // a CCusCardTypeSummary struct.
                  TList _list23 = iprot.ReadListBegin();
                  for( int _i24 = 0; _i24 < _list23.Count; ++_i24)
                  {
                    CCusCardTypeSummary _elem25;
                    // Each element starts as a fresh instance, so its flags reflect only the
                    // fields present for that element in the input.
                    _elem25 = new CCusCardTypeSummary();
                    _elem25.Read(iprot);
                    Items.Add(_elem25);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                // A field 8 with a non-list wire type is skipped whole, leaving any earlier Items
                // in place.
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 9:
              if (field.Type == TType.I64) {
                UpdateTime = iprot.ReadI64();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 10:
              if (field.Type == TType.I64) {
                SumBalance = iprot.ReadI64();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 11:
              if (field.Type == TType.I64) {
                PresentAmount = iprot.ReadI64();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              // Unknown IDs are consumed and dropped so the reader stays aligned with the stream.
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
        TStruct struc = new TStruct("CCustomerTotalSummary");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each field is written only when flagged; e.g. after setting TotalCustomer = 3 and Items
        // to a two-element list, the output has field 1, then field 8 with a Struct list header of
        // count 2 followed by each element's own fields, then the stop marker.
        if (__isset.TotalCustomer) {
          field.Name = "TotalCustomer";
          field.Type = TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(TotalCustomer);
          oprot.WriteFieldEnd();
        }
        if (__isset.TotalCusCard) {
          field.Name = "TotalCusCard";
          field.Type = TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(TotalCusCard);
          oprot.WriteFieldEnd();
        }
        if (__isset.TotalCusTimeCard) {
          field.Name = "TotalCusTimeCard";
          field.Type = TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(TotalCusTimeCard);
          oprot.WriteFieldEnd();
        }
        if (__isset.TotalCusPresentCard) {
          field.Name = "TotalCusPresentCard";
          field.Type = TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(TotalCusPresentCard);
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
        if (Items != null && __isset.Items) {
          field.Name = "Items";
          field.Type = TType.List;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          {
            // The header announces Items.Count before any element, and the foreach throws if the
            // list is modified during the loop. Every element must be non-null, since Write is
            // called on each.
            oprot.WriteListBegin(new TList(TType.Struct, Items.Count));
            foreach (CCusCardTypeSummary _iter26 in Items)
            {
              _iter26.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (__isset.UpdateTime) {
          field.Name = "UpdateTime";
          field.Type = TType.I64;
          field.ID = 9;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(UpdateTime);
          oprot.WriteFieldEnd();
        }
        if (__isset.SumBalance) {
          field.Name = "SumBalance";
          field.Type = TType.I64;
          // SumBalance and PresentAmount use IDs 10 and 11 here but 8 and 9 in
          // CCusCardTypeSummary; IDs are numbered per struct and must match this struct's own
          // definition on the peer.
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(SumBalance);
          oprot.WriteFieldEnd();
        }
        if (__isset.PresentAmount) {
          field.Name = "PresentAmount";
          field.Type = TType.I64;
          field.ID = 11;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(PresentAmount);
          oprot.WriteFieldEnd();
        }
        // This stop marker ends the peer's read loop for the outer struct; each element wrote its
        // own stop marker inside the list.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CCustomerTotalSummary(");
      // __first keeps a separator off the first printed field; with only TotalCustomer = 3 and
      // UpdateTime = 0 set, the text is CCustomerTotalSummary(TotalCustomer: 3, UpdateTime: 0).
      bool __first = true;
      if (__isset.TotalCustomer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalCustomer: ");
        __sb.Append(TotalCustomer);
      }
      if (__isset.TotalCusCard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalCusCard: ");
        __sb.Append(TotalCusCard);
      }
      if (__isset.TotalCusTimeCard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalCusTimeCard: ");
        __sb.Append(TotalCusTimeCard);
      }
      if (__isset.TotalCusPresentCard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalCusPresentCard: ");
        __sb.Append(TotalCusPresentCard);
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
      if (Items != null && __isset.Items) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items: ");
        // StringBuilder.Append(object) uses the list's own ToString, which for List<T> gives the
        // type name rather than each element's ToString text.
        __sb.Append(Items);
      }
      if (__isset.UpdateTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpdateTime: ");
        __sb.Append(UpdateTime);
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
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
