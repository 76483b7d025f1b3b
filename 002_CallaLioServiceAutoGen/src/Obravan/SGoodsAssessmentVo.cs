/*
 * Holds eight optional values (five ints, two strings and one double) and moves them to and from a
 * Thrift protocol stream as a struct with field IDs 1 to 8. Each property setter raises a matching
 * flag in __isset. Read fills fields through those same setters, so a received field is flagged as
 * well. Write and ToString include only flagged fields, and strings only when non-null. Read and
 * Write each wrap their work in the protocol's recursion-depth counter, using try/finally so the
 * counter is restored.
 */
namespace CallaLio.Service.AutoGen.Obravan {
  [System.Serializable]
  public class SGoodsAssessmentVo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private int _number;
    private string _goodsName;
    private int _createdOn;
    private int _goodsId;
    private int _standardDosage;
    private double _evaluationResult;
    private int _comprehensive;
    private string _bulk;
    /// <summary>
    /// Presence flags, one per field. A new instance starts with every flag false, so Write on a
    /// fresh object emits only the stop marker. The setters only ever set a flag to true, so
    /// clearing a flag must be done here directly on this public field.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool number;
      public bool goodsName;
      public bool createdOn;
      public bool goodsId;
      public bool standardDosage;
      public bool evaluationResult;
      public bool comprehensive;
      public bool bulk;
    }
    /// <summary>
    /// Assigning any value, including 0, marks the field present, so Write will send it. Reading
    /// the getter never changes the flag.
    /// </summary>
    public int Number {
      get
      {
        return _number;
      }
      set
      {
        __isset.number = true;
        this._number = value;
      }
    }

    /// <summary>
    /// Assigning null still sets the flag, but Write and ToString skip a null string, so on the
    /// wire a null looks the same as a value that was never set.
    /// </summary>
    public string GoodsName {
      get
      {
        return _goodsName;
      }
      set
      {
        __isset.goodsName = true;
        this._goodsName = value;
      }
    }

    public int CreatedOn {
      get
      {
        return _createdOn;
      }
      set
      {
        __isset.createdOn = true;
        this._createdOn = value;
      }
    }

    public int GoodsId {
      get
      {
        return _goodsId;
      }
      set
      {
        __isset.goodsId = true;
        this._goodsId = value;
      }
    }

    public int StandardDosage {
      get
      {
        return _standardDosage;
      }
      set
      {
        __isset.standardDosage = true;
        this._standardDosage = value;
      }
    }

    public double EvaluationResult {
      get
      {
        return _evaluationResult;
      }
      set
      {
        __isset.evaluationResult = true;
        this._evaluationResult = value;
      }
    }

    public int Comprehensive {
      get
      {
        return _comprehensive;
      }
      set
      {
        __isset.comprehensive = true;
        this._comprehensive = value;
      }
    }

    public string Bulk {
      get
      {
        return _bulk;
      }
      set
      {
        __isset.bulk = true;
        this._bulk = value;
      }
    }

    public SGoodsAssessmentVo() {
    }

    /// <summary>
    /// Fills this instance from the next struct on iprot without resetting anything first. Fields
    /// missing from the stream keep their current values and flags, so a reused instance can carry
    /// over data from an earlier read. The depth counter is raised here and lowered in finally, so
    /// it stays balanced even if reading throws.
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
          // The loop keeps reading field headers until a Stop field arrives, which is the only
          // exit.
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          // Fields are matched by numeric ID alone, not by name. A known ID with a different wire
          // type, such as ID 1 arriving as a string, is skipped rather than rejected, and that
          // property and its flag are left untouched.
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Number = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                GoodsName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                CreatedOn = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.I32) {
                GoodsId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.I32) {
                StandardDosage = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              // Field 6 is the only double. If this check or the type in Write changes on one side
              // only, the receiving side will skip the value.
              if (field.Type == Thrift.Protocol.TType.Double) {
                EvaluationResult = iprot.ReadDouble();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Comprehensive = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == Thrift.Protocol.TType.String) {
                Bulk = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // An unknown ID, such as a field 9, is read past and discarded so the stream stays
            // aligned for the next field header.
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Runs for matched and skipped fields alike, pairing each ReadFieldBegin with an end.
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
    /// Emits flagged fields in ascending ID order, then a stop marker. The same TField object is
    /// refilled for every field, so its Name, Type and ID must all be set before each
    /// WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SGoodsAssessmentVo");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.number) {
          field.Name = "number";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Number);
          oprot.WriteFieldEnd();
        }
        // A string needs both its flag and a non-null value. A flagged null is dropped instead of
        // being passed to WriteString.
        if (GoodsName != null && __isset.goodsName) {
          field.Name = "goodsName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(GoodsName);
          oprot.WriteFieldEnd();
        }
        if (__isset.createdOn) {
          field.Name = "createdOn";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CreatedOn);
          oprot.WriteFieldEnd();
        }
        if (__isset.goodsId) {
          field.Name = "goodsId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(GoodsId);
          oprot.WriteFieldEnd();
        }
        if (__isset.standardDosage) {
          field.Name = "standardDosage";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(StandardDosage);
          oprot.WriteFieldEnd();
        }
        if (__isset.evaluationResult) {
          field.Name = "evaluationResult";
          field.Type = Thrift.Protocol.TType.Double;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteDouble(EvaluationResult);
          oprot.WriteFieldEnd();
        }
        if (__isset.comprehensive) {
          field.Name = "comprehensive";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Comprehensive);
          oprot.WriteFieldEnd();
        }
        if (Bulk != null && __isset.bulk) {
          field.Name = "bulk";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Bulk);
          oprot.WriteFieldEnd();
        }
        // The stop marker is what ends the Read loop on the receiving side. Without it, the reader
        // would go on into whatever bytes follow.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Builds a readable string using the same inclusion rules as Write. For example, with only
    /// Number = 3 and Bulk = "x" set, it yields SGoodsAssessmentVo(Number: 3, Bulk: x). With
    /// nothing set, it yields SGoodsAssessmentVo().
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SGoodsAssessmentVo(");
      // __first suppresses the separator before the first field that is emitted, whichever field
      // that turns out to be.
      bool __first = true;
      if (__isset.number) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Number: ");
        __sb.Append(Number);
      }
      if (GoodsName != null && __isset.goodsName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoodsName: ");
        __sb.Append(GoodsName);
      }
      if (__isset.createdOn) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CreatedOn: ");
        __sb.Append(CreatedOn);
      }
      if (__isset.goodsId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoodsId: ");
        __sb.Append(GoodsId);
      }
      if (__isset.standardDosage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StandardDosage: ");
        __sb.Append(StandardDosage);
      }
      if (__isset.evaluationResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EvaluationResult: ");
        // Appending a double uses the current culture's number format, so the decimal separator
        // can differ between machines.
        __sb.Append(EvaluationResult);
      }
      if (__isset.comprehensive) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Comprehensive: ");
        __sb.Append(Comprehensive);
      }
      if (Bulk != null && __isset.bulk) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bulk: ");
        __sb.Append(Bulk);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
