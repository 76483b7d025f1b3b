/*
 * Holds a flat record of twenty fields, one of which is a list of SshopServiceBean, and moves it
 * to and from a Thrift protocol stream. Every property setter turns on its flag in __isset. Read
 * assigns through those setters, so after a read the flags show which fields the stream carried.
 * Write and ToString check the same flags: they include only flagged fields, and string and list
 * fields must also be non-null. Read and Write agree on field IDs 1 to 20 and each field's wire
 * type, so a change to one must be made in the other too, or round trips lose data.
 */
namespace CallaLio.Service.AutoGen.Obravan {
	
	/// <summary>
	/// Implements TBase, so Thrift clients and servers can serialize it through any TProtocol;
	/// [Serializable] also lets .NET runtime serialization copy its fields, __isset included.
	/// </summary>
	[System.Serializable]
	public class SCardModel : Thrift.Protocol.TBase
	{
		
		/// <summary>
		/// One flag per property, all false in a new instance. A flag turns true on any assignment
		/// through the property, even of 0 or null, and nothing in this class sets it back to
		/// false.
		/// </summary>
		[System.Serializable]
		public struct Isset {
			public bool Id;
			public bool CardNo;
			public bool Birthday;
			public bool CusType;
			public bool Remarks;
			public bool CardName;
			public bool Balance;
			public bool Giftmoney;
			public bool Giftproject;
			public bool CardTypeId;
			public bool StorePhone;
			public bool Cusid;
			public bool StoreCode;
			public bool ShopByCode;
			public bool Discount;
			public bool ExpiresTime;
			public bool Act;
			public bool ExpiresDay;
			public bool CardCount;
			public bool CardCode;
		}
		
		/// <summary>
		/// Backing field; only the setter below writes it, and that setter is what marks
		/// __isset.Id.
		/// </summary>
		private int _Id;
		/// <summary>
		/// An int has no null state, so the flag alone decides whether Write emits it; setting Id =
		/// 0 still sends field 1 with the value 0.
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
		
		/// <summary>
		/// For strings, assigning null still sets the flag, but Write and ToString also check for
		/// null, so a null CardNo is left out of both.
		/// </summary>
		private string _CardNo;
		public string CardNo {
			get {
				return _CardNo;
			}
			set {
				__isset.CardNo = true;
				this._CardNo = value;
			}
		}
		
		private string _Birthday;
		public string Birthday {
			get {
				return _Birthday;
			}
			set {
				__isset.Birthday = true;
				this._Birthday = value;
			}
		}
		
		private int _CusType;
		public int CusType {
			get {
				return _CusType;
			}
			set {
				__isset.CusType = true;
				this._CusType = value;
			}
		}
		
		private string _Remarks;
		public string Remarks {
			get {
				return _Remarks;
			}
			set {
				__isset.Remarks = true;
				this._Remarks = value;
			}
		}
		
		private string _CardName;
		public string CardName {
			get {
				return _CardName;
			}
			set {
				__isset.CardName = true;
				this._CardName = value;
			}
		}
		
		private int _Balance;
		public int Balance {
			get {
				return _Balance;
			}
			set {
				__isset.Balance = true;
				this._Balance = value;
			}
		}
		
		private int _Giftmoney;
		public int Giftmoney {
			get {
				return _Giftmoney;
			}
			set {
				__isset.Giftmoney = true;
				this._Giftmoney = value;
			}
		}
		
		private string _Giftproject;
		public string Giftproject {
			get {
				return _Giftproject;
			}
			set {
				__isset.Giftproject = true;
				this._Giftproject = value;
			}
		}
		
		private int _CardTypeId;
		public int CardTypeId {
			get {
				return _CardTypeId;
			}
			set {
				__isset.CardTypeId = true;
				this._CardTypeId = value;
			}
		}
		
		private int _StorePhone;
		public int StorePhone {
			get {
				return _StorePhone;
			}
			set {
				__isset.StorePhone = true;
				this._StorePhone = value;
			}
		}
		
		private int _Cusid;
		public int Cusid {
			get {
				return _Cusid;
			}
			set {
				__isset.Cusid = true;
				this._Cusid = value;
			}
		}
		
		private string _StoreCode;
		public string StoreCode {
			get {
				return _StoreCode;
			}
			set {
				__isset.StoreCode = true;
				this._StoreCode = value;
			}
		}
		
		private string _ShopByCode;
		public string ShopByCode {
			get {
				return _ShopByCode;
			}
			set {
				__isset.ShopByCode = true;
				this._ShopByCode = value;
			}
		}
		
		private int _Discount;
		public int Discount {
			get {
				return _Discount;
			}
			set {
				__isset.Discount = true;
				this._Discount = value;
			}
		}
		
		private int _ExpiresTime;
		public int ExpiresTime {
			get {
				return _ExpiresTime;
			}
			set {
				__isset.ExpiresTime = true;
				this._ExpiresTime = value;
			}
		}
		
		/// <summary>
		/// The getter returns the stored list itself, so elements added to it after assignment are
		/// picked up by the next Write without touching the flag, which is already true.
		/// </summary>
		private System.Collections.Generic.List<SshopServiceBean> _Act;
		public System.Collections.Generic.List<SshopServiceBean> Act {
			get {
				return _Act;
			}
			set {
				__isset.Act = true;
				this._Act = value;
			}
		}
		
		private int _ExpiresDay;
		public int ExpiresDay {
			get {
				return _ExpiresDay;
			}
			set {
				__isset.ExpiresDay = true;
				this._ExpiresDay = value;
			}
		}
		
		private int _CardCount;
		public int CardCount {
			get {
				return _CardCount;
			}
			set {
				__isset.CardCount = true;
				this._CardCount = value;
			}
		}
		
		private int _CardCode;
		public int CardCode {
			get {
				return _CardCode;
			}
			set {
				__isset.CardCode = true;
				this._CardCode = value;
			}
		}
		
		/// <summary>
		/// A public mutable struct field, so callers can read or clear a flag in place; for
		/// example, __isset.Act = false omits the list from the next Write while keeping the list
		/// object.
		/// </summary>
		public Isset __isset;
		
		/// <summary>
		/// Every property starts at its default (0 or null) and every flag is false, so Write right
		/// after construction emits only the stop marker.
		/// </summary>
		public SCardModel() {
		}
		
		/// <summary>
		/// Fills this instance from one struct in iprot. Fields the stream does not carry keep the
		/// value and flag this object already had, so reusing an instance across reads can mix old
		/// and new data; a fresh instance avoids that.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// Counts this struct's nesting level in the protocol; the finally block undoes the
			// increment even when a read throws, so the count stays balanced.
			iprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				// Fields may arrive in any order; the loop takes one header at a time until the
				// Stop marker that a writer's WriteFieldStop puts at the end of the struct.
				while (true)
				{
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					// Dispatch is by numeric field ID, not by name, so only the ID and wire type
					// have to match the writer.
					switch (field.ID)
					{
						case 1:
							// A known ID with an unexpected wire type is not an error: the value
							// is skipped, and the property and its flag stay as they were.
							if (field.Type == Thrift.Protocol.TType.I32) {
								Id = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.String) {
								CardNo = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.String) {
								Birthday = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CusType = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == Thrift.Protocol.TType.String) {
								Remarks = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == Thrift.Protocol.TType.String) {
								CardName = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Balance = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 8:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Giftmoney = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 9:
							if (field.Type == Thrift.Protocol.TType.String) {
								Giftproject = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 10:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CardTypeId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 11:
							if (field.Type == Thrift.Protocol.TType.I32) {
								StorePhone = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 12:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Cusid = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 13:
							if (field.Type == Thrift.Protocol.TType.String) {
								StoreCode = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 14:
							if (field.Type == Thrift.Protocol.TType.String) {
								ShopByCode = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 15:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Discount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 16:
							if (field.Type == Thrift.Protocol.TType.I32) {
								ExpiresTime = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 17:
							if (field.Type == Thrift.Protocol.TType.List) {
								{
									// A new list replaces any earlier one, so if field 17 appears
									// twice in one stream, only the second list's elements remain.
									Act = new System.Collections.Generic.List<SshopServiceBean>();
									// The list header gives the element count, and the loop reads
									// exactly that many elements; a count of 0 leaves Act as an
									// empty, non-null list with its flag set.
									Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
									for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
									{
										SshopServiceBean _elem6;
										_elem6 = new SshopServiceBean();
										// Each element parses its own nested struct from the same
										// protocol, which raises the recursion depth one more
										// level while that element is read.
										_elem6.Read(iprot);
										Act.Add(_elem6);
									}
									iprot.ReadListEnd();
								}
							} else { 
								// A value of another type at ID 17 is skipped, so any list already
								// held in Act, and its flag, stay unchanged.
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 18:
							if (field.Type == Thrift.Protocol.TType.I32) {
								ExpiresDay = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 19:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CardCount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 20:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CardCode = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Unknown IDs, such as fields from a wider schema, are skipped according
						// to their type so the reader lands on the next field header.
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					// Called after every field, whether its value was read or skipped, to pair
					// with ReadFieldBegin.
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
		/// Writes this instance to oprot as one struct, in ascending ID order, emitting only
		/// flagged fields (and for references, only non-null ones). Example: with just Id = 5 and
		/// CardNo = "A1" assigned, the output is field 1 as I32 5, field 2 as string "A1", then the
		/// stop marker.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SCardModel");
				oprot.WriteStructBegin(struc);
				// One TField object is reused for every field; Name, Type and ID are all
				// reassigned before each WriteFieldBegin, so nothing carries over from the
				// previous field.
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				if (__isset.Id) {
					field.Name = "Id";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Id);
					oprot.WriteFieldEnd();
				}
				// Both checks are needed because the flag can be true while the value is null:
				// assigning null through the setter sets the flag.
				if (CardNo != null && __isset.CardNo) {
					field.Name = "CardNo";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(CardNo);
					oprot.WriteFieldEnd();
				}
				if (Birthday != null && __isset.Birthday) {
					field.Name = "Birthday";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Birthday);
					oprot.WriteFieldEnd();
				}
				if (__isset.CusType) {
					field.Name = "CusType";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CusType);
					oprot.WriteFieldEnd();
				}
				if (Remarks != null && __isset.Remarks) {
					field.Name = "Remarks";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Remarks);
					oprot.WriteFieldEnd();
				}
				if (CardName != null && __isset.CardName) {
					field.Name = "CardName";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(CardName);
					oprot.WriteFieldEnd();
				}
				if (__isset.Balance) {
					field.Name = "Balance";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Balance);
					oprot.WriteFieldEnd();
				}
				if (__isset.Giftmoney) {
					field.Name = "Giftmoney";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 8;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Giftmoney);
					oprot.WriteFieldEnd();
				}
				if (Giftproject != null && __isset.Giftproject) {
					field.Name = "Giftproject";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 9;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Giftproject);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardTypeId) {
					field.Name = "CardTypeId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 10;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardTypeId);
					oprot.WriteFieldEnd();
				}
				if (__isset.StorePhone) {
					field.Name = "StorePhone";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 11;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(StorePhone);
					oprot.WriteFieldEnd();
				}
				if (__isset.Cusid) {
					field.Name = "Cusid";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 12;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Cusid);
					oprot.WriteFieldEnd();
				}
				if (StoreCode != null && __isset.StoreCode) {
					field.Name = "StoreCode";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 13;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(StoreCode);
					oprot.WriteFieldEnd();
				}
				if (ShopByCode != null && __isset.ShopByCode) {
					field.Name = "ShopByCode";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 14;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(ShopByCode);
					oprot.WriteFieldEnd();
				}
				if (__isset.Discount) {
					field.Name = "Discount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 15;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Discount);
					oprot.WriteFieldEnd();
				}
				if (__isset.ExpiresTime) {
					field.Name = "ExpiresTime";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 16;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ExpiresTime);
					oprot.WriteFieldEnd();
				}
				// The list header declares Struct elements and Act.Count, then each element writes
				// itself. Changing Act while this runs makes the foreach throw.
				if (Act != null && __isset.Act) {
					field.Name = "Act";
					field.Type = Thrift.Protocol.TType.List;
					field.ID = 17;
					oprot.WriteFieldBegin(field);
					{
						oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Act.Count));
						foreach (SshopServiceBean _iter7 in Act)
						{
							_iter7.Write(oprot);
						}
						oprot.WriteListEnd();
					}
					oprot.WriteFieldEnd();
				}
				if (__isset.ExpiresDay) {
					field.Name = "ExpiresDay";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 18;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ExpiresDay);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardCount) {
					field.Name = "CardCount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 19;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardCount);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardCode) {
					field.Name = "CardCode";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 20;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardCode);
					oprot.WriteFieldEnd();
				}
				// The stop marker ends the field sequence; Read's loop depends on it to know where
				// this struct ends.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}
			finally
			{
				oprot.DecrementRecursionDepth();
			}
		}
		
		/// <summary>
		/// Builds a summary using the same inclusion rules and field order as Write. For the Id =
		/// 5, CardNo = "A1" example, the result is "SCardModel(Id: 5, CardNo: A1)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("SCardModel(");
			// Records whether anything has been appended yet, so ", " appears only between
			// entries, and an instance with no flagged fields prints "SCardModel()".
			bool __first = true;
			if (__isset.Id) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Id: ");
				__sb.Append(Id);
			}
			if (CardNo != null && __isset.CardNo) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardNo: ");
				__sb.Append(CardNo);
			}
			if (Birthday != null && __isset.Birthday) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Birthday: ");
				__sb.Append(Birthday);
			}
			if (__isset.CusType) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CusType: ");
				__sb.Append(CusType);
			}
			if (Remarks != null && __isset.Remarks) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Remarks: ");
				__sb.Append(Remarks);
			}
			if (CardName != null && __isset.CardName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardName: ");
				__sb.Append(CardName);
			}
			if (__isset.Balance) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Balance: ");
				__sb.Append(Balance);
			}
			if (__isset.Giftmoney) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Giftmoney: ");
				__sb.Append(Giftmoney);
			}
			if (Giftproject != null && __isset.Giftproject) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Giftproject: ");
				__sb.Append(Giftproject);
			}
			if (__isset.CardTypeId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardTypeId: ");
				__sb.Append(CardTypeId);
			}
			if (__isset.StorePhone) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("StorePhone: ");
				__sb.Append(StorePhone);
			}
			if (__isset.Cusid) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Cusid: ");
				__sb.Append(Cusid);
			}
			if (StoreCode != null && __isset.StoreCode) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("StoreCode: ");
				__sb.Append(StoreCode);
			}
			if (ShopByCode != null && __isset.ShopByCode) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ShopByCode: ");
				__sb.Append(ShopByCode);
			}
			if (__isset.Discount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Discount: ");
				__sb.Append(Discount);
			}
			if (__isset.ExpiresTime) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ExpiresTime: ");
				__sb.Append(ExpiresTime);
			}
			// StringBuilder.Append(object) uses the list's own ToString, which for List<T> gives
			// the type name, not the elements.
			if (Act != null && __isset.Act) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Act: ");
				__sb.Append(Act);
			}
			if (__isset.ExpiresDay) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ExpiresDay: ");
				__sb.Append(ExpiresDay);
			}
			if (__isset.CardCount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardCount: ");
				__sb.Append(CardCount);
			}
			if (__isset.CardCode) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardCode: ");
				__sb.Append(CardCode);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
