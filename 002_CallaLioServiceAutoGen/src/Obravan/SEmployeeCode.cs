// You must ensure that you have a NuGet package reference to the Thrift assembly.
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using System.Xml.Serialization;

namespace CallaLio.Service.AutoGen.Obravan
{
	/// <summary>
	/// 员工条码信息
	/// </summary>
	#if !SILVERLIGHT
	[Serializable]
	#endif
	public class SEmployeeCode : TBase
	{
		private int _ErrCode;
		private string _StoreCode;
		private string _EmployeeCode;
		private int _WorkState;

		public Isset __isset;
		#if !SILVERLIGHT
		[Serializable]
		#endif
		public struct Isset {
			public bool ErrCode;
			public bool StoreCode;
			public bool EmployeeCode;
			public bool WorkState;
		}

		public SEmployeeCode() {
		}

		public int ErrCode
		{
			get
			{
				return _ErrCode;
			}
			set
			{
				__isset.ErrCode = true;
				this._ErrCode = value;
			}
		}

		public string StoreCode
		{
			get
			{
				return _StoreCode;
			}
			set
			{
				__isset.StoreCode = true;
				this._StoreCode = value;
			}
		}

		public string EmployeeCode
		{
			get
			{
				return _EmployeeCode;
			}
			set
			{
				__isset.EmployeeCode = true;
				this._EmployeeCode = value;
			}
		}

		public int WorkState
		{
			get
			{
				return _WorkState;
			}
			set
			{
				__isset.WorkState = true;
				this._WorkState = value;
			}
		}

		public void Read (TProtocol iprot)
		{
			iprot.IncrementRecursionDepth();
			try
			{
				TField field;
				iprot.ReadStructBegin();
				while (true)
				{
					field = iprot.ReadFieldBegin();
					if (field.Type == TType.Stop) { 
						break;
					}
					switch (field.ID)
					{
						case 1:
							if (field.Type == TType.I32) {
								ErrCode = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 2:
							if (field.Type == TType.String) {
								StoreCode = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == TType.String) {
								EmployeeCode = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == TType.I32) {
								WorkState = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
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

		public void Write(TProtocol oprot) {
			oprot.IncrementRecursionDepth();
			try
			{
				TStruct struc = new TStruct("SEmployeeCode");
				oprot.WriteStructBegin(struc);
				TField field = new TField();
				if (__isset.ErrCode) {
					field.Name = "ErrCode";
					field.Type = TType.I32;
					field.ID = 1;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(ErrCode);
					oprot.WriteFieldEnd();
				}
				if (StoreCode != null && __isset.StoreCode) {
					field.Name = "StoreCode";
					field.Type = TType.String;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(StoreCode);
					oprot.WriteFieldEnd();
				}
				if (EmployeeCode != null && __isset.EmployeeCode) {
					field.Name = "EmployeeCode";
					field.Type = TType.String;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(EmployeeCode);
					oprot.WriteFieldEnd();
				}
				if (__isset.WorkState) {
					field.Name = "WorkState";
					field.Type = TType.I32;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(WorkState);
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

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("SEmployeeCode(");
			bool __first = true;
			if (__isset.ErrCode) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ErrCode: ");
				__sb.Append(ErrCode);
			}
			if (StoreCode != null && __isset.StoreCode) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("StoreCode: ");
				__sb.Append(StoreCode);
			}
			if (EmployeeCode != null && __isset.EmployeeCode) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("EmployeeCode: ");
				__sb.Append(EmployeeCode);
			}
			if (__isset.WorkState) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("WorkState: ");
				__sb.Append(WorkState);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
