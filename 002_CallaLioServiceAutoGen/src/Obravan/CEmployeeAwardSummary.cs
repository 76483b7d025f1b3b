/*
 * Holds one employee's award totals and rank as eight optional fields and moves them through a
 * Thrift protocol stream. Setters raise the matching __isset flags, and Read assigns values
 * through those setters. Write and ToString emit only flagged fields, and the strings and the role
 * list must also be non-null. The role list is the one nested value: Read builds a new list from a
 * counted run of strings, and Write writes the count followed by each element. The field IDs 1 to
 * 8 in Read must stay aligned with those in Write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan
{

[Serializable]
public class CEmployeeAwardSummary : TBase
{
  private int _EmployeeId;
  private string _EmployeeName;
  /// <summary>
  /// The list is held by reference, and the getter hands out this same instance. Adding roles
  /// through EmployeeRoles therefore changes what Write sends without touching the flag, which
  /// stays as the setter left it.
  /// </summary>
  private List<string> _EmployeeRoles;
  private int _SalesOrder;
  private int _SalesItem;
  /// <summary>
  /// The two totals are 64-bit (I64) on the wire, while the counts and the rank are 32-bit. Read
  /// skips a total that arrives as I32.
  /// </summary>
  private long _OrderTotalAmount;
  private long _AwardTotalAmount;
  private int _AwardRank;

  public int EmployeeId
  {
    get
    {
      return _EmployeeId;
    }
    set
    {
      __isset.EmployeeId = true;
      this._EmployeeId = value;
    }
  }

  public string EmployeeName
  {
    get
    {
      return _EmployeeName;
    }
    set
    {
      __isset.EmployeeName = true;
      this._EmployeeName = value;
    }
  }

  public List<string> EmployeeRoles
  {
    get
    {
      return _EmployeeRoles;
    }
    set
    {
      __isset.EmployeeRoles = true;
      this._EmployeeRoles = value;
    }
  }

  public int SalesOrder
  {
    get
    {
      return _SalesOrder;
    }
    set
    {
      __isset.SalesOrder = true;
      this._SalesOrder = value;
    }
  }

  public int SalesItem
  {
    get
    {
      return _SalesItem;
    }
    set
    {
      __isset.SalesItem = true;
      this._SalesItem = value;
    }
  }

  public long OrderTotalAmount
  {
    get
    {
      return _OrderTotalAmount;
    }
    set
    {
      __isset.OrderTotalAmount = true;
      this._OrderTotalAmount = value;
    }
  }

  public long AwardTotalAmount
  {
    get
    {
      return _AwardTotalAmount;
    }
    set
    {
      __isset.AwardTotalAmount = true;
      this._AwardTotalAmount = value;
    }
  }

  public int AwardRank
  {
    get
    {
      return _AwardRank;
    }
    set
    {
      __isset.AwardRank = true;
      this._AwardRank = value;
    }
  }


  /// <summary>
  /// Presence flags for the eight fields, all false on a new object. Only the setters, and Read
  /// through them, raise a flag, and nothing in this class clears one.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool EmployeeId;
    public bool EmployeeName;
    public bool EmployeeRoles;
    public bool SalesOrder;
    public bool SalesItem;
    public bool OrderTotalAmount;
    public bool AwardTotalAmount;
    public bool AwardRank;
  }

  public CEmployeeAwardSummary() {
  }

  /// <summary>
  /// Loops until Stop, filling fields in whatever order they arrive. Fields absent from the stream
  /// keep their current value and flag.
  /// </summary>
  public void Read (TProtocol iprot)
  {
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
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              EmployeeId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              EmployeeName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Each time field 3 arrives, a fresh list replaces the earlier one, so a repeated
            // field 3 keeps only the last list read rather than merging them.
            if (field.Type == TType.List) {
              {
                EmployeeRoles = new List<string>();
                // The Count in the list header drives the loop. A count of 0 gives an empty list
                // with the flag set, not null.
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  EmployeeRoles.Add(_elem2);
                }
                // ReadListEnd closes the list before ReadFieldEnd closes the field, and the two
                // calls must stay nested in that order.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              SalesOrder = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              SalesItem = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              OrderTotalAmount = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              AwardTotalAmount = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              AwardRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so extra fields from a wider schema do not stop the
          // read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    finally
    {
      // Runs even when a read throws, keeping the protocol's depth count balanced.
      iprot.DecrementRecursionDepth();
    }
  }

  /// <summary>
  /// Writes the flagged fields in ID order, followed by the Stop marker that Read's loop waits for.
  /// </summary>
  public void Write(TProtocol oprot) {
    oprot.IncrementRecursionDepth();
    try
    {
      TStruct struc = new TStruct("CEmployeeAwardSummary");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.EmployeeId) {
        field.Name = "EmployeeId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EmployeeId);
        oprot.WriteFieldEnd();
      }
      if (EmployeeName != null && __isset.EmployeeName) {
        field.Name = "EmployeeName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EmployeeName);
        oprot.WriteFieldEnd();
      }
      // An empty list is still written, as a zero-count list; only a null list or an unset flag
      // leaves the field out.
      if (EmployeeRoles != null && __isset.EmployeeRoles) {
        field.Name = "EmployeeRoles";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the element type and a count taken before the loop. For example,
          // roles ["a", "b"] are written as a String list header with count 2, then two strings.
          oprot.WriteListBegin(new TList(TType.String, EmployeeRoles.Count));
          foreach (string _iter3 in EmployeeRoles)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.SalesOrder) {
        field.Name = "SalesOrder";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SalesOrder);
        oprot.WriteFieldEnd();
      }
      if (__isset.SalesItem) {
        field.Name = "SalesItem";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SalesItem);
        oprot.WriteFieldEnd();
      }
      if (__isset.OrderTotalAmount) {
        field.Name = "OrderTotalAmount";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(OrderTotalAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.AwardTotalAmount) {
        field.Name = "AwardTotalAmount";
        field.Type = TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AwardTotalAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.AwardRank) {
        field.Name = "AwardRank";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AwardRank);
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
  /// Uses the same conditions as Write. With only EmployeeId 7 and AwardRank 1 set, it returns
  /// CEmployeeAwardSummary(EmployeeId: 7, AwardRank: 1).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("CEmployeeAwardSummary(");
    bool __first = true;
    if (__isset.EmployeeId) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("EmployeeId: ");
      __sb.Append(EmployeeId);
    }
    if (EmployeeName != null && __isset.EmployeeName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("EmployeeName: ");
      __sb.Append(EmployeeName);
    }
    if (EmployeeRoles != null && __isset.EmployeeRoles) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("EmployeeRoles: ");
      __sb.Append(EmployeeRoles);
    }
    if (__isset.SalesOrder) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("SalesOrder: ");
      __sb.Append(SalesOrder);
    }
    if (__isset.SalesItem) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("SalesItem: ");
      __sb.Append(SalesItem);
    }
    if (__isset.OrderTotalAmount) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("OrderTotalAmount: ");
      __sb.Append(OrderTotalAmount);
    }
    if (__isset.AwardTotalAmount) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("AwardTotalAmount: ");
      __sb.Append(AwardTotalAmount);
    }
    if (__isset.AwardRank) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("AwardRank: ");
      __sb.Append(AwardRank);
    }
    __sb.Append(")");
    return __sb.ToString();
  }

}

}
