/*
 * Carries the thirteen optional fields of one cash income record (strings, 32-bit and 64-bit
 * integers) to and from a Thrift protocol. Property setters mark __isset. Read decodes fields by
 * ID 1 to 13 and stores them through those setters, and Write sends each marked field in ID order,
 * leaving out strings that are null. TotalAmount and FinalFee travel as I64, and the other
 * numbers, CreateTime included, travel as I32. Read does not reset anything first, so fields
 * absent from the stream keep whatever the instance already held.
 */
namespace CallaLio.Service.AutoGen.Obravan {
	
	[System.Serializable]
	public class SCashIncomeModel : Thrift.Protocol.TBase
	{
		
		[System.Serializable]
		public struct Isset {
			/// <summary>
			/// Presence flags, one per property; they start false, and only the property setters or
			/// direct writes to __isset change them.
			/// </summary>
			public bool OrderNo;
			public bool Subject;
			public bool Content;
			public bool IncomeKind;
			public bool PayFlag;
			public bool TotalAmount;
			public bool FinalFee;
			public bool TradeCount;
			public bool BuyerName;
			public bool BuyerPhone;
			public bool BuyerSex;
			public bool OperatorName;
			public bool CreateTime;
		}
		
		private string _OrderNo;
		public string OrderNo {
			get {
				return _OrderNo;
			}
			set {
				// Setting the flag here is what makes Write send the field; assigning _OrderNo
				// directly inside the class would leave it unwritten.
				__isset.OrderNo = true;
				this._OrderNo = value;
			}
		}
		
		private string _Subject;
		public string Subject {
			get {
				return _Subject;
			}
			set {
				__isset.Subject = true;
				this._Subject = value;
			}
		}
		
		private string _Content;
		public string Content {
			get {
				return _Content;
			}
			set {
				__isset.Content = true;
				this._Content = value;
			}
		}
		
		/// <summary>
		/// IncomeKind is written whenever its flag is set, even when the value is 0; an int that
		/// was never set is left out rather than sent as 0.
		/// </summary>
		private int _IncomeKind;
		public int IncomeKind {
			get {
				return _IncomeKind;
			}
			set {
				__isset.IncomeKind = true;
				this._IncomeKind = value;
			}
		}
		
		private int _PayFlag;
		public int PayFlag {
			get {
				return _PayFlag;
			}
			set {
				__isset.PayFlag = true;
				this._PayFlag = value;
			}
		}
		
		/// <summary>
		/// Held as long to match the I64 wire type; a field 6 that arrives with any other type is
		/// skipped by Read and never lands here.
		/// </summary>
		private long _TotalAmount;
		public long TotalAmount {
			get {
				return _TotalAmount;
			}
			set {
				__isset.TotalAmount = true;
				this._TotalAmount = value;
			}
		}
		
		private long _FinalFee;
		public long FinalFee {
			get {
				return _FinalFee;
			}
			set {
				__isset.FinalFee = true;
				this._FinalFee = value;
			}
		}
		
		private int _TradeCount;
		public int TradeCount {
			get {
				return _TradeCount;
			}
			set {
				__isset.TradeCount = true;
				this._TradeCount = value;
			}
		}
		
		private string _BuyerName;
		public string BuyerName {
			get {
				return _BuyerName;
			}
			set {
				__isset.BuyerName = true;
				this._BuyerName = value;
			}
		}
		
		private string _BuyerPhone;
		public string BuyerPhone {
			get {
				return _BuyerPhone;
			}
			set {
				__isset.BuyerPhone = true;
				this._BuyerPhone = value;
			}
		}
		
		private int _BuyerSex;
		public int BuyerSex {
			get {
				return _BuyerSex;
			}
			set {
				__isset.BuyerSex = true;
				this._BuyerSex = value;
			}
		}
		
		private string _OperatorName;
		public string OperatorName {
			get {
				return _OperatorName;
			}
			set {
				__isset.OperatorName = true;
				this._OperatorName = value;
			}
		}
		
		/// <summary>
		/// Stored as a 32-bit int, matching the I32 field 13 that Read expects and Write sends.
		/// </summary>
		private int _CreateTime;
		public int CreateTime {
			get {
				return _CreateTime;
			}
			set {
				__isset.CreateTime = true;
				this._CreateTime = value;
			}
		}
		
		/// <summary>
		/// Public and mutable, so a caller can clear a flag to drop a field from the next Write
		/// without changing its value.
		/// </summary>
		public Isset __isset;
		
		public SCashIncomeModel() {
		}
		
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// Counts nesting on the protocol; the finally block undoes it whether the loop ends at
			// Stop or by an exception.
			iprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				while (true)
				{
					// Fields may arrive in any order; each pass handles one field until the Stop
					// marker ends the struct.
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					switch (field.ID)
					{
						// Each case accepts its field only with the expected wire type; a
						// mismatched field is skipped, so the stream stays aligned for the next
						// field.
						case 1:
							if (field.Type == Thrift.Protocol.TType.String) {
								OrderNo = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.String) {
								Subject = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.String) {
								Content = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == Thrift.Protocol.TType.I32) {
								IncomeKind = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == Thrift.Protocol.TType.I32) {
								PayFlag = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == Thrift.Protocol.TType.I64) {
								TotalAmount = iprot.ReadI64();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == Thrift.Protocol.TType.I64) {
								FinalFee = iprot.ReadI64();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 8:
							if (field.Type == Thrift.Protocol.TType.I32) {
								TradeCount = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 9:
							if (field.Type == Thrift.Protocol.TType.String) {
								BuyerName = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 10:
							if (field.Type == Thrift.Protocol.TType.String) {
								BuyerPhone = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 11:
							if (field.Type == Thrift.Protocol.TType.I32) {
								BuyerSex = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 12:
							if (field.Type == Thrift.Protocol.TType.String) {
								OperatorName = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 13:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CreateTime = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Unknown IDs are skipped, so data holding fields beyond 13 still reads,
						// and those fields are dropped.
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
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SCashIncomeModel");
				oprot.WriteStructBegin(struc);
				// One TField is filled again for each field: Name, Type and ID are all set before
				// every WriteFieldBegin.
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				// A string needs both its flag and a non-null value; for example, after OrderNo =
				// null the flag is true but nothing is written for ID 1.
				if (OrderNo != null && __isset.OrderNo) {
					field.Name = "OrderNo";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(OrderNo);
					oprot.WriteFieldEnd();
				}
				if (Subject != null && __isset.Subject) {
					field.Name = "Subject";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Subject);
					oprot.WriteFieldEnd();
				}
				if (Content != null && __isset.Content) {
					field.Name = "Content";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Content);
					oprot.WriteFieldEnd();
				}
				// Value types need only the flag, so an IncomeKind set explicitly to 0 is sent as
				// field 4 with value 0.
				if (__isset.IncomeKind) {
					field.Name = "IncomeKind";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(IncomeKind);
					oprot.WriteFieldEnd();
				}
				if (__isset.PayFlag) {
					field.Name = "PayFlag";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(PayFlag);
					oprot.WriteFieldEnd();
				}
				// TotalAmount and FinalFee both go out as I64, matching their long properties and
				// the type Read accepts for fields 6 and 7.
				if (__isset.TotalAmount) {
					field.Name = "TotalAmount";
					field.Type = Thrift.Protocol.TType.I64;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteI64(TotalAmount);
					oprot.WriteFieldEnd();
				}
				if (__isset.FinalFee) {
					field.Name = "FinalFee";
					field.Type = Thrift.Protocol.TType.I64;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteI64(FinalFee);
					oprot.WriteFieldEnd();
				}
				if (__isset.TradeCount) {
					field.Name = "TradeCount";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 8;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(TradeCount);
					oprot.WriteFieldEnd();
				}
				if (BuyerName != null && __isset.BuyerName) {
					field.Name = "BuyerName";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 9;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(BuyerName);
					oprot.WriteFieldEnd();
				}
				if (BuyerPhone != null && __isset.BuyerPhone) {
					field.Name = "BuyerPhone";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 10;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(BuyerPhone);
					oprot.WriteFieldEnd();
				}
				if (__isset.BuyerSex) {
					field.Name = "BuyerSex";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 11;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(BuyerSex);
					oprot.WriteFieldEnd();
				}
				if (OperatorName != null && __isset.OperatorName) {
					field.Name = "OperatorName";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 12;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(OperatorName);
					oprot.WriteFieldEnd();
				}
				if (__isset.CreateTime) {
					field.Name = "CreateTime";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 13;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CreateTime);
					oprot.WriteFieldEnd();
				}
				// The stop marker closes the field list; Read relies on it to leave its loop.
				oprot.WriteFieldStop();
				oprot.WriteStructEnd();
			}
			finally
			{
				oprot.DecrementRecursionDepth();
			}
		}
	}
}
