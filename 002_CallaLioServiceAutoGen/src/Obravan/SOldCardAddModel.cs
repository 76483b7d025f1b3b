/*
 * Groups shop, customer and card data with a list of SOldCardAddItem entries and serializes them
 * as a Thrift struct with twelve optional fields. Setters flag each field in __isset. Write and
 * ToString include only flagged fields, and strings and the list must also be non-null. Read
 * dispatches on field ID and hands each list element to SOldCardAddItem.Read, so the nested items
 * travel inside this struct on the same protocol. A caller sets the properties it needs and passes
 * the instance to Write, and the receiving side fills an instance with Read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan
{
	/// <summary>
	/// 录老卡的参数
	/// </summary>
	[Serializable]
	public class SOldCardAddModel : TBase
	{
		/// <summary>
		/// These backing values start at 0 or null, and only __isset separates "not sent" from a
		/// default value.
		/// </summary>
		private string _ShopNo;
		private string _CusName;
		private string _CusPhone;
		private string _CusCardNo;
		private int _CusSex;
		private int _CardTypeId;
		private int _Balance;
		private int _ValIdityDay;
		/// <summary>
		/// The setter stores the given list by reference and flags it. Later changes to that same
		/// list therefore show up in the next Write.
		/// </summary>
		private List<SOldCardAddItem> _ListItem;
		private string _Brithday;
		private int _CardKind;
		private int _CardId;

		public string ShopNo
		{
			get
			{
				return _ShopNo;
			}
			set
			{
				// Any assignment raises the flag, including null. Write still skips null strings,
				// so the flag alone does not guarantee output.
				__isset.ShopNo = true;
				this._ShopNo = value;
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

		public string CusPhone
		{
			get
			{
				return _CusPhone;
			}
			set
			{
				__isset.CusPhone = true;
				this._CusPhone = value;
			}
		}

		public string CusCardNo
		{
			get
			{
				return _CusCardNo;
			}
			set
			{
				__isset.CusCardNo = true;
				this._CusCardNo = value;
			}
		}

		public int CusSex
		{
			get
			{
				return _CusSex;
			}
			set
			{
				__isset.CusSex = true;
				this._CusSex = value;
			}
		}

		public int CardTypeId
		{
			get
			{
				return _CardTypeId;
			}
			set
			{
				__isset.CardTypeId = true;
				this._CardTypeId = value;
			}
		}

		public int Balance
		{
			get
			{
				return _Balance;
			}
			set
			{
				__isset.Balance = true;
				this._Balance = value;
			}
		}

		/// <summary>
		/// 有效期 (天)
		/// </summary>
		public int ValIdityDay
		{
			get
			{
				return _ValIdityDay;
			}
			set
			{
				__isset.ValIdityDay = true;
				this._ValIdityDay = value;
			}
		}

		public List<SOldCardAddItem> ListItem
		{
			get
			{
				return _ListItem;
			}
			set
			{
				__isset.ListItem = true;
				this._ListItem = value;
			}
		}

		public string Brithday
		{
			get
			{
				return _Brithday;
			}
			set
			{
				__isset.Brithday = true;
				this._Brithday = value;
			}
		}

		public int CardKind
		{
			get
			{
				return _CardKind;
			}
			set
			{
				__isset.CardKind = true;
				this._CardKind = value;
			}
		}

		/// <summary>
		/// 开出来的卡Id
		/// </summary>
		public int CardId
		{
			get
			{
				return _CardId;
			}
			set
			{
				__isset.CardId = true;
				this._CardId = value;
			}
		}


		/// <summary>
		/// There is one flag per field ID, 1 to 12, and clearing a flag omits that field from Write
		/// and ToString.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset
		{
			public bool ShopNo;
			public bool CusName;
			public bool CusPhone;
			public bool CusCardNo;
			public bool CusSex;
			public bool CardTypeId;
			public bool Balance;
			public bool ValIdityDay;
			public bool ListItem;
			public bool Brithday;
			public bool CardKind;
			public bool CardId;
		}

		public SOldCardAddModel() {
		}

		/// <summary>
		/// Fields may arrive in any order, and unknown or mistyped ones are skipped. A value from
		/// an earlier read stays in place when the stream omits that field, except ListItem, which
		/// is rebuilt each time field 9 arrives as a list.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			TField field;
			iprot.IncrementRecursionDepth();
			try
			{
				iprot.ReadStructBegin();
				while (true)
				{
					field = iprot.ReadFieldBegin();
					if (field.Type == TType.Stop) { 
						break;
					}
					// Each case number must stay aligned with the matching ID in Write and with
					// the peer's definition of the struct.
					switch (field.ID)
					{
						case 1:
							if (field.Type == TType.String) {
								ShopNo = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == TType.String) {
								CusName = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == TType.String) {
								CusPhone = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == TType.String) {
								CusCardNo = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == TType.I32) {
								CusSex = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == TType.I32) {
								CardTypeId = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == TType.I32) {
								Balance = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 8:
							if (field.Type == TType.I32) {
								ValIdityDay = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 9:
							// Only a list-typed field 9 is decoded. Any other wire type for ID 9
							// is skipped, and ListItem keeps its previous value.
							if (field.Type == TType.List) {
								{
									// Assigning through the property replaces any existing list
									// and raises the flag before any element is read. An incoming
									// list of zero elements therefore still gives a set, empty
									// list.
									ListItem = new List<SOldCardAddItem>();
									// The list header supplies the element count. For a count of 3
									// the loop reads exactly three item structs, and for a count
									// of 0 it reads none.
									TList _list88 = iprot.ReadListBegin();
									for( int _i89 = 0; _i89 < _list88.Count; ++_i89)
									{
										SOldCardAddItem _elem90;
										_elem90 = new SOldCardAddItem();
										// Each element reads itself from the same protocol and
										// adds its own nesting level on top of the one counted at
										// the start of this method.
										_elem90.Read(iprot);
										ListItem.Add(_elem90);
									}
									iprot.ReadListEnd();
								}
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 10:
							if (field.Type == TType.String) {
								Brithday = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 11:
							if (field.Type == TType.I32) {
								CardKind = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 12:
							if (field.Type == TType.I32) {
								CardId = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Unknown IDs are consumed, so the stream stays positioned at the start of
						// the next field.
						default: 
							TProtocolUtil.Skip(iprot, field.Type);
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
		/// Writes flagged fields in ID order, 1 to 12, then the Stop marker that ends Read's loop.
		/// </summary>
		public void Write(TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				TStruct struc = new TStruct("SOldCardAddModel");
				oprot.WriteStructBegin(struc);
				TField field = new TField();
				// Strings and the list must be both flagged and non-null, while integer fields
				// need only their flag.
				if (ShopNo != null && __isset.ShopNo) {
					field.Name = "ShopNo";
					field.Type = TType.String;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(ShopNo);
					oprot.WriteFieldEnd();
				}
				if (CusName != null && __isset.CusName) {
					field.Name = "CusName";
					field.Type = TType.String;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(CusName);
					oprot.WriteFieldEnd();
				}
				if (CusPhone != null && __isset.CusPhone) {
					field.Name = "CusPhone";
					field.Type = TType.String;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(CusPhone);
					oprot.WriteFieldEnd();
				}
				if (CusCardNo != null && __isset.CusCardNo) {
					field.Name = "CusCardNo";
					field.Type = TType.String;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(CusCardNo);
					oprot.WriteFieldEnd();
				}
				if (__isset.CusSex) {
					field.Name = "CusSex";
					field.Type = TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CusSex);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardTypeId) {
					field.Name = "CardTypeId";
					field.Type = TType.I32;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardTypeId);
					oprot.WriteFieldEnd();
				}
				if (__isset.Balance) {
					field.Name = "Balance";
					field.Type = TType.I32;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Balance);
					oprot.WriteFieldEnd();
				}
				if (__isset.ValIdityDay) {
					field.Name = "ValIdityDay";
					field.Type = TType.I32;
					field.ID = 8;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ValIdityDay);
					oprot.WriteFieldEnd();
				}
				if (ListItem != null && __isset.ListItem) {
					field.Name = "ListItem";
					field.Type = TType.List;
					field.ID = 9;
					oprot.WriteFieldBegin(field);
					{
						// The header records the element type Struct and the current Count, which
						// the reader uses as its loop bound. The number of items written after it
						// must equal that count.
						oprot.WriteListBegin(new TList(TType.Struct, ListItem.Count));
						foreach (SOldCardAddItem _iter91 in ListItem)
						{
							// Each item writes itself as a nested struct. An item with no flags
							// set still writes a struct that holds only a Stop marker.
							_iter91.Write(oprot);
						}
						oprot.WriteListEnd();
					}
					oprot.WriteFieldEnd();
				}
				if (Brithday != null && __isset.Brithday) {
					field.Name = "Brithday";
					field.Type = TType.String;
					field.ID = 10;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Brithday);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardKind) {
					field.Name = "CardKind";
					field.Type = TType.I32;
					field.ID = 11;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardKind);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardId) {
					field.Name = "CardId";
					field.Type = TType.I32;
					field.ID = 12;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardId);
					oprot.WriteFieldEnd();
				}
				// Closes this struct. Any nested item structs have already been written and closed
				// inside field 9.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}
			finally
			{
				oprot.DecrementRecursionDepth();
			}
		}

		/// <summary>
		/// Prints flagged fields in ID order. With only ShopNo = "S1" and Balance = 100 set, it
		/// gives "SOldCardAddModel(ShopNo: S1, Balance: 100)".
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("SOldCardAddModel(");
			bool __first = true;
			if (ShopNo != null && __isset.ShopNo) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ShopNo: ");
				__sb.Append(ShopNo);
			}
			if (CusName != null && __isset.CusName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CusName: ");
				__sb.Append(CusName);
			}
			if (CusPhone != null && __isset.CusPhone) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CusPhone: ");
				__sb.Append(CusPhone);
			}
			if (CusCardNo != null && __isset.CusCardNo) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CusCardNo: ");
				__sb.Append(CusCardNo);
			}
			if (__isset.CusSex) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CusSex: ");
				__sb.Append(CusSex);
			}
			if (__isset.CardTypeId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardTypeId: ");
				__sb.Append(CardTypeId);
			}
			if (__isset.Balance) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Balance: ");
				__sb.Append(Balance);
			}
			if (__isset.ValIdityDay) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ValIdityDay: ");
				__sb.Append(ValIdityDay);
			}
			if (ListItem != null && __isset.ListItem) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ListItem: ");
				__sb.Append(ListItem);
			}
			if (Brithday != null && __isset.Brithday) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Brithday: ");
				__sb.Append(Brithday);
			}
			if (__isset.CardKind) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardKind: ");
				__sb.Append(CardKind);
			}
			if (__isset.CardId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardId: ");
				__sb.Append(CardId);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
