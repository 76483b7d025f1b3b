/*
 * Holds a record of eight optional fields (integer Id, Time, ExpirationDate and Count, and string
 * GoodsTypeName, GoodsName, Spec and OpeName) and moves it to and from a Thrift protocol. Every
 * property setter raises a matching flag in __isset. Write and ToString read those flags to decide
 * which fields to emit. Read fills the record through the same setters, so a field counts as
 * present only when it arrived with the expected wire type.
 */
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan
{
  [global::System.Serializable]
  public class SLossModel : TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Only the property setters below assign these backing fields, and each setter also raises the
    /// matching __isset flag.
    /// </summary>
    private int _Id;
    private int _Time;
    private string _GoodsTypeName;
    private string _GoodsName;
    private string _Spec;
    private int _ExpirationDate;
    private int _Count;
    private string _OpeName;

    /// <summary>
    /// Presence flags that Write and ToString consult. __isset is a public field of struct type, so
    /// a caller can clear one flag, for example model.__isset.Count = false, to drop that field
    /// from output without touching its value.
    /// </summary>
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool Id;
      public bool Time;
      public bool GoodsTypeName;
      public bool GoodsName;
      public bool Spec;
      public bool ExpirationDate;
      public bool Count;
      public bool OpeName;
    }

    public int Id
    {
      get
      {
        return _Id;
      }
      // The flag is raised whatever the value is. Assigning Id = 0 still makes Write emit field 1
      // with value 0.
      set
      {
        __isset.Id = true;
        this._Id = value;
      }
    }

    public int Time
    {
      get
      {
        return _Time;
      }
      set
      {
        __isset.Time = true;
        this._Time = value;
      }
    }

    public string GoodsTypeName
    {
      get
      {
        return _GoodsTypeName;
      }
      // Assigning null still raises the flag. Write and ToString also test for null, so a null
      // string is left out even though its flag is true.
      set
      {
        __isset.GoodsTypeName = true;
        this._GoodsTypeName = value;
      }
    }

    public string GoodsName
    {
      get
      {
        return _GoodsName;
      }
      set
      {
        __isset.GoodsName = true;
        this._GoodsName = value;
      }
    }

    public string Spec
    {
      get
      {
        return _Spec;
      }
      set
      {
        __isset.Spec = true;
        this._Spec = value;
      }
    }

    public int ExpirationDate
    {
      get
      {
        return _ExpirationDate;
      }
      set
      {
        __isset.ExpirationDate = true;
        this._ExpirationDate = value;
      }
    }

    public int Count
    {
      get
      {
        return _Count;
      }
      set
      {
        __isset.Count = true;
        this._Count = value;
      }
    }

    public string OpeName
    {
      get
      {
        return _OpeName;
      }
      set
      {
        __isset.OpeName = true;
        this._OpeName = value;
      }
    }

    /// <summary>
    /// All flags start false. Write then emits only the stop marker, and ToString returns
    /// "SLossModel()".
    /// </summary>
    public SLossModel() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Paired with the decrement in the finally block, so the protocol's depth count is restored
      // even if a read throws.
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        // Fields are taken in whatever order they arrive until the Stop marker. Read never clears
        // flags set earlier, so reading into a used instance keeps old values for any field the
        // message lacks.
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          // A known ID is accepted only when its wire type matches. Otherwise the value is skipped
          // so the stream stays aligned, and the field's flag stays false.
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.I32) {
                // Assigning through the property raises __isset.Id, which lets a decoded record be
                // written back out unchanged.
                Id = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Time = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.String) {
                GoodsTypeName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.String) {
                GoodsName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.String) {
                Spec = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.I32) {
                ExpirationDate = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Count = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == Thrift.Protocol.TType.String) {
                OpeName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown field IDs are consumed and ignored, so a message carrying extra fields still
            // decodes.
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
        // Fields are emitted in ID order 1 to 8, each guarded by its flag.
        TStruct struc = new TStruct("SLossModel");
        oprot.WriteStructBegin(struc);
        // One TField is reused. Each block overwrites Name, Type and ID before WriteFieldBegin.
        TField field = new TField();
        if (__isset.Id) {
          field.Name = "Id";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Id);
          oprot.WriteFieldEnd();
        }
        if (__isset.Time) {
          field.Name = "Time";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Time);
          oprot.WriteFieldEnd();
        }
        // String fields need both a raised flag and a non-null value. Integer fields need only the
        // flag.
        if (GoodsTypeName != null && __isset.GoodsTypeName) {
          field.Name = "GoodsTypeName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(GoodsTypeName);
          oprot.WriteFieldEnd();
        }
        if (GoodsName != null && __isset.GoodsName) {
          field.Name = "GoodsName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(GoodsName);
          oprot.WriteFieldEnd();
        }
        if (Spec != null && __isset.Spec) {
          field.Name = "Spec";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Spec);
          oprot.WriteFieldEnd();
        }
        if (__isset.ExpirationDate) {
          field.Name = "ExpirationDate";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ExpirationDate);
          oprot.WriteFieldEnd();
        }
        if (__isset.Count) {
          field.Name = "Count";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Count);
          oprot.WriteFieldEnd();
        }
        if (OpeName != null && __isset.OpeName) {
          field.Name = "OpeName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(OpeName);
          oprot.WriteFieldEnd();
        }
        // The stop marker ends the struct, and it is what ends the loop in Read on the other side.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    public override string ToString() {
      // For example, with only Id = 5 and GoodsName = "x" assigned, the result is "SLossModel(Id:
      // 5, GoodsName: x)".
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SLossModel(");
      // Tracks whether anything has been appended yet, so ", " goes only between entries.
      bool __first = true;
      if (__isset.Id) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.Time) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("Time: ");
        __sb.Append(Time);
      }
      if (GoodsTypeName != null && __isset.GoodsTypeName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("GoodsTypeName: ");
        __sb.Append(GoodsTypeName);
      }
      if (GoodsName != null && __isset.GoodsName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("GoodsName: ");
        __sb.Append(GoodsName);
      }
      if (Spec != null && __isset.Spec) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("Spec: ");
        __sb.Append(Spec);
      }
      if (__isset.ExpirationDate) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("ExpirationDate: ");
        __sb.Append(ExpirationDate);
      }
      if (__isset.Count) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("Count: ");
        __sb.Append(Count);
      }
      if (OpeName != null && __isset.OpeName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("OpeName: ");
        __sb.Append(OpeName);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
