/*
 * Carries three fields, an int at ID 1, a string at ID 2 and an int at ID 3, and reads, writes and
 * prints them over a Thrift protocol. Each setter flags its field in __isset. Write and ToString
 * include only flagged fields, and the string only when it is also non-null. Read fills fields
 * through the setters, so the flags show what the stream held.
 */
namespace CallaLio.Service.AutoGen.Obravan {
	
	[System.Serializable]
	public class SCardPartInfo : Thrift.Protocol.TBase
	{
		
		/// <summary>
		/// All flags start false; each one turns true on any assignment, including 0 or null, and
		/// stays true unless a caller clears it directly.
		/// </summary>
		[System.Serializable]
		public struct Isset {
			public bool Id;
			public bool CardNo;
			public bool CardTypeId;
		}
		
		private int _Id;
		public int Id {
			get {
				return _Id;
			}
			set {
				__isset.Id = true;
				this._Id = value;
			}
		}
		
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
		
		public Isset __isset;
		
		public SCardPartInfo() {
		}
		
		/// <summary>
		/// Fields the stream lacks keep their earlier values, so a reused instance can carry data
		/// over from a previous read.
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
							if (field.Type == Thrift.Protocol.TType.I32) {
								CardTypeId = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Unrecognised IDs are skipped according to their type, which keeps the
						// reader aligned on field headers.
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
		/// With only CardTypeId = 0 assigned, field 3 is still written with 0, because the flag
		/// decides, not the value.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SCardPartInfo");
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
				if (CardNo != null && __isset.CardNo) {
					field.Name = "CardNo";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(CardNo);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardTypeId) {
					field.Name = "CardTypeId";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardTypeId);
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
		/// The same example prints "SCardPartInfo(CardTypeId: 0)"; with no flags set, the result is
		/// "SCardPartInfo()".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("SCardPartInfo(");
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
			if (__isset.CardTypeId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardTypeId: ");
				__sb.Append(CardTypeId);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
