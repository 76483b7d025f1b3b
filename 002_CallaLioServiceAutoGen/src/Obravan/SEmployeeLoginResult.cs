// You must ensure that you have a NuGet package reference to the Thrift assembly.
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using System.Xml.Serialization;

namespace CallaLio.Service.AutoGen.Obravan
{
	/// <summary>
	/// 员工登陆信息
	/// </summary>
	#if !SILVERLIGHT
	[Serializable]
	#endif
	public class SEmployeeLoginResult : TBase
	{
		private int _ErrCode;
		private string _ErrMsg;
		private string _WorkId;
		private string _RealName;
		private int _EmployeeId;
		private string _Roles;
		private bool _IsCashier;
		private int _State;
		private string _Phone;
		private string _OwnerPhone;
		private bool _SaleDisPerm;
		private string _StoreCode;
		private string _StoreName;
		private int _StoreStatus;
		private int _StoreState;
		private Dictionary<string, string> _Extra;

		public Isset __isset;
		#if !SILVERLIGHT
		[Serializable]
		#endif
		public struct Isset {
			public bool ErrCode;
			public bool ErrMsg;
			public bool WorkId;
			public bool RealName;
			public bool EmployeeId;
			public bool Roles;
			public bool IsCashier;
			public bool State;
			public bool Phone;
			public bool OwnerPhone;
			public bool SaleDisPerm;
			public bool StoreCode;
			public bool StoreName;
			public bool StoreStatus;
			public bool StoreState;
			public bool Extra;
		}

		public SEmployeeLoginResult() {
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

		public string ErrMsg
		{
			get
			{
				return _ErrMsg;
			}
			set
			{
				__isset.ErrMsg = true;
				this._ErrMsg = value;
			}
		}

		public string WorkId
		{
			get
			{
				return _WorkId;
			}
			set
			{
				__isset.WorkId = true;
				this._WorkId = value;
			}
		}

		public string RealName
		{
			get
			{
				return _RealName;
			}
			set
			{
				__isset.RealName = true;
				this._RealName = value;
			}
		}

		public int EmployeeId
		{
			get
			{
				return _EmployeeId;
			}
			set
			{
				__isset.EmployeeId = true;
				this._EmployeeId = value;
			}
		}

		public string Roles
		{
			get
			{
				return _Roles;
			}
			set
			{
				__isset.Roles = true;
				this._Roles = value;
			}
		}

		public bool IsCashier
		{
			get
			{
				return _IsCashier;
			}
			set
			{
				__isset.IsCashier = true;
				this._IsCashier = value;
			}
		}

		public int State
		{
			get
			{
				return _State;
			}
			set
			{
				__isset.State = true;
				this._State = value;
			}
		}

		public string Phone
		{
			get
			{
				return _Phone;
			}
			set
			{
				__isset.Phone = true;
				this._Phone = value;
			}
		}

		public string OwnerPhone
		{
			get
			{
				return _OwnerPhone;
			}
			set
			{
				__isset.OwnerPhone = true;
				this._OwnerPhone = value;
			}
		}

		public bool SaleDisPerm
		{
			get
			{
				return _SaleDisPerm;
			}
			set
			{
				__isset.SaleDisPerm = true;
				this._SaleDisPerm = value;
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

		public string StoreName
		{
			get
			{
				return _StoreName;
			}
			set
			{
				__isset.StoreName = true;
				this._StoreName = value;
			}
		}

		public int StoreStatus
		{
			get
			{
				return _StoreStatus;
			}
			set
			{
				__isset.StoreStatus = true;
				this._StoreStatus = value;
			}
		}

		public int StoreState
		{
			get
			{
				return _StoreState;
			}
			set
			{
				__isset.StoreState = true;
				this._StoreState = value;
			}
		}

		public Dictionary<string, string> Extra
		{
			get
			{
				return _Extra;
			}
			set
			{
				__isset.Extra = true;
				this._Extra = value;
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
								ErrMsg = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 3:
							if (field.Type == TType.String) {
								WorkId = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 4:
							if (field.Type == TType.String) {
								RealName = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 5:
							if (field.Type == TType.I32) {
								EmployeeId = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 6:
							if (field.Type == TType.String) {
								Roles = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 7:
							if (field.Type == TType.Bool) {
								IsCashier = iprot.ReadBool();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 8:
							if (field.Type == TType.I32) {
								State = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 9:
							if (field.Type == TType.String) {
								Phone = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 10:
							if (field.Type == TType.String) {
								OwnerPhone = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 11:
							if (field.Type == TType.Bool) {
								SaleDisPerm = iprot.ReadBool();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 12:
							if (field.Type == TType.String) {
								StoreCode = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 13:
							if (field.Type == TType.String) {
								StoreName = iprot.ReadString();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 14:
							if (field.Type == TType.I32) {
								StoreStatus = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 15:
							if (field.Type == TType.I32) {
								StoreState = iprot.ReadI32();
							} else { 
								TProtocolUtil.Skip(iprot, field.Type);
							}
							break;
						case 16:
							if (field.Type == TType.Map) {
								{
									Extra = new Dictionary<string, string>();
									TMap _map0 = iprot.ReadMapBegin();
									for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
									{
										string _key2;
										string _val3;
										_key2 = iprot.ReadString();
										_val3 = iprot.ReadString();
										Extra[_key2] = _val3;
									}
									iprot.ReadMapEnd();
								}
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
				TStruct struc = new TStruct("SEmployeeLoginResult");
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
				if (ErrMsg != null && __isset.ErrMsg) {
					field.Name = "ErrMsg";
					field.Type = TType.String;
					field.ID = 2;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(ErrMsg);
					oprot.WriteFieldEnd();
				}
				if (WorkId != null && __isset.WorkId) {
					field.Name = "WorkId";
					field.Type = TType.String;
					field.ID = 3;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(WorkId);
					oprot.WriteFieldEnd();
				}
				if (RealName != null && __isset.RealName) {
					field.Name = "RealName";
					field.Type = TType.String;
					field.ID = 4;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(RealName);
					oprot.WriteFieldEnd();
				}
				if (__isset.EmployeeId) {
					field.Name = "EmployeeId";
					field.Type = TType.I32;
					field.ID = 5;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(EmployeeId);
					oprot.WriteFieldEnd();
				}
				if (Roles != null && __isset.Roles) {
					field.Name = "Roles";
					field.Type = TType.String;
					field.ID = 6;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Roles);
					oprot.WriteFieldEnd();
				}
				if (__isset.IsCashier) {
					field.Name = "IsCashier";
					field.Type = TType.Bool;
					field.ID = 7;
					oprot.WriteFieldBegin(field);
					oprot.WriteBool(IsCashier);
					oprot.WriteFieldEnd();
				}
				if (__isset.State) {
					field.Name = "State";
					field.Type = TType.I32;
					field.ID = 8;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(State);
					oprot.WriteFieldEnd();
				}
				if (Phone != null && __isset.Phone) {
					field.Name = "Phone";
					field.Type = TType.String;
					field.ID = 9;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(Phone);
					oprot.WriteFieldEnd();
				}
				if (OwnerPhone != null && __isset.OwnerPhone) {
					field.Name = "OwnerPhone";
					field.Type = TType.String;
					field.ID = 10;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(OwnerPhone);
					oprot.WriteFieldEnd();
				}
				if (__isset.SaleDisPerm) {
					field.Name = "SaleDisPerm";
					field.Type = TType.Bool;
					field.ID = 11;
					oprot.WriteFieldBegin(field);
					oprot.WriteBool(SaleDisPerm);
					oprot.WriteFieldEnd();
				}
				if (StoreCode != null && __isset.StoreCode) {
					field.Name = "StoreCode";
					field.Type = TType.String;
					field.ID = 12;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(StoreCode);
					oprot.WriteFieldEnd();
				}
				if (StoreName != null && __isset.StoreName) {
					field.Name = "StoreName";
					field.Type = TType.String;
					field.ID = 13;
					oprot.WriteFieldBegin(field);
					oprot.WriteString(StoreName);
					oprot.WriteFieldEnd();
				}
				if (__isset.StoreStatus) {
					field.Name = "StoreStatus";
					field.Type = TType.I32;
					field.ID = 14;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(StoreStatus);
					oprot.WriteFieldEnd();
				}
				if (__isset.StoreState) {
					field.Name = "StoreState";
					field.Type = TType.I32;
					field.ID = 15;
					oprot.WriteFieldBegin(field);
					oprot.WriteI32(StoreState);
					oprot.WriteFieldEnd();
				}
				if (Extra != null && __isset.Extra) {
					field.Name = "Extra";
					field.Type = TType.Map;
					field.ID = 16;
					oprot.WriteFieldBegin(field);
					{
						oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extra.Count));
						foreach (string _iter4 in Extra.Keys)
						{
							oprot.WriteString(_iter4);
							oprot.WriteString(Extra[_iter4]);
						}
						oprot.WriteMapEnd();
					}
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
			StringBuilder __sb = new StringBuilder("SEmployeeLoginResult(");
			bool __first = true;
			if (__isset.ErrCode) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ErrCode: ");
				__sb.Append(ErrCode);
			}
			if (ErrMsg != null && __isset.ErrMsg) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ErrMsg: ");
				__sb.Append(ErrMsg);
			}
			if (WorkId != null && __isset.WorkId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("WorkId: ");
				__sb.Append(WorkId);
			}
			if (RealName != null && __isset.RealName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("RealName: ");
				__sb.Append(RealName);
			}
			if (__isset.EmployeeId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("EmployeeId: ");
				__sb.Append(EmployeeId);
			}
			if (Roles != null && __isset.Roles) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Roles: ");
				__sb.Append(Roles);
			}
			if (__isset.IsCashier) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("IsCashier: ");
				__sb.Append(IsCashier);
			}
			if (__isset.State) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("State: ");
				__sb.Append(State);
			}
			if (Phone != null && __isset.Phone) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Phone: ");
				__sb.Append(Phone);
			}
			if (OwnerPhone != null && __isset.OwnerPhone) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("OwnerPhone: ");
				__sb.Append(OwnerPhone);
			}
			if (__isset.SaleDisPerm) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SaleDisPerm: ");
				__sb.Append(SaleDisPerm);
			}
			if (StoreCode != null && __isset.StoreCode) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("StoreCode: ");
				__sb.Append(StoreCode);
			}
			if (StoreName != null && __isset.StoreName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("StoreName: ");
				__sb.Append(StoreName);
			}
			if (__isset.StoreStatus) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("StoreStatus: ");
				__sb.Append(StoreStatus);
			}
			if (__isset.StoreState) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("StoreState: ");
				__sb.Append(StoreState);
			}
			if (Extra != null && __isset.Extra) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Extra: ");
				__sb.Append(Extra);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
