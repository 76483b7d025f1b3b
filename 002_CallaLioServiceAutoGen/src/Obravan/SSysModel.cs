/*
 * Carries three strings and one integer between Thrift endpoints and records in __isset which of
 * them have been assigned. Setters raise the flags, and Write sends the flagged fields in ID order
 * 1 to 4 followed by a stop marker. Read consumes fields until that marker and skips any it does
 * not recognise. ToString uses the same selection as Write, so the text shows exactly what would
 * be serialized.
 */
namespace CallaLio.Service.AutoGen.Obravan
{
  [System.SerializableAttribute()]
  public class SSysModel : Thrift.Protocol.TBase
  {
    /// <summary>
    /// These stay at null or 0 until a setter or Read assigns them. Writing to these fields
    /// directly bypasses the flags and keeps the value out of Write.
    /// </summary>
    private string _StoreCode;
    private string _Phone;
    private string _ImageCode;
    private int _IsDefImageCode;

    // Nullable<> types aren't allowed to implement interfaces so we wrap it in our own struct
    [System.SerializableAttribute()]
    public struct Isset
    {
      /// <summary>
      /// Flags are false in a new instance, and Read raises them only for fields that arrive with
      /// the expected type.
      /// </summary>
      public bool StoreCode;
      public bool Phone;
      public bool ImageCode;
      public bool IsDefImageCode;
    }

    public SSysModel() {
    }

    public string StoreCode
    {
      get
      {
        return _StoreCode;
      }
      set
      {
        // The flag is raised even when value is null, but Write still omits a null StoreCode
        // because it checks both the flag and the value.
        __isset.StoreCode = true;
        this._StoreCode = value;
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

    public string ImageCode
    {
      get
      {
        return _ImageCode;
      }
      set
      {
        __isset.ImageCode = true;
        this._ImageCode = value;
      }
    }

    public int IsDefImageCode
    {
      get
      {
        return _IsDefImageCode;
      }
      set
      {
        // Any assignment, including 0, makes IsDefImageCode part of the written output.
        __isset.IsDefImageCode = true;
        this._IsDefImageCode = value;
      }
    }

    public Isset __isset;

    /// <summary>
    /// Merges incoming fields into the current state rather than replacing it, so values from an
    /// earlier read or assignment remain wherever the new input lacks that field.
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
              if (field.Type == Thrift.Protocol.TType.String) {
                StoreCode = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                Phone = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.String) {
                ImageCode = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              // Field 4 must arrive as I32. Any other type is skipped, and IsDefImageCode keeps
              // its previous value and flag.
              if (field.Type == Thrift.Protocol.TType.I32) {
                IsDefImageCode = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              // IDs other than 1 to 4 are skipped, so messages carrying extra fields can still be
              // read.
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

    /// <summary>
    /// The depth increment here and the decrement in the finally block bracket the whole write,
    /// which keeps the protocol's nesting count correct if an exception is thrown.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SSysModel");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (StoreCode != null && __isset.StoreCode) {
          field.Name = "StoreCode";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(StoreCode);
          oprot.WriteFieldEnd();
        }
        if (Phone != null && __isset.Phone) {
          field.Name = "Phone";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Phone);
          oprot.WriteFieldEnd();
        }
        if (ImageCode != null && __isset.ImageCode) {
          field.Name = "ImageCode";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ImageCode);
          oprot.WriteFieldEnd();
        }
        if (__isset.IsDefImageCode) {
          field.Name = "IsDefImageCode";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(IsDefImageCode);
          oprot.WriteFieldEnd();
        }
        // Written even when no fields are set, because Read only stops on this marker.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Example: with only Phone = "x" and IsDefImageCode = 1 set, the output is SSysModel(Phone: x,
    /// IsDefImageCode: 1). With nothing set, it is SSysModel().
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SSysModel(");
      bool __first = true;
      if (StoreCode != null && __isset.StoreCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoreCode: ");
        __sb.Append(StoreCode);
      }
      if (Phone != null && __isset.Phone) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Phone: ");
        __sb.Append(Phone);
      }
      if (ImageCode != null && __isset.ImageCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ImageCode: ");
        __sb.Append(ImageCode);
      }
      if (__isset.IsDefImageCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsDefImageCode: ");
        __sb.Append(IsDefImageCode);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
