namespace CallaLio.Service.AutoGen.Obravan
{
  [System.SerializableAttribute]
  public class SPagingParams : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// 条件 -- 意义由具体rpc方法定义
    /// </summary>
    private System.Collections.Generic.Dictionary<string, string> _Opt;

    /// <summary>
    /// 排序字段 -- 意义由具体rpc方法定义
    /// </summary>
    private string _OrderField;

    /// <summary>
    /// 倒序标志
    /// </summary>
    private bool _OrderDesc;

    /// <summary>
    /// 开始位置 -- 正常情况, 数据库处理开始位置为 Begin , 从0开始
    /// </summary>
    private int _Begin;

    /// <summary>
    /// 结束位置 -- 正常情况, 数据库处理结束位置为 Over - 1
    /// </summary>
    private int _Over;

    public SPagingParams()
    {
    }

    public System.Collections.Generic.Dictionary<string, string> Opt
    {
      // Returns the live dictionary, so entries added through it are sent by Write while
      // __isset.Opt stays true.
      get
      {
        return _Opt;
      }
      set
      {
        // Any assignment marks the field as set, even assigning null; Write still omits it while
        // the value is null.
        __isset.Opt = true;
        this._Opt = value;
      }
    }

    public string OrderField
    {
      get
      {
        return _OrderField;
      }
      set
      {
        __isset.OrderField = true;
        this._OrderField = value;
      }
    }

    public bool OrderDesc
    {
      get
      {
        return _OrderDesc;
      }
      set
      {
        __isset.OrderDesc = true;
        this._OrderDesc = value;
      }
    }

    public int Begin
    {
      get
      {
        return _Begin;
      }
      set
      {
        __isset.Begin = true;
        this._Begin = value;
      }
    }

    public int Over
    {
      get
      {
        return _Over;
      }
      set
      {
        __isset.Over = true;
        this._Over = value;
      }
    }


    /// <summary>
    /// One flag per field records whether it was assigned or received. Write and ToString emit only
    /// flagged fields, so a value left at its default is never sent unless it was assigned.
    /// </summary>
    public Isset __isset;
    [System.SerializableAttribute]
    public struct Isset {
      public bool Opt;
      public bool OrderField;
      public bool OrderDesc;
      public bool Begin;
      public bool Over;
    }

    /// <summary>
    /// Fields may arrive in any order. An ID not listed here, or a known ID with an unexpected wire
    /// type, is skipped instead of failing, and its flag stays false.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // The depth is raised before reading and lowered in the finally block, so a thrown read
      // still leaves the protocol's nesting count balanced.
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
              if (field.Type == Thrift.Protocol.TType.Map) {
                {
                  // A fresh dictionary replaces any earlier one, so a repeated field 1 keeps only
                  // the entries of the last copy.
                  Opt = new System.Collections.Generic.Dictionary<string, string>();
                  Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
                  for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                  {
                    string _key2;
                    string _val3;
                    _key2 = iprot.ReadString();
                    _val3 = iprot.ReadString();
                    // Index assignment means a duplicate key in the received map keeps its last
                    // value and does not throw.
                    Opt[_key2] = _val3;
                  }
                  iprot.ReadMapEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                OrderField = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                OrderDesc = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Begin = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Over = iprot.ReadI32();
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

    /// <summary>
    /// Fields are written in ID order 1 to 5 and closed with a stop marker; readers rely on that
    /// marker and not on a field count.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SPagingParams");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Reference fields need both a non-null value and the set flag; value-type fields depend
        // only on the flag.
        if (Opt != null && __isset.Opt) {
          field.Name = "Opt";
          field.Type = Thrift.Protocol.TType.Map;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The count in the header is taken from Opt.Count before the loop, so the dictionary
            // must not change while this writes.
            oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, Opt.Count));
            foreach (string _iter4 in Opt.Keys)
            {
              oprot.WriteString(_iter4);
              oprot.WriteString(Opt[_iter4]);
            }
            oprot.WriteMapEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (OrderField != null && __isset.OrderField) {
          field.Name = "OrderField";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(OrderField);
          oprot.WriteFieldEnd();
        }
        // False is still written when flagged, so the receiver can tell an explicit ascending sort
        // from an omitted one.
        if (__isset.OrderDesc) {
          field.Name = "OrderDesc";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(OrderDesc);
          oprot.WriteFieldEnd();
        }
        // Begin is zero-based and Over is exclusive. For example, Begin = 20 and Over = 30 ask for
        // positions 20 to 29, ten rows in all. Neither value is range-checked here.
        if (__isset.Begin) {
          field.Name = "Begin";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Begin);
          oprot.WriteFieldEnd();
        }
        if (__isset.Over) {
          field.Name = "Over";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Over);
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
    /// Lists only flagged fields, in ID order, separated by ", ". With only Begin = 0 and Over = 10
    /// set, it gives "SPagingParams(Begin: 0, Over: 10)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SPagingParams(");
      bool __first = true;
      if (Opt != null && __isset.Opt) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opt: ");
        // The dictionary is appended through its own ToString, so its entries do not show in the
        // text.
        __sb.Append(Opt);
      }
      if (OrderField != null && __isset.OrderField) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OrderField: ");
        __sb.Append(OrderField);
      }
      if (__isset.OrderDesc) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OrderDesc: ");
        __sb.Append(OrderDesc);
      }
      if (__isset.Begin) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Begin: ");
        __sb.Append(Begin);
      }
      if (__isset.Over) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Over: ");
        __sb.Append(Over);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

  /// <summary>
  /// A reply to a paged lookup. ErrCode is 0 on success, and Data carries the records as a single
  /// string.
  /// </summary>
  [System.SerializableAttribute]
  public class SPagingResult : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// 错误码,成功时为0
    /// </summary>
    private int _ErrCode;

    /// <summary>
    /// 错误信息，内部错误时，可能为空
    /// </summary>
    private string _ErrMsg;

    /// <summary>
    /// 数据数量
    /// </summary>
    private int _Count;

    /// <summary>
    /// 数据
    /// </summary>
    private string _Data;

    private System.Collections.Generic.Dictionary<string, string> _Extra;

    public SPagingResult()
    {
    }

    public int ErrCode
    {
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

    public string ErrMsg
    {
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

    /// <summary>
    /// Count is set by the service separately from Data; nothing here derives it from Data or
    /// checks one against the other.
    /// </summary>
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

    public string Data
    {
      get
      {
        return _Data;
      }
      set
      {
        __isset.Data = true;
        this._Data = value;
      }
    }

    public System.Collections.Generic.Dictionary<string, string> Extra
    {
      get
      {
        return _Extra;
      }
      set
      {
        __isset.Extra = true;
        this._Extra = value;
      }
    }


    /// <summary>
    /// Each flag works as in the request: only flagged fields are written or shown.
    /// </summary>
    public Isset __isset;
    [System.SerializableAttribute]
    public struct Isset {
      public bool ErrCode;
      public bool ErrMsg;
      public bool Count;
      public bool Data;
      public bool Extra;
    }

    /// <summary>
    /// Fields are read in any order; unknown IDs and mismatched wire types are skipped, and their
    /// flags stay false.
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
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Count = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.String) {
                Data = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.Map) {
                {
                  // A repeated field 5 replaces the earlier dictionary, and a duplicate key inside
                  // one map keeps its last value.
                  Extra = new System.Collections.Generic.Dictionary<string, string>();
                  Thrift.Protocol.TMap _map5 = iprot.ReadMapBegin();
                  for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                  {
                    string _key7;
                    string _val8;
                    _key7 = iprot.ReadString();
                    _val8 = iprot.ReadString();
                    Extra[_key7] = _val8;
                  }
                  iprot.ReadMapEnd();
                }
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SPagingResult");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // ErrCode is written only when flagged. A reply where it was never assigned omits it, and
        // the reader then sees the default 0, the same as success.
        if (__isset.ErrCode) {
          field.Name = "ErrCode";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ErrCode);
          oprot.WriteFieldEnd();
        }
        // ErrMsg may legitimately be null for internal errors, and it is then left out of the
        // message.
        if (ErrMsg != null && __isset.ErrMsg) {
          field.Name = "ErrMsg";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ErrMsg);
          oprot.WriteFieldEnd();
        }
        if (__isset.Count) {
          field.Name = "Count";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Count);
          oprot.WriteFieldEnd();
        }
        if (Data != null && __isset.Data) {
          field.Name = "Data";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Data);
          oprot.WriteFieldEnd();
        }
        if (Extra != null && __isset.Extra) {
          field.Name = "Extra";
          field.Type = Thrift.Protocol.TType.Map;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          {
            // The header count comes from Extra.Count, so Extra must not be modified during the
            // write.
            oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, Extra.Count));
            foreach (string _iter9 in Extra.Keys)
            {
              oprot.WriteString(_iter9);
              oprot.WriteString(Extra[_iter9]);
            }
            oprot.WriteMapEnd();
          }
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
    /// Follows the same rules as the request's text form: flagged fields in ID order. Data is
    /// appended in full, so large pages give long strings.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SPagingResult(");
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
      if (__isset.Count) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Count: ");
        __sb.Append(Count);
      }
      if (Data != null && __isset.Data) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Data: ");
        __sb.Append(Data);
      }
      if (Extra != null && __isset.Extra) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Extra: ");
        __sb.Append(Extra);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
