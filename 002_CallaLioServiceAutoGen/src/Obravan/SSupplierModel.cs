/*
 * Holds one supplier record and converts it to and from the Thrift wire format. Each property
 * setter stores the value and raises the matching flag in __isset. Write and ToString include only
 * fields whose flag is raised, and string fields must also be non-null. Read walks the incoming
 * fields until the stop marker and fills values through the setters, so a Write followed by a Read
 * restores both values and flags. The field IDs 1 to 8 in Read's case labels must stay matched
 * with the field.ID values assigned in Write.
 */
namespace CallaLio.Service.AutoGen.Obravan
{
  [System.SerializableAttribute()]
  public class SSupplierModel : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing fields start at 0 or null. Only the setters raise the matching __isset flag, so
    /// assigning a backing field directly leaves that value out of Write and ToString.
    /// </summary>
    private int _Id;
    private string _SpecTypeName;
    private string _SupplierName;
    private string _ContactsName;
    private string _ContactPhone;
    private int _ArrearsAmount;
    private int _SpecTypeId;
    private string _Letter;

    // Nullable<> types aren't allowed to implement interfaces so we wrap it in our own struct
    [System.SerializableAttribute()]
    public struct Isset
    {
      /// <summary>
      /// A flag becomes true once its setter runs, even when the value is 0 or null. Because
      /// __isset is a public field, a caller can clear a flag to keep a value out of Write and
      /// ToString without changing the value.
      /// </summary>
      public bool Id;
      public bool SpecTypeName;
      public bool SupplierName;
      public bool ContactsName;
      public bool ContactPhone;
      public bool ArrearsAmount;
      public bool SpecTypeId;
      public bool Letter;
    }

    public SSupplierModel() {
    }

    public int Id
    {
      get
      {
        return _Id;
      }
      set
      {
        // Raising the flag here is what makes Write include Id, so an explicit 0 is sent while an
        // Id that was never assigned is not.
        __isset.Id = true;
        this._Id = value;
      }
    }

    public string SpecTypeName
    {
      get
      {
        return _SpecTypeName;
      }
      set
      {
        __isset.SpecTypeName = true;
        // Assigning null still raises the flag, but Write and ToString also test for null, so a
        // null SpecTypeName is left out of both.
        this._SpecTypeName = value;
      }
    }

    public string SupplierName
    {
      get
      {
        return _SupplierName;
      }
      set
      {
        __isset.SupplierName = true;
        this._SupplierName = value;
      }
    }

    public string ContactsName
    {
      get
      {
        return _ContactsName;
      }
      set
      {
        __isset.ContactsName = true;
        this._ContactsName = value;
      }
    }

    public string ContactPhone
    {
      get
      {
        return _ContactPhone;
      }
      set
      {
        __isset.ContactPhone = true;
        this._ContactPhone = value;
      }
    }

    public int ArrearsAmount
    {
      get
      {
        return _ArrearsAmount;
      }
      set
      {
        __isset.ArrearsAmount = true;
        this._ArrearsAmount = value;
      }
    }

    public int SpecTypeId
    {
      get
      {
        return _SpecTypeId;
      }
      set
      {
        __isset.SpecTypeId = true;
        this._SpecTypeId = value;
      }
    }

    public string Letter
    {
      get
      {
        return _Letter;
      }
      set
      {
        __isset.Letter = true;
        this._Letter = value;
      }
    }

    public Isset __isset;

    /// <summary>
    /// Fills this instance from the protocol without resetting anything first, so properties absent
    /// from the input keep their earlier values and flags. Example: reading a message that carries
    /// only field 3 into a new object sets SupplierName and leaves Id at 0 with __isset.Id false.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Paired with the decrement in the finally block, so the protocol's depth count stays
      // balanced even when a read throws partway through.
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          // The stop marker is the only exit from this loop, so the input must end the struct with
          // one.
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // A known ID that arrives with an unexpected type is skipped rather than read, so
              // that property's value and flag stay as they were.
              if (field.Type == Thrift.Protocol.TType.I32) {
                Id = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                SpecTypeName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.String) {
                SupplierName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.String) {
                ContactsName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.String) {
                ContactPhone = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.I32) {
                ArrearsAmount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.I32) {
                SpecTypeId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == Thrift.Protocol.TType.String) {
                Letter = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              // Fields with unknown IDs are consumed and discarded, which lets this type read
              // messages that carry fields it does not define.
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
    /// Emits the set fields in ascending ID order, then the stop marker that Read's loop waits for.
    /// A new object with nothing set writes only the struct header and the stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SSupplierModel");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field. Each block overwrites Name, Type and ID before
        // calling WriteFieldBegin, so any new block must set all three.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Integer fields are gated only on their flag because they cannot be null.
        if (__isset.Id) {
          field.Name = "Id";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Id);
          oprot.WriteFieldEnd();
        }
        if (SpecTypeName != null && __isset.SpecTypeName) {
          field.Name = "SpecTypeName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SpecTypeName);
          oprot.WriteFieldEnd();
        }
        if (SupplierName != null && __isset.SupplierName) {
          field.Name = "SupplierName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SupplierName);
          oprot.WriteFieldEnd();
        }
        if (ContactsName != null && __isset.ContactsName) {
          field.Name = "ContactsName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ContactsName);
          oprot.WriteFieldEnd();
        }
        if (ContactPhone != null && __isset.ContactPhone) {
          field.Name = "ContactPhone";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ContactPhone);
          oprot.WriteFieldEnd();
        }
        if (__isset.ArrearsAmount) {
          field.Name = "ArrearsAmount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(ArrearsAmount);
          oprot.WriteFieldEnd();
        }
        if (__isset.SpecTypeId) {
          field.Name = "SpecTypeId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(SpecTypeId);
          oprot.WriteFieldEnd();
        }
        if (Letter != null && __isset.Letter) {
          field.Name = "Letter";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Letter);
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
    /// Lists the same fields Write would send, in the same order, and __first keeps a comma from
    /// appearing before the first entry. Example: with only Id = 5 and Letter = "A" set, the result
    /// is SSupplierModel(Id: 5, Letter: A). With nothing set, the result is SSupplierModel().
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SSupplierModel(");
      bool __first = true;
      if (__isset.Id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (SpecTypeName != null && __isset.SpecTypeName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecTypeName: ");
        __sb.Append(SpecTypeName);
      }
      if (SupplierName != null && __isset.SupplierName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SupplierName: ");
        __sb.Append(SupplierName);
      }
      if (ContactsName != null && __isset.ContactsName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ContactsName: ");
        __sb.Append(ContactsName);
      }
      if (ContactPhone != null && __isset.ContactPhone) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ContactPhone: ");
        __sb.Append(ContactPhone);
      }
      if (__isset.ArrearsAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArrearsAmount: ");
        __sb.Append(ArrearsAmount);
      }
      if (__isset.SpecTypeId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecTypeId: ");
        __sb.Append(SpecTypeId);
      }
      if (Letter != null && __isset.Letter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Letter: ");
        __sb.Append(Letter);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
