/*
 * Moves one prize entry of nine optional fields through a Thrift protocol: eight 32-bit integers,
 * a PrizeName string and a double RandProb. Setters mark __isset, Read decodes fields by ID 1 to 9
 * through those setters, and Write sends the marked fields in ID order, dropping a null PrizeName.
 * Presence is tracked only by the flags, so a State of 0 that was set is sent while an unset one
 * is not. Read leaves the fields the stream omits untouched.
 */
namespace CallaLio.Service.AutoGen.Obravan {
	
	[System.Serializable]
	public class SLotteryPrize : Thrift.Protocol.TBase
	{
		
		[System.Serializable]
		public struct Isset {
			/// <summary>
			/// One flag per property, all false in a new instance; Write consults them field by
			/// field.
			/// </summary>
			public bool ID;
			public bool LotteryId;
			public bool PrizeType;
			public bool PrizeName;
			public bool PrizeQuota;
			public bool PrizeRid;
			public bool RandProb;
			public bool SortNumber;
			public bool State;
		}
		
		/// <summary>
		/// The ID property is separate from the wire field ID; it travels as field number 1.
		/// </summary>
		private int _ID;
		public int ID {
			get {
				return _ID;
			}
			set {
				__isset.ID = true;
				this._ID = value;
			}
		}
		
		private int _LotteryId;
		public int LotteryId {
			get {
				return _LotteryId;
			}
			set {
				__isset.LotteryId = true;
				this._LotteryId = value;
			}
		}
		
		private int _PrizeType;
		public int PrizeType {
			get {
				return _PrizeType;
			}
			set {
				__isset.PrizeType = true;
				this._PrizeType = value;
			}
		}
		
		private string _PrizeName;
		public string PrizeName {
			get {
				return _PrizeName;
			}
			set {
				__isset.PrizeName = true;
				this._PrizeName = value;
			}
		}
		
		private int _PrizeQuota;
		public int PrizeQuota {
			get {
				return _PrizeQuota;
			}
			set {
				__isset.PrizeQuota = true;
				this._PrizeQuota = value;
			}
		}
		
		private int _PrizeRid;
		public int PrizeRid {
			get {
				return _PrizeRid;
			}
			set {
				__isset.PrizeRid = true;
				this._PrizeRid = value;
			}
		}
		
		/// <summary>
		/// The only double in the struct; Read accepts field 7 only with the Double wire type and
		/// skips, for example, an I32 sent there.
		/// </summary>
		private double _RandProb;
		public double RandProb {
			get {
				return _RandProb;
			}
			set {
				__isset.RandProb = true;
				this._RandProb = value;
			}
		}
		
		private int _SortNumber;
		public int SortNumber {
			get {
				return _SortNumber;
			}
			set {
				__isset.SortNumber = true;
				this._SortNumber = value;
			}
		}
		
		private int _State;
		public int State {
			get {
				return _State;
			}
			set {
				__isset.State = true;
				this._State = value;
			}
		}
		
		/// <summary>
		/// Public, so callers can see which fields a received prize carried or clear one before
		/// writing.
		/// </summary>
		public Isset __isset;
		
		public SLotteryPrize() {
		}
		
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// Balanced by the decrement in finally, so an exception mid-read leaves the depth
			// count unchanged.
			iprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TField field;
				iprot.ReadStructBegin();
				while (true)
				{
					// Reads one field header per pass; the Stop type ends the loop before the
					// switch is reached.
					field = iprot.ReadFieldBegin();
					if (field.Type == Thrift.Protocol.TType.Stop) { 
						break;
					}
					switch (field.ID)
					{
						case 1:
							// The type check keeps a mistyped field from being decoded as the
							// wrong kind; the field is skipped and ID keeps its prior value.
							if (field.Type == Thrift.Protocol.TType.I32) {
								ID = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.I32) {
								LotteryId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.I32) {
								PrizeType = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == Thrift.Protocol.TType.String) {
								PrizeName = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == Thrift.Protocol.TType.I32) {
								PrizeQuota = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == Thrift.Protocol.TType.I32) {
								PrizeRid = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == Thrift.Protocol.TType.Double) {
								RandProb = iprot.ReadDouble();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 8:
							if (field.Type == Thrift.Protocol.TType.I32) {
								SortNumber = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 9:
							if (field.Type == Thrift.Protocol.TType.I32) {
								State = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// IDs other than 1 to 9 are skipped, so data from a sender with more
						// fields can still be read.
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
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SLotteryPrize");
				oprot.WriteStructBegin(struc);
				// One TField serves all nine fields; every block resets Name, Type and ID before
				// writing.
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				// Written whenever the flag is set; with the flag clear the field is absent rather
				// than sent as zero.
				if (__isset.ID) {
					field.Name = "ID";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ID);
					oprot.WriteFieldEnd();
				}
				if (__isset.LotteryId) {
					field.Name = "LotteryId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(LotteryId);
					oprot.WriteFieldEnd();
				}
				if (__isset.PrizeType) {
					field.Name = "PrizeType";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(PrizeType);
					oprot.WriteFieldEnd();
				}
				// The only field with a null check: PrizeName needs both a non-null value and its
				// flag.
				if (PrizeName != null && __isset.PrizeName) {
					field.Name = "PrizeName";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(PrizeName);
					oprot.WriteFieldEnd();
				}
				if (__isset.PrizeQuota) {
					field.Name = "PrizeQuota";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(PrizeQuota);
					oprot.WriteFieldEnd();
				}
				if (__isset.PrizeRid) {
					field.Name = "PrizeRid";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(PrizeRid);
					oprot.WriteFieldEnd();
				}
				// Sent with the Double type to match what Read accepts for field 7.
				if (__isset.RandProb) {
					field.Name = "RandProb";
					field.Type = Thrift.Protocol.TType.Double;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteDouble(RandProb);
					oprot.WriteFieldEnd();
				}
				if (__isset.SortNumber) {
					field.Name = "SortNumber";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 8;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(SortNumber);
					oprot.WriteFieldEnd();
				}
				if (__isset.State) {
					field.Name = "State";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 9;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(State);
					oprot.WriteFieldEnd();
				}
				// Closes the field list, so a reader stops its loop here.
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
