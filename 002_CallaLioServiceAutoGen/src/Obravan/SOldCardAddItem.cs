/*
 * Carries one line item as a Thrift struct with seven optional fields and moves it to and from a
 * TProtocol stream. Each property setter raises a matching flag in __isset. Those flags decide
 * which fields Write emits and ToString prints, so a field never assigned is left off the wire
 * rather than sent as zero. Read walks the incoming fields by numeric ID and assigns through the
 * same setters, so every field it decodes is flagged as set. SOldCardAddModel reads and writes its
 * list of these items through these two methods.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan
{
	/// <summary>
	/// 开卡时所录入的明细
	/// </summary>
	[Serializable]
	public class SOldCardAddItem : TBase
	{
		/// <summary>
		/// Backing values start at 0 or null, so only the flags in __isset tell an unset field from
		/// one set to that default.
		/// </summary>
		private int _SnapId;
		private int _ItemId;
		private int _ItemKind;
		private string _ItemTitle;
		private int _UnitPrice;
		private int _FinalPrice;
		private int _Quota;

		public int SnapId
		{
			get
			{
				return _SnapId;
			}
			set
			{
				// Any assignment raises the flag, even one of 0 or null, and marks the field as
				// present for Write and ToString.
				__isset.SnapId = true;
				this._SnapId = value;
			}
		}

		public int ItemId
		{
			get
			{
				return _ItemId;
			}
			set
			{
				__isset.ItemId = true;
				this._ItemId = value;
			}
		}

		public int ItemKind
		{
			get
			{
				return _ItemKind;
			}
			set
			{
				__isset.ItemKind = true;
				this._ItemKind = value;
			}
		}

		public string ItemTitle
		{
			get
			{
				return _ItemTitle;
			}
			set
			{
				__isset.ItemTitle = true;
				this._ItemTitle = value;
			}
		}

		public int UnitPrice
		{
			get
			{
				return _UnitPrice;
			}
			set
			{
				__isset.UnitPrice = true;
				this._UnitPrice = value;
			}
		}

		public int FinalPrice
		{
			get
			{
				return _FinalPrice;
			}
			set
			{
				__isset.FinalPrice = true;
				this._FinalPrice = value;
			}
		}

		public int Quota
		{
			get
			{
				return _Quota;
			}
			set
			{
				__isset.Quota = true;
				this._Quota = value;
			}
		}


		/// <summary>
		/// This is a public struct field, so a caller can clear a flag directly to drop a field
		/// from the next Write without changing its value.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset
		{
			public bool SnapId;
			public bool ItemId;
			public bool ItemKind;
			public bool ItemTitle;
			public bool UnitPrice;
			public bool FinalPrice;
			public bool Quota;
		}

		public SOldCardAddItem() {
		}

		/// <summary>
		/// Reads fields in whatever order the stream gives them until the Stop marker. Values and
		/// flags for fields absent from the stream are not reset, so reading into a reused instance
		/// keeps its earlier values.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			TField field;
			// Counts this struct as one nesting level on the protocol, and the finally block
			// undoes it even when a read throws.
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
					// IDs 1 to 7 must match the IDs used in Write and by the peer, because
					// renumbering a case breaks exchange with existing data.
					switch (field.ID)
					{
						case 1:
							// A matching ID with a different wire type is skipped rather than
							// misread. For example, ID 1 arriving as a string leaves SnapId and
							// its flag untouched.
							if (field.Type == TType.I32) {
								SnapId = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == TType.I32) {
								ItemId = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == TType.I32) {
								ItemKind = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == TType.String) {
								ItemTitle = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == TType.I32) {
								UnitPrice = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == TType.I32) {
								FinalPrice = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == TType.I32) {
								Quota = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Unknown IDs are consumed and discarded, so extra fields from a peer do
						// not stop the read.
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
		/// Emits flagged fields in ID order, then the Stop marker that ends Read's loop.
		/// </summary>
		public void Write(TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				TStruct struc = new TStruct("SOldCardAddItem");
				oprot.WriteStructBegin(struc);
				TField field = new TField();
				if (__isset.SnapId) {
					field.Name = "SnapId";
					field.Type = TType.I32;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(SnapId);
					oprot.WriteFieldEnd();
				}
				if (__isset.ItemId) {
					field.Name = "ItemId";
					field.Type = TType.I32;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ItemId);
					oprot.WriteFieldEnd();
				}
				if (__isset.ItemKind) {
					field.Name = "ItemKind";
					field.Type = TType.I32;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ItemKind);
					oprot.WriteFieldEnd();
				}
				// The string needs the flag and also a non-null value, because ItemTitle = null
				// still raises the flag but leaves nothing to write.
				if (ItemTitle != null && __isset.ItemTitle) {
					field.Name = "ItemTitle";
					field.Type = TType.String;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(ItemTitle);
					oprot.WriteFieldEnd();
				}
				if (__isset.UnitPrice) {
					field.Name = "UnitPrice";
					field.Type = TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(UnitPrice);
					oprot.WriteFieldEnd();
				}
				if (__isset.FinalPrice) {
					field.Name = "FinalPrice";
					field.Type = TType.I32;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(FinalPrice);
					oprot.WriteFieldEnd();
				}
				if (__isset.Quota) {
					field.Name = "Quota";
					field.Type = TType.I32;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Quota);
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
		/// Lists the flagged fields in ID order. With only SnapId = 5 and Quota = 2 set, the result
		/// is "SOldCardAddItem(SnapId: 5, Quota: 2)".
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("SOldCardAddItem(");
			bool __first = true;
			if (__isset.SnapId) {
				// The separator goes before every printed field except the first, whichever field
				// that turns out to be.
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SnapId: ");
				__sb.Append(SnapId);
			}
			if (__isset.ItemId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemId: ");
				__sb.Append(ItemId);
			}
			if (__isset.ItemKind) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemKind: ");
				__sb.Append(ItemKind);
			}
			if (ItemTitle != null && __isset.ItemTitle) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemTitle: ");
				__sb.Append(ItemTitle);
			}
			if (__isset.UnitPrice) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("UnitPrice: ");
				__sb.Append(UnitPrice);
			}
			if (__isset.FinalPrice) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("FinalPrice: ");
				__sb.Append(FinalPrice);
			}
			if (__isset.Quota) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Quota: ");
				__sb.Append(Quota);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
