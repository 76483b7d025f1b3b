/*
 * Converts a customer visit summary to and from the Thrift wire format. The summary holds ten
 * 32-bit counters, three strings and a list of SEbVisitRecord entries. Each property setter raises
 * a matching flag in __isset. Write and ToString emit only the fields whose flag is raised, plus a
 * non-null check for reference types. Read walks the incoming fields by numeric ID and raises the
 * same flags through the setters, so a value read in is written back out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace CallaLio.Service.AutoGen
{
  /// <summary>
  /// Serializable applies to the object graph as a whole, so the __isset flags travel with the
  /// values and a copy keeps the same idea of which fields were assigned.
  /// </summary>
  [Serializable]
  public class SVisitCustomer : TBase
  {
    /// <summary>
    /// Backing fields hold the data, while the public properties also record assignment. Writing to
    /// a field directly leaves its flag false, so Write and ToString then skip that value.
    /// </summary>
    private int _WeekCount;
    private int _WAlreadyCount;
    private int _WNotCount;
    private int _MAlreadyCount;
    private int _MNotCount;
    private int _AllCusCount;
    private int _ShopCount;
    private int _SelfCount;
    private int _MonthCount;
    private int _Sex;
    /// <summary>
    /// The string fields start as null. Write and ToString leave them out while null, even if their
    /// flag is raised.
    /// </summary>
    private string _Age;
    private string _Phone;
    private string _CusName;
    /// <summary>
    /// The list stays null until it is assigned or read from field 14. Read replaces it with a new
    /// list rather than appending to an existing one.
    /// </summary>
    private List<SEbVisitRecord> _Detailed;

    /// <summary>
    /// Every setter raises its flag whatever the value, so the default also counts as set. For
    /// example, WeekCount = 0 makes Write emit field 1 with the value 0.
    /// </summary>
    public int WeekCount
    {
      get
      {
        return _WeekCount;
      }
      set
      {
        __isset.WeekCount = true;
        this._WeekCount = value;
      }
    }

    public int WAlreadyCount
    {
      get
      {
        return _WAlreadyCount;
      }
      set
      {
        __isset.WAlreadyCount = true;
        this._WAlreadyCount = value;
      }
    }

    public int WNotCount
    {
      get
      {
        return _WNotCount;
      }
      set
      {
        __isset.WNotCount = true;
        this._WNotCount = value;
      }
    }

    public int MAlreadyCount
    {
      get
      {
        return _MAlreadyCount;
      }
      set
      {
        __isset.MAlreadyCount = true;
        this._MAlreadyCount = value;
      }
    }

    public int MNotCount
    {
      get
      {
        return _MNotCount;
      }
      set
      {
        __isset.MNotCount = true;
        this._MNotCount = value;
      }
    }

    public int AllCusCount
    {
      get
      {
        return _AllCusCount;
      }
      set
      {
        __isset.AllCusCount = true;
        this._AllCusCount = value;
      }
    }

    public int ShopCount
    {
      get
      {
        return _ShopCount;
      }
      set
      {
        __isset.ShopCount = true;
        this._ShopCount = value;
      }
    }

    public int SelfCount
    {
      get
      {
        return _SelfCount;
      }
      set
      {
        __isset.SelfCount = true;
        this._SelfCount = value;
      }
    }

    public int MonthCount
    {
      get
      {
        return _MonthCount;
      }
      set
      {
        __isset.MonthCount = true;
        this._MonthCount = value;
      }
    }

    public int Sex
    {
      get
      {
        return _Sex;
      }
      set
      {
        __isset.Sex = true;
        this._Sex = value;
      }
    }

    public string Age
    {
      get
      {
        return _Age;
      }
      set
      {
        __isset.Age = true;
        this._Age = value;
      }
    }

    public string Phone
    {
      get
      {
        return _Phone;
      }
      set
      {
        __isset.Phone = true;
        this._Phone = value;
      }
    }

    public string CusName
    {
      get
      {
        return _CusName;
      }
      set
      {
        __isset.CusName = true;
        this._CusName = value;
      }
    }

    public List<SEbVisitRecord> Detailed
    {
      get
      {
        return _Detailed;
      }
      set
      {
        __isset.Detailed = true;
        this._Detailed = value;
      }
    }


    /// <summary>
    /// The flags are a public field, so a caller can clear a flag to keep an already assigned value
    /// out of Write and ToString without changing the value.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// This is a value type, so a fresh instance has every flag false and a copy of __isset is
    /// independent of the object it came from.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool WeekCount;
      public bool WAlreadyCount;
      public bool WNotCount;
      public bool MAlreadyCount;
      public bool MNotCount;
      public bool AllCusCount;
      public bool ShopCount;
      public bool SelfCount;
      public bool MonthCount;
      public bool Sex;
      public bool Age;
      public bool Phone;
      public bool CusName;
      public bool Detailed;
    }

    /// <summary>
    /// All flags start false, so a new instance writes only the stop marker and prints as
    /// "SVisitCustomer()".
    /// </summary>
    public SVisitCustomer() {
    }

    /// <summary>
    /// Read fills this instance from the protocol's current struct. It does not clear earlier
    /// state, so a field missing from the stream keeps its previous value and flag. If an ID
    /// appears twice, the later occurrence wins.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // The depth counter covers nested reads, because each SEbVisitRecord in field 14 calls its
      // own Read on the same protocol.
      iprot.IncrementRecursionDepth();
      try
      {
        TField field;
        iprot.ReadStructBegin();
        // The loop has no field count. It ends only at the Stop marker that Write emits last.
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          // Fields are matched by numeric ID, not by name, so the order in the stream does not
          // matter.
          switch (field.ID)
          {
            case 1:
              // If the wire type does not match the expected type, the value is skipped and
              // consumed. The property and its flag then stay as they were.
              if (field.Type == TType.I32) {
                WeekCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.I32) {
                WAlreadyCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == TType.I32) {
                WNotCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I32) {
                MAlreadyCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == TType.I32) {
                MNotCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == TType.I32) {
                AllCusCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == TType.I32) {
                ShopCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == TType.I32) {
                SelfCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 9:
              if (field.Type == TType.I32) {
                MonthCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 10:
              if (field.Type == TType.I32) {
                Sex = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 11:
              if (field.Type == TType.String) {
                Age = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 12:
              if (field.Type == TType.String) {
                Phone = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 13:
              if (field.Type == TType.String) {
                CusName = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 14:
              if (field.Type == TType.List) {
                {
                  // This list is a new one each time field 14 arrives. When the stream holds zero
                  // elements, the result is an empty list rather than null, and Write will emit
                  // it.
                  Detailed = new List<SEbVisitRecord>();
                  // The element count comes from the list header, so the loop reads exactly that
                  // many structs.
                  TList _list33 = iprot.ReadListBegin();
                  for( int _i34 = 0; _i34 < _list33.Count; ++_i34)
                  {
                    SEbVisitRecord _elem35;
                    _elem35 = new SEbVisitRecord();
                    // Each element consumes its own fields and stop marker, which leaves the
                    // stream at the next list element or at the list end.
                    _elem35.Read(iprot);
                    Detailed.Add(_elem35);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs are skipped, so a stream with extra fields still reads, and those extra
            // values are dropped.
            default: 
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Each field begin is paired with a field end before the next field is requested.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }
      finally
      {
        // The counter is decremented in finally, so a protocol exception part-way through still
        // restores the depth.
        iprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Write emits the fields in ascending ID order from 1 to 14. It then writes the stop marker
    /// that Read's loop expects.
    /// </summary>
    public void Write(TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        TStruct struc = new TStruct("SVisitCustomer");
        oprot.WriteStructBegin(struc);
        // A single TField is reused for every field, so Name, Type and ID are all overwritten
        // before each WriteFieldBegin.
        TField field = new TField();
        // The integer fields depend on the flag alone, because a value type cannot be null.
        if (__isset.WeekCount) {
          field.Name = "WeekCount";
          field.Type = TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(WeekCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.WAlreadyCount) {
          field.Name = "WAlreadyCount";
          field.Type = TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(WAlreadyCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.WNotCount) {
          field.Name = "WNotCount";
          field.Type = TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(WNotCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.MAlreadyCount) {
          field.Name = "MAlreadyCount";
          field.Type = TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(MAlreadyCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.MNotCount) {
          field.Name = "MNotCount";
          field.Type = TType.I32;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(MNotCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.AllCusCount) {
          field.Name = "AllCusCount";
          field.Type = TType.I32;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(AllCusCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.ShopCount) {
          field.Name = "ShopCount";
          field.Type = TType.I32;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ShopCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.SelfCount) {
          field.Name = "SelfCount";
          field.Type = TType.I32;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(SelfCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.MonthCount) {
          field.Name = "MonthCount";
          field.Type = TType.I32;
          field.ID = 9;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(MonthCount);
          oprot.WriteFieldEnd();
        }
        if (__isset.Sex) {
          field.Name = "Sex";
          field.Type = TType.I32;
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Sex);
          oprot.WriteFieldEnd();
        }
        // Setting Age = null still raises the flag, but the null check keeps the field out of the
        // output instead of passing null to WriteString.
        if (Age != null && __isset.Age) {
          field.Name = "Age";
          field.Type = TType.String;
          field.ID = 11;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Age);
          oprot.WriteFieldEnd();
        }
        if (Phone != null && __isset.Phone) {
          field.Name = "Phone";
          field.Type = TType.String;
          field.ID = 12;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Phone);
          oprot.WriteFieldEnd();
        }
        if (CusName != null && __isset.CusName) {
          field.Name = "CusName";
          field.Type = TType.String;
          field.ID = 13;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(CusName);
          oprot.WriteFieldEnd();
        }
        // An empty list with its flag raised is still written, as a header with count 0 and no
        // elements.
        if (Detailed != null && __isset.Detailed) {
          field.Name = "Detailed";
          field.Type = TType.List;
          field.ID = 14;
          oprot.WriteFieldBegin(field);
          {
            // The header records Struct as the element type and the current Count. Exactly that
            // many elements must follow, so the list must not change while it is being written.
            oprot.WriteListBegin(new TList(TType.Struct, Detailed.Count));
            foreach (SEbVisitRecord _iter36 in Detailed)
            {
              _iter36.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        // Without the stop marker, a reader using the same loop as Read would keep consuming bytes
        // past this struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// ToString prints the same fields as Write, in the same order and under the same conditions.
    /// For example, with only WeekCount = 3 and Sex = 1 set, the result is
    /// "SVisitCustomer(WeekCount: 3, Sex: 1)".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SVisitCustomer(");
      // This flag places ", " before every printed field except the first, so no separator leads
      // or trails, whichever fields are present.
      bool __first = true;
      if (__isset.WeekCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeekCount: ");
        __sb.Append(WeekCount);
      }
      if (__isset.WAlreadyCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WAlreadyCount: ");
        __sb.Append(WAlreadyCount);
      }
      if (__isset.WNotCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WNotCount: ");
        __sb.Append(WNotCount);
      }
      if (__isset.MAlreadyCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MAlreadyCount: ");
        __sb.Append(MAlreadyCount);
      }
      if (__isset.MNotCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MNotCount: ");
        __sb.Append(MNotCount);
      }
      if (__isset.AllCusCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AllCusCount: ");
        __sb.Append(AllCusCount);
      }
      if (__isset.ShopCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShopCount: ");
        __sb.Append(ShopCount);
      }
      if (__isset.SelfCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SelfCount: ");
        __sb.Append(SelfCount);
      }
      if (__isset.MonthCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MonthCount: ");
        __sb.Append(MonthCount);
      }
      if (__isset.Sex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sex: ");
        __sb.Append(Sex);
      }
      if (Age != null && __isset.Age) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Age: ");
        __sb.Append(Age);
      }
      if (Phone != null && __isset.Phone) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Phone: ");
        __sb.Append(Phone);
      }
      if (CusName != null && __isset.CusName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CusName: ");
        __sb.Append(CusName);
      }
      if (Detailed != null && __isset.Detailed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Detailed: ");
        // Append(object) calls the list's own ToString, which gives the collection's type name
        // rather than the elements.
        __sb.Append(Detailed);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
