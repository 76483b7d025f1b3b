namespace CallaLio.Service.AutoGen.Obravan {
  /// <summary>
  /// TBase生成的类，对应SActivityPlanView
  ///
  /// DO NOT EDIT UNLESS YOU ARE SURE THAT YOU KNOW WHAT YOU ARE DOING
  /// </summary>
  [System.Serializable]
  public class SActivityPlanView : Thrift.Protocol.TBase {
    
    private int _Id;

    /// <summary>
    /// planId
    /// </summary>
    public int Id {
      get {
        return _Id;
      }
      set {
        __isset.Id = true;
        this._Id = value;
      }
    }
    
    private int _ActId;

    /// <summary>
    /// actId
    /// </summary>
    public int ActId {
      get {
        return _ActId;
      }
      set {
        __isset.ActId = true;
        this._ActId = value;
      }
    }
    
    private int _RequireAmount;

    /// <summary>
    /// 要求消费金额
    /// </summary>
    public int RequireAmount {
      get {
        return _RequireAmount;
      }
      set {
        __isset.RequireAmount = true;
        this._RequireAmount = value;
      }
    }
    
    private int _PresentAmount;

    /// <summary>
    /// 赠送礼金券
    /// </summary>
    public int PresentAmount {
      get {
        return _PresentAmount;
      }
      set {
        __isset.PresentAmount = true;
        this._PresentAmount = value;
      }
    }
    
    private int _PresentItem;

    /// <summary>
    /// 赠送物品
    /// </summary>
    public int PresentItem {
      get {
        return _PresentItem;
      }
      set {
        __isset.PresentItem = true;
        this._PresentItem = value;
      }
    }
    
    private string _PlanName;

    /// <summary>
    /// 方案名称
    /// </summary>
    public string PlanName {
      get {
        return _PlanName;
      }
      set {
        __isset.PlanName = true;
        this._PlanName = value;
      }
    }
    
    private System.Collections.Generic.List<SActivityItemView> _ListSActivityItemView;

    /// <summary>
    /// 赠送物品
    /// </summary>
    public System.Collections.Generic.List<SActivityItemView> ListSActivityItemView {
      get {
        return _ListSActivityItemView;
      }
      set {
        __isset.ListSActivityItemView = true;
        this._ListSActivityItemView = value;
      }
    }
    
    
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool Id;
      public bool ActId;
      public bool RequireAmount;
      public bool PresentAmount;
      public bool PresentItem;
      public bool PlanName;
      public bool ListSActivityItemView;
    }
    
    public SActivityPlanView() {
    }
    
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
                Id = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.I32) {
                ActId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                RequireAmount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.I32) {
                PresentAmount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.I32) {
                PresentItem = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.String) {
                PlanName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  ListSActivityItemView = new System.Collections.Generic.List<SActivityItemView>();
                  Thrift.Protocol.TList _list2 = iprot.ReadListBegin();
                  for( int _i3 = 0; _i3 < _list2.Count; ++_i3)
                  {
                    SActivityItemView _elem4;
                    _elem4 = new SActivityItemView();
                    _elem4.Read(iprot);
                    ListSActivityItemView.Add(_elem4);
                  }
                  iprot.ReadListEnd();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SActivityPlanView");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.Id) {
          field.Name = "Id";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Id);
          oprot.WriteFieldEnd();
        }
        if (__isset.ActId) {
          field.Name = "ActId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ActId);
          oprot.WriteFieldEnd();
        }
        if (__isset.RequireAmount) {
          field.Name = "RequireAmount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(RequireAmount);
          oprot.WriteFieldEnd();
        }
        if (__isset.PresentAmount) {
          field.Name = "PresentAmount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(PresentAmount);
          oprot.WriteFieldEnd();
        }
        if (__isset.PresentItem) {
          field.Name = "PresentItem";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(PresentItem);
          oprot.WriteFieldEnd();
        }
        if (ListSActivityItemView != null && __isset.ListSActivityItemView) {
          field.Name = "ListSActivityItemView";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ListSActivityItemView.Count));
            foreach (SActivityItemView _iter5 in ListSActivityItemView)
            {
              _iter5.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (PlanName != null && __isset.PlanName) {
          field.Name = "PlanName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(PlanName);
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
    
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SActivityPlanView(");
      bool __first = true;
      if (__isset.Id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.ActId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActId: ");
        __sb.Append(ActId);
      }
      if (__isset.RequireAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RequireAmount: ");
        __sb.Append(RequireAmount);
      }
      if (__isset.PresentAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PresentAmount: ");
        __sb.Append(PresentAmount);
      }
      if (__isset.PresentItem) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PresentItem: ");
        __sb.Append(PresentItem);
      }
      if (PlanName != null && __isset.PlanName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlanName: ");
        __sb.Append(PlanName);
      }
      if (ListSActivityItemView != null && __isset.ListSActivityItemView) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ListSActivityItemView: ");
        __sb.Append(ListSActivityItemView);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
