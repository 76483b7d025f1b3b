/*
 * Holds a flag and two strings as optional fields and moves them through a Thrift protocol. Each
 * property setter marks the matching __isset flag. Read stores every field it decodes through
 * those setters, so each one is marked. Write then sends only marked fields and skips strings that
 * are null. The flags are the only record of presence: a Latest that was never set is not written,
 * while one set to false is. Read never clears earlier values, so reading into a reused instance
 * keeps the fields the stream omits.
 */
namespace CallaLio.Service.AutoGen.Obravan {
	
	[System.Serializable]
	public class ReleaseInfo : Thrift.Protocol.TBase
	{
		
		[System.Serializable]
		public struct Isset {
			/// <summary>
			/// One flag per property; a default Isset has all three false, so a fresh object writes
			/// only the struct framing and the stop marker.
			/// </summary>
			public bool Latest;
			public bool Details;
			public bool FileUrl;
		}
		
		private bool _Latest;
		public bool Latest {
			get {
				return _Latest;
			}
			set {
				__isset.Latest = true;
				this._Latest = value;
			}
		}
		
		private string _Details;
		public string Details {
			get {
				return _Details;
			}
			set {
				__isset.Details = true;
				this._Details = value;
			}
		}
		
		private string _FileUrl;
		public string FileUrl {
			get {
				return _FileUrl;
			}
			set {
				__isset.FileUrl = true;
				this._FileUrl = value;
			}
		}
		
		public Isset __isset;
		
		public ReleaseInfo() {
		}
		
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// Paired with the decrement in finally, so the depth count is restored even when a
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
							// A field with ID 1 but another wire type is skipped, which leaves
							// Latest and its flag as they were.
							if (field.Type == Thrift.Protocol.TType.Bool) {
								Latest = iprot.ReadBool();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == Thrift.Protocol.TType.String) {
								Details = iprot.ReadString();
							} else { 
								Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == Thrift.Protocol.TType.String) {
								FileUrl = iprot.ReadString();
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
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReleaseInfo");
				oprot.WriteStructBegin(struc);
				Thrift.Protocol.TField field = new Thrift.Protocol.TField();
				if (__isset.Latest) {
					field.Name = "Latest";
					field.Type = Thrift.Protocol.TType.Bool;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteBool(Latest);
					oprot.WriteFieldEnd();
				}
				if (Details != null && __isset.Details) {
					field.Name = "Details";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Details);
					oprot.WriteFieldEnd();
				}
				if (FileUrl != null && __isset.FileUrl) {
					field.Name = "FileUrl";
					field.Type = Thrift.Protocol.TType.String;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(FileUrl);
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
	}
}
