/*
 * Carries six fields (four ints and two strings) and converts them to and from a Thrift protocol
 * stream. It uses per-field __isset flags that the setters turn on and that Write and ToString
 * check. Read matches fields by ID 1 to 6 and by wire type and skips anything else; Write emits
 * flagged fields in ID order, followed by the stop marker.
 */
namespace CallaLio.Service.AutoGen.Obravan {
	
	[System.Serializable]
	public class SCardObjectModel : Thrift.Protocol.TBase
	{
		
		/// <summary>
		/// The flag for the sixth field is named phone in lower case while its property is Phone,
		/// so code that sets or clears it directly must use __isset.phone.
		/// </summary>
		[System.Serializable]
		public struct Isset {
			public bool Id;
			public bool MchType;
			public bool CardName;
			public bool CardType;
			public bool Count;
			public bool phone;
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
		
		private int _MchType;
		public int MchType {
			get {
				return _MchType;
			}
			set {
				__isset.MchType = true;
				this._MchType = value;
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
		
		private int _CardType;
		public int CardType {
			get {
				return _CardType;
			}
			set {
				__isset.CardType = true;
				this._CardType = value;
			}
		}
		
		private int _Count;
		public int Count {
			get {
				return _Count;
			}
			set {
				__isset.Count = true;
				this._Count = value;
			}
		}
		
		/// <summary>
		/// Backing field for Phone. Assigning null through the setter still sets __isset.phone, yet
		/// the null check in Write and ToString keeps field 6 out of both.
		/// </summary>
		private string _phone;
		public string Phone {
			get {
				return _phone;
			}
			set {
				__isset.phone = true;
				this._phone = value;
			}
		}
		
		public Isset __isset;
		
		public SCardObjectModel() {
		}
		
		/// <summary>
		/// Reads one struct into this instance. Fields absent from the stream keep their previous
		/// values and flags, and a known ID with the wrong type is skipped rather than rejected.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// Paired with the decrement in finally, so the depth count stays balanced even if a
			// read throws.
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
							if (field.Type == Thrift.Protocol.TType.I32) {
								MchType = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.String) {
								CardName = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == Thrift.Protocol.TType.I32) {
								CardType = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == Thrift.Protocol.TType.I32) {
								Count = iprot.ReadI32();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == Thrift.Protocol.TType.String) {
								Phone = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						// Unknown IDs are skipped according to their type, which leaves the reader
						// at the next field header.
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
		/// Example: with Id = 3 and Phone = "x" assigned, the output is field 1 as I32 3, field 6
		/// as string "x", then the stop marker.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SCardObjectModel");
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
				if (__isset.MchType) {
					field.Name = "MchType";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(MchType);
					oprot.WriteFieldEnd();
				}
				if (CardName != null && __isset.CardName) {
					field.Name = "CardName";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(CardName);
					oprot.WriteFieldEnd();
				}
				if (__isset.CardType) {
					field.Name = "CardType";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(CardType);
					oprot.WriteFieldEnd();
				}
				if (__isset.Count) {
					field.Name = "Count";
					field.Type = Thrift.Protocol.TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(Count);
					oprot.WriteFieldEnd();
				}
				// Field 6 is written under the name "phone", while ToString labels it "Phone";
				// Read matches only on ID 6 and type, so the name plays no part in reading here.
				if (Phone != null && __isset.phone) {
					field.Name = "phone";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Phone);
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
		/// Lists flagged fields in ID order, separated by ", "; the example above prints
		/// "SCardObjectModel(Id: 3, Phone: x)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("SCardObjectModel(");
			bool __first = true;
			if (__isset.Id) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Id: ");
				__sb.Append(Id);
			}
			if (__isset.MchType) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("MchType: ");
				__sb.Append(MchType);
			}
			if (CardName != null && __isset.CardName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardName: ");
				__sb.Append(CardName);
			}
			if (__isset.CardType) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CardType: ");
				__sb.Append(CardType);
			}
			if (__isset.Count) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Count: ");
				__sb.Append(Count);
			}
			if (Phone != null && __isset.phone) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Phone: ");
				__sb.Append(Phone);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
