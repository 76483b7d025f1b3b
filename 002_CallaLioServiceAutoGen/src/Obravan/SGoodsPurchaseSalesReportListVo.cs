/*
 * Carries three int fields and one string field, and reads or writes them as one Thrift struct
 * with field IDs 1 to 4. Setters raise flags in __isset, and Read assigns values through those
 * setters. Write and ToString include only flagged fields, and drop the string when it is null.
 */
namespace CallaLio.Service.AutoGen.Obravan {
  [System.Serializable]
  public class SGoodsPurchaseSalesReportListVo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private int _date;
    private string _type;
    private int _goodsNumber;
    private int _leavingsNumber;
    /// <summary>
    /// All flags start false, so an instance with nothing assigned serializes to just the stop
    /// marker. Once Date is assigned, it counts as set even when the value is 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool date;
      public bool type;
      public bool goodsNumber;
      public bool leavingsNumber;
    }
    public int Date {
      get
      {
        return _date;
      }
      set
      {
        __isset.date = true;
        this._date = value;
      }
    }

    /// <summary>
    /// Inside this class, the bare name Type means this string property rather than System.Type.
    /// Code added here that needs the framework type must qualify it.
    /// </summary>
    public string Type {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int GoodsNumber {
      get
      {
        return _goodsNumber;
      }
      set
      {
        __isset.goodsNumber = true;
        this._goodsNumber = value;
      }
    }

    public int LeavingsNumber {
      get
      {
        return _leavingsNumber;
      }
      set
      {
        __isset.leavingsNumber = true;
        this._leavingsNumber = value;
      }
    }

    public SGoodsPurchaseSalesReportListVo() {
    }

    /// <summary>
    /// Reads fields until a Stop field, matching each by ID. A wrong wire type or an unknown ID is
    /// skipped, leaving that property and its flag as they were. Nothing is cleared beforehand, so
    /// values from earlier reads survive if the current stream omits them.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // The counter is raised here and lowered in finally, so it stays balanced even when a read
      // throws.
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
                Date = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                Type = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                GoodsNumber = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.I32) {
                LeavingsNumber = iprot.ReadI32();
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
        iprot.DecrementRecursionDepth();
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SGoodsPurchaseSalesReportListVo");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.date) {
          field.Name = "date";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Date);
          oprot.WriteFieldEnd();
        }
        // A flagged but null Type is omitted, so the receiver sees it as never set.
        if (Type != null && __isset.type) {
          field.Name = "type";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Type);
          oprot.WriteFieldEnd();
        }
        if (__isset.goodsNumber) {
          field.Name = "goodsNumber";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(GoodsNumber);
          oprot.WriteFieldEnd();
        }
        if (__isset.leavingsNumber) {
          field.Name = "leavingsNumber";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(LeavingsNumber);
          oprot.WriteFieldEnd();
        }
        // Terminates the struct. The reader's loop exits only on this marker.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// With Date = 5 and LeavingsNumber = 2 set, this returns SGoodsPurchaseSalesReportListVo(Date:
    /// 5, LeavingsNumber: 2).
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SGoodsPurchaseSalesReportListVo(");
      bool __first = true;
      if (__isset.date) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Date: ");
        __sb.Append(Date);
      }
      if (Type != null && __isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.goodsNumber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoodsNumber: ");
        __sb.Append(GoodsNumber);
      }
      if (__isset.leavingsNumber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeavingsNumber: ");
        __sb.Append(LeavingsNumber);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
