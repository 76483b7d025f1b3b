/*
 * Holds one store order as a Thrift struct and converts it to and from a Thrift protocol stream.
 * The order carries IDs, buyer details, amounts, operator data and timestamps. Each property
 * setter also raises a matching flag in the nested Isset struct. Write sends only fields whose
 * flag is raised, and string fields must also be non-null. Read assigns through the same setters,
 * so every field taken from the stream is flagged and a re-sent copy carries it again. ToString
 * lists exactly the fields Write would send, and Read and Write must agree on each field's ID and
 * wire type for a round trip to keep data.
 */
namespace CallaLio.Service.AutoGen.Obravan
{
	/// <summary>
	/// 门店订单
	/// </summary>
	[System.Serializable]
	public class SStoreOrder : Thrift.Protocol.TBase
	{
		/// <summary>
		/// Every field starts at its type default and every Isset flag starts false, so a fresh
		/// instance writes only the struct's stop marker and prints as "SStoreOrder()".
		/// </summary>
		public SStoreOrder()
		{
		}
		
		/// <summary>
		/// ID
		/// </summary>
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				// The flag is raised before the value is stored, and assigning the default 0 still
				// raises it, so Write will then send Id = 0 rather than omit it; only clearing
				// __isset.Id by hand stops that.
				__isset.Id = true;
				this._Id = value;
			}
		}
		/// <summary>
		/// Writing this backing field directly bypasses the setter, so the value changes without
		/// raising __isset.Id and Write will not send it.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// 订单ID
		/// </summary>
		public int OrderId
		{
			get
			{
				return _OrderId;
			}
			set
			{
				__isset.OrderId = true;
				this._OrderId = value;
			}
		}
		private int _OrderId;
		
		/// <summary>
		/// 收款人ID
		/// </summary>
		public int SellerId
		{
			get
			{
				return _SellerId;
			}
			set
			{
				__isset.SellerId = true;
				this._SellerId = value;
			}
		}
		private int _SellerId;
		
		/// <summary>
		/// 商品描述
		/// </summary>
		public string Subject
		{
			get
			{
				return _Subject;
			}
			set
			{
				__isset.Subject = true;
				// A null assignment still raises __isset.Subject, yet Write and ToString test for
				// null as well, so a null Subject is never sent or printed.
				this._Subject = value;
			}
		}
		private string _Subject;
		
		/// <summary>
		/// 门店ID
		/// </summary>
		public int ShopId
		{
			get
			{
				return _ShopId;
			}
			set
			{
				__isset.ShopId = true;
				this._ShopId = value;
			}
		}
		private int _ShopId;
		
		/// <summary>
		/// 是否可编辑 0 不允许编辑 1 允许编辑
		/// </summary>
		public int Editable
		{
			get
			{
				// Stored as a plain int; nothing here limits it to the 0 and 1 named in the
				// summary, so any value read from the stream is kept and written back unchanged.
				return _Editable;
			}
			set
			{
				__isset.Editable = true;
				this._Editable = value;
			}
		}
		private int _Editable;
		
		/// <summary>
		/// 修改过数据 0 未修改 1已修改
		/// </summary>
		public int Edited
		{
			get
			{
				// Like Editable, any int is accepted here; no code in this class sets Edited when
				// other fields change.
				return _Edited;
			}
			set
			{
				__isset.Edited = true;
				this._Edited = value;
			}
		}
		private int _Edited;
		
		/// <summary>
		/// 买家姓名
		/// </summary>
		public string BuyerName
		{
			get
			{
				return _BuyerName;
			}
			set
			{
				__isset.BuyerName = true;
				this._BuyerName = value;
			}
		}
		private string _BuyerName;
		
		/// <summary>
		/// 买家手机号
		/// </summary>
		public string BuyerPhone
		{
			get
			{
				return _BuyerPhone;
			}
			set
			{
				__isset.BuyerPhone = true;
				// The phone number is kept as free text; no format or length check happens on set,
				// read or write.
				this._BuyerPhone = value;
			}
		}
		private string _BuyerPhone;
		
		/// <summary>
		/// 买家性别 0 未知 1 男 2 女
		/// </summary>
		public int BuyerSex
		{
			get
			{
				return _BuyerSex;
			}
			set
			{
				__isset.BuyerSex = true;
				// Any int is accepted, not only the 0, 1 and 2 listed in the summary.
				this._BuyerSex = value;
			}
		}
		private int _BuyerSex;
		
		/// <summary>
		/// 订单总金额 (分)
		/// </summary>
		public int TotalAmount
		{
			get
			{
				return _TotalAmount;
			}
			set
			{
				__isset.TotalAmount = true;
				// As a 32-bit int counted in fen, the largest amount is int.MaxValue =
				// 2,147,483,647 fen, that is 21,474,836.47 in yuan; a larger total cannot be held
				// or sent as I32.
				this._TotalAmount = value;
			}
		}
		private int _TotalAmount;
		
		/// <summary>
		/// 抵扣金额（分）
		/// </summary>
		public int DeductAmount
		{
			get
			{
				return _DeductAmount;
			}
			set
			{
				__isset.DeductAmount = true;
				// Like every amount here, this is an independent field; the class never derives it
				// from or checks it against the others.
				this._DeductAmount = value;
			}
		}
		private int _DeductAmount;
		
		/// <summary>
		/// 优惠金额 （分） 订单优惠金额 = 会员优惠金额 + 手工调整优惠金额 - （订单手工调整金额 && 优惠金额为负数小于0的金额） // 会员优惠/买单优惠
		/// </summary>
		public int DiscountAmount
		{
			get
			{
				return _DiscountAmount;
			}
			set
			{
				__isset.DiscountAmount = true;
				// The formula in the summary is not evaluated anywhere in this class; callers or
				// the peer that sends the struct must supply a consistent value.
				this._DiscountAmount = value;
			}
		}
		private int _DiscountAmount;
		
		/// <summary>
		/// 实收金额 （分） 实收金额 = 订单总金额 - 订单优惠金额 + （订单手工调整金额 && 金额为负数小于0的按正数计算）// 最终收取的金额
		/// </summary>
		public int AdjustAmount
		{
			get
			{
				return _AdjustAmount;
			}
			set
			{
				__isset.AdjustAmount = true;
				// Only this setter and Read change AdjustAmount; RealAmount and FinalFee are not
				// recomputed when it changes.
				this._AdjustAmount = value;
			}
		}
		private int _AdjustAmount;
		
		/// <summary>
		/// 实收金额 （分） 实收金额 = 订单总金额 - 优惠金额 + 订单手工调整金额
		/// </summary>
		public int RealAmount
		{
			get
			{
				return _RealAmount;
			}
			set
			{
				__isset.RealAmount = true;
				// Kept and sent as given; for example TotalAmount 10000 with DiscountAmount 1500
				// does not make RealAmount 8500 unless a caller sets it.
				this._RealAmount = value;
			}
		}
		private int _RealAmount;
		
		/// <summary>
		/// 会员卡优惠金额（分）
		/// </summary>
		public int CardDisAmount
		{
			get
			{
				return _CardDisAmount;
			}
			set
			{
				__isset.CardDisAmount = true;
				this._CardDisAmount = value;
			}
		}
		private int _CardDisAmount;
		
		/// <summary>
		/// 会员卡折扣优惠时间
		/// </summary>
		public int CardDisTime
		{
			// This time value is a 32-bit int and goes on the wire as I32, while PayTime,
			// CreateTime, UpdateTime and CancelTime are longs sent as I64.
			get
			{
				return _CardDisTime;
			}
			set
			{
				__isset.CardDisTime = true;
				this._CardDisTime = value;
			}
		}
		private int _CardDisTime;
		
		/// <summary>
		/// 最终结算金额（分）
		/// </summary>
		public int FinalFee
		{
			get
			{
				return _FinalFee;
			}
			set
			{
				__isset.FinalFee = true;
				// No code here ties FinalFee to RealAmount or the other amounts.
				this._FinalFee = value;
			}
		}
		private int _FinalFee;
		
		/// <summary>
		/// 操作人ID, 为客户端传值
		/// </summary>
		public int OperatorId
		{
			get
			{
				return _OperatorId;
			}
			set
			{
				__isset.OperatorId = true;
				// The value is taken as supplied by the caller; it is not matched against
				// OperatorName.
				this._OperatorId = value;
			}
		}
		private int _OperatorId;
		
		/// <summary>
		/// 操作员
		/// </summary>
		public string OperatorName
		{
			get
			{
				return _OperatorName;
			}
			set
			{
				__isset.OperatorName = true;
				this._OperatorName = value;
			}
		}
		private string _OperatorName;
		
		/// <summary>
		/// 备注信息
		/// </summary>
		public string Remark
		{
			get
			{
				return _Remark;
			}
			set
			{
				__isset.Remark = true;
				this._Remark = value;
			}
		}
		private string _Remark;
		
		/// <summary>
		/// 支付时间
		/// </summary>
		public long PayTime
		{
			// Held as a long and sent as I64; the unit and epoch of the timestamp are not defined
			// in this class.
			get
			{
				return _PayTime;
			}
			set
			{
				__isset.PayTime = true;
				this._PayTime = value;
			}
		}
		private long _PayTime;
		
		/// <summary>
		/// 创建时间
		/// </summary>
		public long CreateTime
		{
			get
			{
				return _CreateTime;
			}
			set
			{
				__isset.CreateTime = true;
				// Same I64 handling as PayTime; nothing here fills it in on creation.
				this._CreateTime = value;
			}
		}
		private long _CreateTime;
		
		/// <summary>
		/// 更新时间
		/// </summary>
		public long UpdateTime
		{
			get
			{
				return _UpdateTime;
			}
			set
			{
				__isset.UpdateTime = true;
				// Not refreshed automatically when other setters run; callers must set it
				// themselves.
				this._UpdateTime = value;
			}
		}
		private long _UpdateTime;
		
		/// <summary>
		/// 取消时间
		/// </summary>
		public long CancelTime
		{
			get
			{
				return _CancelTime;
			}
			set
			{
				__isset.CancelTime = true;
				// A value of 0 with the flag raised is still sent, so the Isset flag, not the
				// value, tells a reader whether the order was cancelled with a stamp.
				this._CancelTime = value;
			}
		}
		private long _CancelTime;
		
		/// <summary>
		/// 取消原因
		/// </summary>
		public string CancelRemark
		{
			get
			{
				return _CancelRemark;
			}
			set
			{
				__isset.CancelRemark = true;
				this._CancelRemark = value;
			}
		}
		private string _CancelRemark;
		
		/// <summary>
		/// One bool per field marks whether that field counts as present; Write and ToString read
		/// these flags, and the property setters are the only code here that raises them.
		/// </summary>
		[System.Serializable]
		public struct Isset
		{
			public bool Id;
			public bool OrderId;
			public bool SellerId;
			public bool Subject;
			public bool ShopId;
			public bool Editable;
			public bool Edited;
			public bool BuyerName;
			public bool BuyerPhone;
			public bool BuyerSex;
			public bool TotalAmount;
			public bool DeductAmount;
			public bool DiscountAmount;
			public bool AdjustAmount;
			public bool RealAmount;
			public bool CardDisAmount;
			public bool CardDisTime;
			public bool FinalFee;
			public bool OperatorId;
			public bool OperatorName;
			public bool Remark;
			public bool PayTime;
			public bool CreateTime;
			public bool UpdateTime;
			public bool CancelTime;
			public bool CancelRemark;
		}
		/// <summary>
		/// Public and mutable, so callers can clear a flag to keep a field off the wire without
		/// changing its value; as a struct it is copied whenever read out by value.
		/// </summary>
		public Isset __isset;
		
		/// <summary>
		/// Fills this instance from the stream field by field until the stop marker arrives. Read
		/// does not reset anything first, so fields absent from the stream keep their earlier
		/// values and flags; reading into a reused instance merges the new data over the old.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// Paired with DecrementRecursionDepth in the finally block, so the protocol's depth
			// counter returns to its earlier level even when reading throws.
			iprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				while (true)
				{
					// Each pass consumes one field header; TType.Stop, written by Write's
					// WriteFieldStop, is the only way out of the loop.
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					// Dispatch is by numeric field ID, not by name. For example ID 11 with type
					// I32 sets TotalAmount and raises its flag, while ID 11 arriving as a String
					// is skipped and TotalAmount stays as it was.
					switch (field.ID)
					{
						case 1:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Id = iprot.ReadI32();
							} else { 
								// Skip consumes the whole value of the unexpected type, so the
								// stream stays aligned on the next field header.
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.I32) {
								OrderId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.I32) {
								SellerId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == Thrift.Protocol.TType.String) {
								Subject = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == Thrift.Protocol.TType.I32) {
								ShopId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Editable = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Edited = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 8:
							if (field.Type == Thrift.Protocol.TType.String) {
								BuyerName = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 9:
							if (field.Type == Thrift.Protocol.TType.String) {
								BuyerPhone = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 10:
							if (field.Type == Thrift.Protocol.TType.I32) {
								BuyerSex = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 11:
							if (field.Type == Thrift.Protocol.TType.I32) {
								TotalAmount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 12:
							if (field.Type == Thrift.Protocol.TType.I32) {
								DeductAmount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 13:
							if (field.Type == Thrift.Protocol.TType.I32) {
								DiscountAmount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 14:
							if (field.Type == Thrift.Protocol.TType.I32) {
								AdjustAmount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 15:
							if (field.Type == Thrift.Protocol.TType.I32) {
								RealAmount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 16:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CardDisAmount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 17:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CardDisTime = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 18:
							if (field.Type == Thrift.Protocol.TType.I32) {
								FinalFee = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 19:
							if (field.Type == Thrift.Protocol.TType.I32) {
								OperatorId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 20:
							if (field.Type == Thrift.Protocol.TType.String) {
								OperatorName = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 21:
							if (field.Type == Thrift.Protocol.TType.String) {
								Remark = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 22:
							if (field.Type == Thrift.Protocol.TType.I64) {
								// The three time fields and CancelTime accept only I64; a
								// timestamp sent as I32 is skipped, not widened.
								PayTime = iprot.ReadI64();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 23:
							if (field.Type == Thrift.Protocol.TType.I64) {
								CreateTime = iprot.ReadI64();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 24:
							if (field.Type == Thrift.Protocol.TType.I64) {
								UpdateTime = iprot.ReadI64();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 25:
							if (field.Type == Thrift.Protocol.TType.I64) {
								CancelTime = iprot.ReadI64();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 26:
							if (field.Type == Thrift.Protocol.TType.String) {
								CancelRemark = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// IDs outside 1 to 26, such as fields from a newer schema, are skipped, so
						// the remaining known fields still load.
						default: 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							break;
					}
					// Called after every field, including skipped ones, so the protocol's field
					// framing stays balanced.
					iprot.ReadFieldEnd();
				}
				iprot.ReadStructEnd();
			}
			finally
			{
				// Runs after a normal return and after any exception from the reads above.
				iprot.DecrementRecursionDepth();
			}
		}
		
		/// <summary>
		/// Emits fields in ascending ID order from 1 to 26, each under the same ID and type that
		/// Read expects for it, then the stop marker.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SStoreOrder");
				oprot.WriteStructBegin(struc);
				// One TField object is reused for every field; its Name, Type and ID are
				// overwritten before each WriteFieldBegin.
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				if (__isset.Id) {
					field.Name = "Id";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Id);
					oprot.WriteFieldEnd();
				}
				if (__isset.OrderId) {
					field.Name = "OrderId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(OrderId);
					oprot.WriteFieldEnd();
				}
				if (__isset.SellerId) {
					field.Name = "SellerId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(SellerId);
					oprot.WriteFieldEnd();
				}
				// String fields need both a raised flag and a non-null value; integer and long
				// fields need only the flag.
				if (Subject != null && __isset.Subject) {
					field.Name = "Subject";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Subject);
					oprot.WriteFieldEnd();
				}
				if (__isset.ShopId) {
					field.Name = "ShopId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ShopId);
					oprot.WriteFieldEnd();
				}
				if (__isset.Editable) {
					field.Name = "Editable";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Editable);
					oprot.WriteFieldEnd();
				}
				if (__isset.Edited) {
					field.Name = "Edited";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Edited);
					oprot.WriteFieldEnd();
				}
				if (BuyerName != null && __isset.BuyerName) {
					field.Name = "BuyerName";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 8;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(BuyerName);
					oprot.WriteFieldEnd();
				}
				if (BuyerPhone != null && __isset.BuyerPhone) {
					field.Name = "BuyerPhone";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 9;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(BuyerPhone);
					oprot.WriteFieldEnd();
				}
				if (__isset.BuyerSex) {
					field.Name = "BuyerSex";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 10;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(BuyerSex);
					oprot.WriteFieldEnd();
				}
				if (__isset.TotalAmount) {
					field.Name = "TotalAmount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 11;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(TotalAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.DeductAmount) {
					field.Name = "DeductAmount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 12;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(DeductAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.DiscountAmount) {
					field.Name = "DiscountAmount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 13;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(DiscountAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.AdjustAmount) {
					field.Name = "AdjustAmount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 14;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(AdjustAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.RealAmount) {
					field.Name = "RealAmount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 15;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(RealAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardDisAmount) {
					field.Name = "CardDisAmount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 16;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardDisAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardDisTime) {
					field.Name = "CardDisTime";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 17;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardDisTime);
					oprot.WriteFieldEnd();
				}
				if (__isset.FinalFee) {
					field.Name = "FinalFee";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 18;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(FinalFee);
					oprot.WriteFieldEnd();
				}
				if (__isset.OperatorId) {
					field.Name = "OperatorId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 19;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(OperatorId);
					oprot.WriteFieldEnd();
				}
				if (OperatorName != null && __isset.OperatorName) {
					field.Name = "OperatorName";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 20;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(OperatorName);
					oprot.WriteFieldEnd();
				}
				if (Remark != null && __isset.Remark) {
					field.Name = "Remark";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 21;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Remark);
					oprot.WriteFieldEnd();
				}
				if (__isset.PayTime) {
					field.Name = "PayTime";
					field.Type = Thrift.Protocol.TType.I64;
					field.ID = 22;
					oprot.WriteFieldBegin(field);
					oprot.WriteI64(PayTime);
					oprot.WriteFieldEnd();
				}
				if (__isset.CreateTime) {
					field.Name = "CreateTime";
					field.Type = Thrift.Protocol.TType.I64;
					field.ID = 23;
					oprot.WriteFieldBegin(field);
					oprot.WriteI64(CreateTime);
					oprot.WriteFieldEnd();
				}
				if (__isset.UpdateTime) {
					field.Name = "UpdateTime";
					field.Type = Thrift.Protocol.TType.I64;
					field.ID = 24;
					oprot.WriteFieldBegin(field);
					oprot.WriteI64(UpdateTime);
					oprot.WriteFieldEnd();
				}
				if (__isset.CancelTime) {
					field.Name = "CancelTime";
					field.Type = Thrift.Protocol.TType.I64;
					field.ID = 25;
					oprot.WriteFieldBegin(field);
					oprot.WriteI64(CancelTime);
					oprot.WriteFieldEnd();
				}
				if (CancelRemark != null && __isset.CancelRemark) {
					field.Name = "CancelRemark";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 26;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(CancelRemark);
					oprot.WriteFieldEnd();
				}
				// The stop marker is what ends Read's loop on the receiving side; without it a
				// reader would go on looking for field headers.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}
			finally
			{
				// Restores the depth counter raised at the start of Write, whether or not writing
				// succeeded.
				oprot.DecrementRecursionDepth();
			}
		}

		/// <summary>
		/// Prints only fields that pass the same checks Write uses. For example, with only Id = 5
		/// and Subject = "x" set, the result is "SStoreOrder(Id: 5, Subject: x)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("SStoreOrder(");
			// Tracks whether any field has been appended yet, so ", " goes only between entries
			// and never before the first one.
			bool __first = true;
			if (__isset.Id) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Id: ");
				__sb.Append(Id);
			}
			if (__isset.OrderId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("OrderId: ");
				__sb.Append(OrderId);
			}
			if (__isset.SellerId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SellerId: ");
				__sb.Append(SellerId);
			}
			// A null Subject is left out even when its flag is raised, matching Write.
			if (Subject != null && __isset.Subject) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Subject: ");
				__sb.Append(Subject);
			}
			if (__isset.ShopId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ShopId: ");
				__sb.Append(ShopId);
			}
			if (__isset.Editable) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Editable: ");
				__sb.Append(Editable);
			}
			if (__isset.Edited) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Edited: ");
				__sb.Append(Edited);
			}
			if (BuyerName != null && __isset.BuyerName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("BuyerName: ");
				__sb.Append(BuyerName);
			}
			if (BuyerPhone != null && __isset.BuyerPhone) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("BuyerPhone: ");
				__sb.Append(BuyerPhone);
			}
			if (__isset.BuyerSex) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("BuyerSex: ");
				__sb.Append(BuyerSex);
			}
			if (__isset.TotalAmount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TotalAmount: ");
				__sb.Append(TotalAmount);
			}
			if (__isset.DeductAmount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("DeductAmount: ");
				__sb.Append(DeductAmount);
			}
			if (__isset.DiscountAmount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("DiscountAmount: ");
				__sb.Append(DiscountAmount);
			}
			if (__isset.AdjustAmount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("AdjustAmount: ");
				__sb.Append(AdjustAmount);
			}
			if (__isset.RealAmount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("RealAmount: ");
				__sb.Append(RealAmount);
			}
			if (__isset.CardDisAmount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardDisAmount: ");
				__sb.Append(CardDisAmount);
			}
			if (__isset.CardDisTime) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardDisTime: ");
				__sb.Append(CardDisTime);
			}
			if (__isset.FinalFee) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("FinalFee: ");
				__sb.Append(FinalFee);
			}
			if (__isset.OperatorId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("OperatorId: ");
				__sb.Append(OperatorId);
			}
			if (OperatorName != null && __isset.OperatorName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("OperatorName: ");
				__sb.Append(OperatorName);
			}
			if (Remark != null && __isset.Remark) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Remark: ");
				__sb.Append(Remark);
			}
			// Long timestamps are appended as raw numbers, with no date formatting.
			if (__isset.PayTime) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PayTime: ");
				__sb.Append(PayTime);
			}
			if (__isset.CreateTime) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CreateTime: ");
				__sb.Append(CreateTime);
			}
			if (__isset.UpdateTime) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("UpdateTime: ");
				__sb.Append(UpdateTime);
			}
			if (__isset.CancelTime) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CancelTime: ");
				__sb.Append(CancelTime);
			}
			// The last field uses the same null and flag check as Write, so the printed set stays
			// in step with the serialized one.
			if (CancelRemark != null && __isset.CancelRemark) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CancelRemark: ");
				__sb.Append(CancelRemark);
			}
			// The closing parenthesis is appended even when no field was printed, giving
			// "SStoreOrder()" for an empty order.
			__sb.Append(")");
			return __sb.ToString();
		}
	}
	
}
