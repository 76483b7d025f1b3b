/*
 * Declares a Thrift struct with no fields. Read consumes and discards every incoming field up to
 * the Stop marker. Write sends only the struct framing and a stop marker, so the object carries no
 * data in either direction.
 */
namespace CallaLio.Service.AutoGen.Obravan {
	
	[System.Serializable]
	public class SCusPayModel : Thrift.Protocol.TBase
	{
		
		public SCusPayModel() {
		}
		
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
					// Every field is skipped whatever its ID or type, which keeps the stream
					// aligned.
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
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
				Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SCusPayModel");
				oprot.WriteStructBegin(struc);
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
