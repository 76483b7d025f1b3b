namespace CallaLio.Service.AutoGen.Obravan {
  /// <summary>
  /// TBase生成的类，对应SActivityStoreInfo
  ///
  /// DO NOT EDIT UNLESS YOU ARE SURE THAT YOU KNOW WHAT YOU ARE DOING
  /// </summary>
  [System.Serializable]
  public class SActivityStoreInfo : Thrift.Protocol.TBase {
    
    private int _id;

    /// <summary>
    /// 门店Id
    /// </summary>
    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }
    
    private string _name;

    /// <summary>
    /// 门店名称
    /// </summary>
    public string Name {
      get {
        return _name;
      }
      set {
        __isset.name = true;
        this._name = value;
      }
    }
    
    private int _mchId;

    /// <summary>
    /// 门店mchId
    /// </summary>
    public int MchId {
      get {
        return _mchId;
      }
      set {
        __isset.mchId = true;
        this._mchId = value;
      }
    }
    
    private string _detailAddress;

    /// <summary>
    /// 门店详细地址
    /// </summary>
    public string DetailAddress {
      get {
        return _detailAddress;
      }
      set {
        __isset.detailAddress = true;
        this._detailAddress = value;
      }
    }
    
    private string _address;

    /// <summary>
    /// 门店地址
    /// </summary>
    public string Address {
      get {
        return _address;
      }
      set {
        __isset.address = true;
        this._address = value;
      }
    }
    
    private string _storePhone;

    /// <summary>
    /// 门店电话
    /// </summary>
    public string StorePhone {
      get {
        return _storePhone;
      }
      set {
        __isset.storePhone = true;
        this._storePhone = value;
      }
    }
    
    private string _ownerName;

    /// <summary>
    /// 门店联系人
    /// </summary>
    public string OwnerName {
      get {
        return _ownerName;
      }
      set {
        __isset.ownerName = true;
        this._ownerName = value;
      }
    }
    
    private string _ownerPhone;

    /// <summary>
    /// 门店联系电话
    /// </summary>
    public string OwnerPhone {
      get {
        return _ownerPhone;
      }
      set {
        __isset.ownerPhone = true;
        this._ownerPhone = value;
      }
    }
    
    
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool mchId;
      public bool detailAddress;
      public bool address;
      public bool storePhone;
      public bool ownerName;
      public bool ownerPhone;
    }
    
    public SActivityStoreInfo() {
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
              if (field.Type == Thrift.Protocol.TType.String) {
                Name = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.I32) {
                MchId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.String) {
                DetailAddress = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.String) {
                Address = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.String) {
                StorePhone = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.String) {
                OwnerName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == Thrift.Protocol.TType.String) {
                OwnerPhone = iprot.ReadString();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SActivityStoreInfo");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.id) {
          field.Name = "id";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Id);
          oprot.WriteFieldEnd();
        }
        if (Name != null && __isset.name) {
          field.Name = "name";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        if (__isset.mchId) {
          field.Name = "mchId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(MchId);
          oprot.WriteFieldEnd();
        }
        if (DetailAddress != null && __isset.detailAddress) {
          field.Name = "detailAddress";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(DetailAddress);
          oprot.WriteFieldEnd();
        }
        if (Address != null && __isset.address) {
          field.Name = "address";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Address);
          oprot.WriteFieldEnd();
        }
        if (StorePhone != null && __isset.storePhone) {
          field.Name = "storePhone";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(StorePhone);
          oprot.WriteFieldEnd();
        }
        if (OwnerName != null && __isset.ownerName) {
          field.Name = "ownerName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(OwnerName);
          oprot.WriteFieldEnd();
        }
        if (OwnerPhone != null && __isset.ownerPhone) {
          field.Name = "ownerPhone";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(OwnerPhone);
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SActivityStoreInfo(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (__isset.mchId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MchId: ");
        __sb.Append(MchId);
      }
      if (DetailAddress != null && __isset.detailAddress) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DetailAddress: ");
        __sb.Append(DetailAddress);
      }
      if (Address != null && __isset.address) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Address: ");
        __sb.Append(Address);
      }
      if (StorePhone != null && __isset.storePhone) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StorePhone: ");
        __sb.Append(StorePhone);
      }
      if (OwnerName != null && __isset.ownerName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OwnerName: ");
        __sb.Append(OwnerName);
      }
      if (OwnerPhone != null && __isset.ownerPhone) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OwnerPhone: ");
        __sb.Append(OwnerPhone);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
