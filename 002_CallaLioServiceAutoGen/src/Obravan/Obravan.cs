/*
 * Defines three Thrift structs: an item snapshot, a flattened item view that adds activity, plan
 * and card ids, and a plan that holds a list of item snapshots. Every property setter raises a
 * matching flag in the public __isset struct. Those flags decide what Write puts on the wire and
 * what ToString prints, so a field that was never assigned is treated as absent rather than as
 * zero or null. Read walks fields until the Stop marker, routes each one by numeric id through the
 * same setters, and skips unknown ids or wrong wire types. A plan reads and writes its items by
 * calling each item's own Read and Write inside a list, and all of them share the protocol's
 * recursion-depth count.
 */
using System.Collections.Generic;
using System.Text;

namespace CallaLio.Service.AutoGen.Obravan
{
	/// <summary>
	/// 星币换领礼包，商品快照表
	/// </summary>
	[global::System.Serializable]
	public class SActivityItem : Thrift.Protocol.TBase
	{

		/// <summary>
		/// 商品快照Id,snap_id
		/// </summary>
		private int _SnapId;

		/// <summary>
		/// 商品快照标题,snap_name
		/// </summary>
		private string _SnapName;

		/// <summary>
		/// 单价,unit_price
		/// </summary>
		private int _UnitPrice;

		/// <summary>
		/// 打折后价格,final_price
		/// </summary>
		private int _FinalPrice;

		/// <summary>
		/// 库存,quota
		/// </summary>
		private int _Quota;

		/// <summary>
		/// 商品Id, 即优惠券Id，虚拟币赠送时为发放的虚拟币数量,item_id
		/// </summary>
		private int _ItemId;

		/// <summary>
		/// 商品标题, 冗余a_item中的标题
		/// </summary>
		private string _ItemTitle;

		/// <summary>
		/// 商品类型：1优惠券 2虚拟币,item_kind
		/// </summary>
		private int _ItemKind;

		/// <summary>
		/// 活动赠送商品Id
		/// </summary>
		private int _ActItemId;

		/// <summary>
		/// Holds one flag per field, and all are false on a new object. A flag becomes true when
		/// the field's setter runs, whether the caller assigns the value or Read does, and this
		/// class never clears it. Because __isset is a public field of this struct type, a caller
		/// can clear a flag directly, e.g. item.__isset.Quota = false. That stops Write and
		/// ToString from emitting the field while its value stays in place.
		/// </summary>
		[global::System.Serializable]
		public struct Isset {
			public bool SnapId;
			public bool SnapName;
			public bool UnitPrice;
			public bool FinalPrice;
			public bool Quota;
			public bool ItemId;
			public bool ItemTitle;
			public bool ItemKind;
			public bool ActItemId;
		}

		/// <summary>
		/// 商品快照Id,snap_id
		/// </summary>
		public int SnapId
		{
			get
			{
				return _SnapId;
			}
			set
			{
				// The flag is raised on any assignment, so even the default counts as set. SnapId
				// = 0 makes Write emit field 1 with value 0, while a SnapId that was never
				// assigned is left out entirely.
				__isset.SnapId = true;
				this._SnapId = value;
			}
		}

		/// <summary>
		/// 商品快照标题,snap_name
		/// </summary>
		public string SnapName
		{
			get
			{
				return _SnapName;
			}
			set
			{
				// Assigning null still raises the flag. Write and ToString also test for null, so
				// a null SnapName is left out even when it is flagged.
				__isset.SnapName = true;
				this._SnapName = value;
			}
		}

		/// <summary>
		/// 单价,unit_price
		/// </summary>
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

		/// <summary>
		/// 打折后价格,final_price
		/// </summary>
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

		/// <summary>
		/// 库存,quota
		/// </summary>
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
		/// 商品Id, 即优惠券Id，虚拟币赠送时为发放的虚拟币数量,item_id
		/// </summary>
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

		/// <summary>
		/// 商品标题, 冗余a_item中的标题
		/// </summary>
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

		/// <summary>
		/// 商品类型：1优惠券 2虚拟币,item_kind
		/// </summary>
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

		/// <summary>
		/// 活动赠送商品Id
		/// </summary>
		public int ActItemId
		{
			get
			{
				return _ActItemId;
			}
			set
			{
				__isset.ActItemId = true;
				this._ActItemId = value;
			}
		}


		/// <summary>
		/// Shared state between the setters, Read, Write and ToString. It is a mutable struct
		/// field, so it must be changed in place on the object. Changing a copied local, as in var
		/// f = obj.__isset; f.Quota = false, has no effect on obj.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Leaves every field at its default with every flag false, so writing a fresh instance
		/// produces only the struct framing and the Stop marker.
		/// </summary>
		public SActivityItem() {
		}

		/// <summary>
		/// Fills this instance from the protocol's current struct. Fields missing from the input
		/// keep whatever value and flag they already had, so reusing one object for a second Read
		/// can mix data from both messages. A field id that appears twice ends with the later
		/// value.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// Counts this nesting level on the protocol. The finally block undoes it even when
			// reading throws, so one failed message does not leave the depth count raised for the
			// next call.
			iprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				// Fields may arrive in any order and in any subset. The loop ends only on the Stop
				// marker, not after a fixed number of fields.
				while (true)
				{
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					// Dispatch is by numeric field id, not by name. Ids 1 to 9 here must match the
					// ids in Write below, and they differ from the ids SActivityItemView uses for
					// fields with the same names.
					switch (field.ID)
					{
						case 1:
							// The wire type is checked before reading. A known id with an
							// unexpected type, say id 1 sent as a string, is skipped, and SnapId
							// keeps its previous value and flag.
							if (field.Type == Thrift.Protocol.TType.I32) {
								SnapId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.String) {
								SnapName = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.I32) {
								UnitPrice = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == Thrift.Protocol.TType.I32) {
								FinalPrice = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Quota = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == Thrift.Protocol.TType.I32) {
								ItemId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == Thrift.Protocol.TType.String) {
								ItemTitle = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 8:
							if (field.Type == Thrift.Protocol.TType.I32) {
								ItemKind = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 9:
							if (field.Type == Thrift.Protocol.TType.I32) {
								ActItemId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Ids outside 1 to 9 are consumed and discarded by Skip. This keeps the
						// stream aligned on the next field header instead of failing the whole
						// read.
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					// Each field is closed before the next ReadFieldBegin, whether it was read or
					// skipped.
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
		/// Serializes only flagged fields, in ascending id order, then ends with the Stop marker
		/// that Read's loop waits for. No field is required, so an instance with no flags set still
		/// writes a valid empty struct.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				// Read matches fields by id, not by this struct name or the field names, so
				// renaming these strings does not change how this class decodes.
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SActivityItem");
				oprot.WriteStructBegin(struc);
				// One field descriptor is reused for every field. Its name, type and id are all
				// overwritten before each WriteFieldBegin, so nothing carries over from the
				// previous field.
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				if (__isset.SnapId) {
					field.Name = "SnapId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(SnapId);
					oprot.WriteFieldEnd();
				}
				// Strings need both the flag and a non-null value. A flagged null is dropped here
				// instead of reaching WriteString.
				if (SnapName != null && __isset.SnapName) {
					field.Name = "SnapName";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(SnapName);
					oprot.WriteFieldEnd();
				}
				// Int fields are gated only by the flag. For example, UnitPrice = 100 with
				// FinalPrice never set writes field 3 with 100 and no field 4, so a reader sees
				// FinalPrice as unset rather than 0.
				if (__isset.UnitPrice) {
					field.Name = "UnitPrice";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(UnitPrice);
					oprot.WriteFieldEnd();
				}
				if (__isset.FinalPrice) {
					field.Name = "FinalPrice";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(FinalPrice);
					oprot.WriteFieldEnd();
				}
				if (__isset.Quota) {
					field.Name = "Quota";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Quota);
					oprot.WriteFieldEnd();
				}
				if (__isset.ItemId) {
					field.Name = "ItemId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ItemId);
					oprot.WriteFieldEnd();
				}
				if (ItemTitle != null && __isset.ItemTitle) {
					field.Name = "ItemTitle";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(ItemTitle);
					oprot.WriteFieldEnd();
				}
				if (__isset.ItemKind) {
					field.Name = "ItemKind";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 8;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ItemKind);
					oprot.WriteFieldEnd();
				}
				if (__isset.ActItemId) {
					field.Name = "ActItemId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 9;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ActItemId);
					oprot.WriteFieldEnd();
				}
				// The Stop marker ends the field list. Without it, a reader would take the bytes
				// that follow as another field header.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}
			finally
			{
				oprot.DecrementRecursionDepth();
			}
		}

		/// <summary>
		/// Builds a one-line description that lists only flagged fields, in id order. For example,
		/// SnapId = 5 and Quota = 0 give SActivityItem(SnapId: 5, Quota: 0), and an instance with
		/// nothing set gives SActivityItem().
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("SActivityItem(");
			bool __first = true;
			if (__isset.SnapId) {
				// __first suppresses the separator before whichever flagged field comes first, so
				// there is no leading comma no matter which fields are missing.
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SnapId: ");
				__sb.Append(SnapId);
			}
			// Uses the same null-and-flag test as Write, so the text shows exactly the fields that
			// would be serialized.
			if (SnapName != null && __isset.SnapName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SnapName: ");
				__sb.Append(SnapName);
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
			if (__isset.ItemId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemId: ");
				__sb.Append(ItemId);
			}
			if (ItemTitle != null && __isset.ItemTitle) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemTitle: ");
				__sb.Append(ItemTitle);
			}
			if (__isset.ItemKind) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemKind: ");
				__sb.Append(ItemKind);
			}
			if (__isset.ActItemId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ActItemId: ");
				__sb.Append(ActItemId);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
namespace CallaLio.Service.AutoGen.Obravan
{
	/// <summary>
	/// 星币换领礼包，商品明细
	/// </summary>
	[global::System.Serializable]
	public class SActivityItemView : Thrift.Protocol.TBase
	{

		/// <summary>
		/// 商品Id,id
		/// </summary>
		private int _Id;

		/// <summary>
		/// 活动Id,act_id
		/// </summary>
		private int _ActId;

		/// <summary>
		/// 方案Id,plan_id
		/// </summary>
		private int _PlanId;

		/// <summary>
		/// 商品快照Id,snap_id
		/// </summary>
		private int _SnapId;

		/// <summary>
		/// 单价,unit_price
		/// </summary>
		private int _UnitPrice;

		/// <summary>
		/// 打折后价格,final_price
		/// </summary>
		private int _FinalPrice;

		/// <summary>
		/// 库存,quota
		/// </summary>
		private int _Quota;

		/// <summary>
		/// 商品标题, 冗余a_item中的标题
		/// </summary>
		private string _ItemTitle;

		/// <summary>
		/// 商品类型：1优惠券 2虚拟币,item_kind
		/// </summary>
		private int _ItemKind;

		/// <summary>
		/// 商品Id, 即优惠券Id，虚拟币赠送时为发放的虚拟币数量,item_id
		/// </summary>
		private int _ItemId;

		/// <summary>
		/// 优惠券Id,card_id
		/// </summary>
		private int _CardId;

		/// <summary>
		/// 单卡每周次数,quota_count
		/// </summary>
		private int _QuotaCount;

		/// <summary>
		/// Twelve flags mirror the twelve fields. They follow the same rules as SActivityItem's
		/// flags: only setters raise them, and nothing in this class clears them.
		/// </summary>
		[global::System.Serializable]
		public struct Isset {
			public bool Id;
			public bool ActId;
			public bool PlanId;
			public bool SnapId;
			public bool UnitPrice;
			public bool FinalPrice;
			public bool Quota;
			public bool ItemTitle;
			public bool ItemKind;
			public bool ItemId;
			public bool CardId;
			public bool QuotaCount;
		}

		/// <summary>
		/// 商品Id,id
		/// </summary>
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				// As in the other structs, any assignment raises the flag, so Id = 0 is written as
				// an explicit 0.
				__isset.Id = true;
				this._Id = value;
			}
		}

		/// <summary>
		/// 活动Id,act_id
		/// </summary>
		public int ActId
		{
			get
			{
				return _ActId;
			}
			set
			{
				__isset.ActId = true;
				this._ActId = value;
			}
		}

		/// <summary>
		/// 方案Id,plan_id
		/// </summary>
		public int PlanId
		{
			get
			{
				return _PlanId;
			}
			set
			{
				__isset.PlanId = true;
				this._PlanId = value;
			}
		}

		/// <summary>
		/// 商品快照Id,snap_id
		/// </summary>
		public int SnapId
		{
			get
			{
				return _SnapId;
			}
			set
			{
				__isset.SnapId = true;
				this._SnapId = value;
			}
		}

		/// <summary>
		/// 单价,unit_price
		/// </summary>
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

		/// <summary>
		/// 打折后价格,final_price
		/// </summary>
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

		/// <summary>
		/// 库存,quota
		/// </summary>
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
		/// 商品标题, 冗余a_item中的标题
		/// </summary>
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

		/// <summary>
		/// 商品类型：1优惠券 2虚拟币,item_kind
		/// </summary>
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

		/// <summary>
		/// 商品Id, 即优惠券Id，虚拟币赠送时为发放的虚拟币数量,item_id
		/// </summary>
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

		/// <summary>
		/// 优惠券Id,card_id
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
		/// 单卡每周次数,quota_count
		/// </summary>
		public int QuotaCount
		{
			get
			{
				return _QuotaCount;
			}
			set
			{
				__isset.QuotaCount = true;
				this._QuotaCount = value;
			}
		}


		/// <summary>
		/// Shared by the setters, Read, Write and ToString of this class. These flags are separate
		/// from SActivityItem's, so when copying values between the two types, assign through the
		/// properties so the flags follow.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// A new view has no flags set and writes as an empty struct.
		/// </summary>
		public SActivityItemView() {
		}

		/// <summary>
		/// Uses the same read loop as SActivityItem, but with ids 1 to 12. Fields missing from the
		/// input keep their previous values and flags.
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
					// Id numbering differs from SActivityItem: SnapId is id 4 here but 1 there,
					// and UnitPrice is 5 here but 3 there. Bytes written by one class must not be
					// read as the other.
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
								PlanId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == Thrift.Protocol.TType.I32) {
								SnapId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == Thrift.Protocol.TType.I32) {
								UnitPrice = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == Thrift.Protocol.TType.I32) {
								FinalPrice = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Quota = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 8:
							// ItemTitle is the only string in this struct, so id 8 is the only
							// case that expects TType.String. Every other known id expects I32.
							if (field.Type == Thrift.Protocol.TType.String) {
								ItemTitle = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 9:
							if (field.Type == Thrift.Protocol.TType.I32) {
								ItemKind = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 10:
							if (field.Type == Thrift.Protocol.TType.I32) {
								ItemId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 11:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CardId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 12:
							if (field.Type == Thrift.Protocol.TType.I32) {
								QuotaCount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Unknown ids are skipped, so the remaining fields still decode.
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
		/// Writes flagged fields 1 to 12 in ascending id order, then the Stop marker. The ids here
		/// must stay in step with the cases in Read above.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SActivityItemView");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				// Like every int field in this struct, Id is written whenever its flag is set,
				// including when its value is 0.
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
				if (__isset.PlanId) {
					field.Name = "PlanId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(PlanId);
					oprot.WriteFieldEnd();
				}
				if (__isset.SnapId) {
					field.Name = "SnapId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(SnapId);
					oprot.WriteFieldEnd();
				}
				if (__isset.UnitPrice) {
					field.Name = "UnitPrice";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(UnitPrice);
					oprot.WriteFieldEnd();
				}
				if (__isset.FinalPrice) {
					field.Name = "FinalPrice";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(FinalPrice);
					oprot.WriteFieldEnd();
				}
				if (__isset.Quota) {
					field.Name = "Quota";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Quota);
					oprot.WriteFieldEnd();
				}
				// ItemTitle is the one field here that needs a non-null check as well as its flag.
				if (ItemTitle != null && __isset.ItemTitle) {
					field.Name = "ItemTitle";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 8;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(ItemTitle);
					oprot.WriteFieldEnd();
				}
				if (__isset.ItemKind) {
					field.Name = "ItemKind";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 9;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ItemKind);
					oprot.WriteFieldEnd();
				}
				if (__isset.ItemId) {
					field.Name = "ItemId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 10;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ItemId);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardId) {
					field.Name = "CardId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 11;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardId);
					oprot.WriteFieldEnd();
				}
				if (__isset.QuotaCount) {
					field.Name = "QuotaCount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 12;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(QuotaCount);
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
		/// Uses the same format as SActivityItem.ToString: the type name, then "Field: value" pairs
		/// separated by ", " for flagged fields only.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("SActivityItemView(");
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
			if (__isset.PlanId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PlanId: ");
				__sb.Append(PlanId);
			}
			if (__isset.SnapId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SnapId: ");
				__sb.Append(SnapId);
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
			if (ItemTitle != null && __isset.ItemTitle) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemTitle: ");
				__sb.Append(ItemTitle);
			}
			if (__isset.ItemKind) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemKind: ");
				__sb.Append(ItemKind);
			}
			if (__isset.ItemId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ItemId: ");
				__sb.Append(ItemId);
			}
			if (__isset.CardId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardId: ");
				__sb.Append(CardId);
			}
			if (__isset.QuotaCount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("QuotaCount: ");
				__sb.Append(QuotaCount);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
namespace CallaLio.Service.AutoGen.Obravan
{
	/// <summary>
	/// 星币换领礼包，方案表
	/// </summary>
	[global::System.Serializable]
	public class SActivityPlan : Thrift.Protocol.TBase
	{

		/// <summary>
		/// 换购星币数量,require_amount
		/// </summary>
		private int _RequireAmount;

		/// <summary>
		/// 赠送星币数量(暂无此构想)
		/// </summary>
		private int _PresentAmount;

		/// <summary>
		/// 赠送商品Id(没有库存限制，领完就结束),present_item
		/// </summary>
		private int _PresentItem;

		/// <summary>
		/// 礼包商品集合
		/// </summary>
		private List<SActivityItem> _ListItem;

		/// <summary>
		/// 排序
		/// </summary>
		private int _Sort;

		/// <summary>
		/// 方案Id,plan_id
		/// </summary>
		private int _PlanId;

		/// <summary>
		/// 方案名,plan_name
		/// </summary>
		private string _PlanName;

		/// <summary>
		/// Seven flags, one per field. The ListItem flag tracks the assignment of the list
		/// reference, not its contents, so adding items to a list that is already assigned needs no
		/// further flag change.
		/// </summary>
		[global::System.Serializable]
		public struct Isset {
			public bool RequireAmount;
			public bool PresentAmount;
			public bool PresentItem;
			public bool ListItem;
			public bool Sort;
			public bool PlanId;
			public bool PlanName;
		}

		/// <summary>
		/// 换购星币数量,require_amount
		/// </summary>
		public int RequireAmount
		{
			get
			{
				return _RequireAmount;
			}
			set
			{
				__isset.RequireAmount = true;
				this._RequireAmount = value;
			}
		}

		/// <summary>
		/// 赠送星币数量(暂无此构想)
		/// </summary>
		public int PresentAmount
		{
			get
			{
				return _PresentAmount;
			}
			set
			{
				__isset.PresentAmount = true;
				this._PresentAmount = value;
			}
		}

		/// <summary>
		/// 赠送商品Id(没有库存限制，领完就结束),present_item
		/// </summary>
		public int PresentItem
		{
			get
			{
				return _PresentItem;
			}
			set
			{
				__isset.PresentItem = true;
				this._PresentItem = value;
			}
		}

		/// <summary>
		/// 礼包商品集合
		/// </summary>
		public List<SActivityItem> ListItem
		{
			get
			{
				return _ListItem;
			}
			set
			{
				// Stores the reference the caller passes, so later changes the caller makes to
				// that list show up in the next Write. Assigning null raises the flag, but Write
				// then omits the field.
				__isset.ListItem = true;
				this._ListItem = value;
			}
		}

		/// <summary>
		/// 排序
		/// </summary>
		public int Sort
		{
			get
			{
				return _Sort;
			}
			set
			{
				__isset.Sort = true;
				this._Sort = value;
			}
		}

		/// <summary>
		/// 方案Id,plan_id
		/// </summary>
		public int PlanId
		{
			get
			{
				return _PlanId;
			}
			set
			{
				__isset.PlanId = true;
				this._PlanId = value;
			}
		}

		/// <summary>
		/// 方案名,plan_name
		/// </summary>
		public string PlanName
		{
			get
			{
				return _PlanName;
			}
			set
			{
				__isset.PlanName = true;
				this._PlanName = value;
			}
		}


		/// <summary>
		/// Shared by the setters, Read, Write and ToString. Unlike the other two structs, this
		/// class declares no constructor, so it uses the implicit parameterless one, which likewise
		/// leaves every flag false.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Decodes a plan. For field 4, it decodes each nested item by delegating to
		/// SActivityItem.Read, so the item ids 1 to 9 apply inside the list.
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
								RequireAmount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.I32) {
								PresentAmount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.I32) {
								PresentItem = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							// The list is decoded only when the wire type is List. Anything else
							// under id 4 is skipped, and ListItem keeps its previous value.
							if (field.Type == Thrift.Protocol.TType.List) {
								{
									// A new list is created each time field 4 appears, so a
									// repeated field 4 replaces the earlier items rather than
									// adding to them. A list with zero elements produces an empty
									// list, not null.
									ListItem = new List<SActivityItem>();
									// The list header gives the element count up front, and the
									// loop reads exactly that many elements, each as an
									// SActivityItem struct.
									Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
									for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
									{
										SActivityItem _elem2;
										_elem2 = new SActivityItem();
										// The nested Read raises the protocol's recursion depth
										// one level deeper than this plan's and lowers it again
										// when it returns.
										_elem2.Read(iprot);
										ListItem.Add(_elem2);
									}
									// Closes the list before ReadFieldEnd below closes the field
									// that contains it.
									iprot.ReadListEnd();
								}
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Sort = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == Thrift.Protocol.TType.I32) {
								PlanId = iprot.ReadI32();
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
		/// Writes flagged fields in id order. The list field goes out as a list header, holding
		/// element type Struct and the count, followed by each item's own Write.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SActivityPlan");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				if (__isset.RequireAmount) {
					field.Name = "RequireAmount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(RequireAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.PresentAmount) {
					field.Name = "PresentAmount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(PresentAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.PresentItem) {
					field.Name = "PresentItem";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(PresentItem);
					oprot.WriteFieldEnd();
				}
				// A flagged but empty list is still written, as a header with count 0, so the
				// reader gets an empty list rather than an unset field.
				if (ListItem != null && __isset.ListItem) {
					field.Name = "ListItem";
					field.Type = Thrift.Protocol.TType.List;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					{
						// The count comes from ListItem.Count at this moment. The list must not
						// change during the foreach below, because enumerating a List<T> that is
						// modified throws.
						oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ListItem.Count));
						foreach (SActivityItem _iter3 in ListItem)
						{
							// Each item writes only its own flagged fields, so the items in one
							// list can carry different subsets of fields.
							_iter3.Write(oprot);
						}
						oprot.WriteListEnd();
					}
					oprot.WriteFieldEnd();
				}
				if (__isset.Sort) {
					field.Name = "Sort";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Sort);
					oprot.WriteFieldEnd();
				}
				if (__isset.PlanId) {
					field.Name = "PlanId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(PlanId);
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
				// Ends the plan's own field list. Each nested item has already written its own
				// Stop marker inside the list.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}
			finally
			{
				oprot.DecrementRecursionDepth();
			}
		}

		/// <summary>
		/// Uses the same format as the other ToString methods, with flagged fields in id order.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("SActivityPlan(");
			bool __first = true;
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
			// The list goes through Append(object), which calls the list's own ToString rather
			// than formatting each item. Item contents therefore do not appear in this text.
			if (ListItem != null && __isset.ListItem) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ListItem: ");
				__sb.Append(ListItem);
			}
			if (__isset.Sort) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Sort: ");
				__sb.Append(Sort);
			}
			if (__isset.PlanId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PlanId: ");
				__sb.Append(PlanId);
			}
			if (PlanName != null && __isset.PlanName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PlanName: ");
				__sb.Append(PlanName);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
