/*
 * Holds one user coupon record of eighteen optional fields and converts it to and from a Thrift
 * protocol stream. Each property setter stores its value and raises the matching flag in the
 * public __isset struct. Write then emits only flagged fields, in field-ID order 1 to 18, and
 * ToString prints the same subset; reference-typed fields also need a non-null value. Read walks
 * fields as they arrive until the Stop marker, matches them by numeric ID and expected type, and
 * assigns through the setters so the flags record what came off the wire. Read never clears fields
 * first, so an instance reused for a second Read keeps any value the new stream leaves out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan
{
    /// <summary>
    /// The wire IDs are fixed twice: once by the case labels in Read and once by the ID assignments
    /// in Write. Both must change together, or a value written under one ID is skipped on read.
    /// </summary>
    [Serializable]
    public class SUserCoupon : TBase
    {
        /// <summary>
        /// Holds one flag per property, set to true by its setter, and so by Read, which assigns
        /// through those setters. Nothing in this class sets a flag back to false. Because this is
        /// a mutable struct held in a public field, a caller can clear a flag in place
        /// (obj.__isset.State = false) to leave that field out of Write and ToString without
        /// touching the stored value.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool ErrCode;
            public bool ErrMsg;
            public bool ID;
            public bool VendorId;
            public bool ShopId;
            public bool CouponId;
            public bool CouponType;
            public bool CouponSubject;
            public bool CouponValue;
            public bool Quantity;
            public bool GetWay;
            public bool CouponSecret;
            public bool ReceiveTime;
            public bool ExpiresTime;
            public bool UsedTime;
            public bool OrderNo;
            public bool State;
            public bool Extra;
        }

        /// <summary>
        /// Backing fields start at 0 or null. An int holding 0 is written only when its flag says
        /// it was assigned, so an explicit 0 and an absent value stay distinct on the wire.
        /// </summary>
        private int _ErrCode;
        private string _ErrMsg;
        private int _ID;
        private int _VendorId;
        private int _ShopId;
        private int _CouponId;
        private int _CouponType;
        private string _CouponSubject;
        private int _CouponValue;
        private int _Quantity;
        private int _GetWay;
        private string _CouponSecret;
        /// <summary>
        /// ReceiveTime, ExpiresTime and UsedTime travel as I32, so whatever they hold must fit in a
        /// signed 32-bit integer, from -2147483648 to 2147483647.
        /// </summary>
        private int _ReceiveTime;
        private int _ExpiresTime;
        private int _UsedTime;
        private string _OrderNo;
        private int _State;
        /// <summary>
        /// The setter stores the caller's dictionary reference itself, so later changes made
        /// through that reference show up in the next Write or ToString.
        /// </summary>
        private Dictionary<string, string> _Extra;

        public int ErrCode
        {
            get
            {
                return _ErrCode;
            }
            // Setting any value, including 0, marks the field present; the property offers no way
            // to mark it absent again.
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
            // Assigning null still sets the flag, but Write and ToString also test for null, so a
            // null ErrMsg is left out of both.
            set
            {
                __isset.ErrMsg = true;
                this._ErrMsg = value;
            }
        }

        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                __isset.ID = true;
                this._ID = value;
            }
        }

        public int VendorId
        {
            get
            {
                return _VendorId;
            }
            set
            {
                __isset.VendorId = true;
                this._VendorId = value;
            }
        }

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

        public int CouponId
        {
            get
            {
                return _CouponId;
            }
            set
            {
                __isset.CouponId = true;
                this._CouponId = value;
            }
        }

        public int CouponType
        {
            get
            {
                return _CouponType;
            }
            set
            {
                __isset.CouponType = true;
                this._CouponType = value;
            }
        }

        /// <summary>
        /// Like the other string properties, CouponSubject is emitted only when it is both flagged
        /// and non-null.
        /// </summary>
        public string CouponSubject
        {
            get
            {
                return _CouponSubject;
            }
            set
            {
                __isset.CouponSubject = true;
                this._CouponSubject = value;
            }
        }

        public int CouponValue
        {
            get
            {
                return _CouponValue;
            }
            set
            {
                __isset.CouponValue = true;
                this._CouponValue = value;
            }
        }

        public int Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                __isset.Quantity = true;
                this._Quantity = value;
            }
        }

        public int GetWay
        {
            get
            {
                return _GetWay;
            }
            set
            {
                __isset.GetWay = true;
                this._GetWay = value;
            }
        }

        public string CouponSecret
        {
            get
            {
                return _CouponSecret;
            }
            set
            {
                __isset.CouponSecret = true;
                this._CouponSecret = value;
            }
        }

        public int ReceiveTime
        {
            get
            {
                return _ReceiveTime;
            }
            set
            {
                __isset.ReceiveTime = true;
                this._ReceiveTime = value;
            }
        }

        public int ExpiresTime
        {
            get
            {
                return _ExpiresTime;
            }
            set
            {
                __isset.ExpiresTime = true;
                this._ExpiresTime = value;
            }
        }

        public int UsedTime
        {
            get
            {
                return _UsedTime;
            }
            set
            {
                __isset.UsedTime = true;
                this._UsedTime = value;
            }
        }

        public string OrderNo
        {
            get
            {
                return _OrderNo;
            }
            set
            {
                __isset.OrderNo = true;
                this._OrderNo = value;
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

        public Dictionary<string, string> Extra
        {
            get
            {
                return _Extra;
            }
            // A null dictionary sets the flag here, yet Write skips it because of its own null
            // check.
            set
            {
                __isset.Extra = true;
                this._Extra = value;
            }
        }


        /// <summary>
        /// This is a public field rather than a property so its flags can be assigned in place.
        /// default(Isset) means every field starts out absent.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// Reads one struct from iprot, assigning each recognised field through its property; the
        /// protocol must be positioned at the start of a struct. A field whose ID is unknown, or
        /// whose wire type differs from the expected one (for example field 3 arriving as a
        /// string), is consumed with TProtocolUtil.Skip. This keeps the stream aligned, and the
        /// property keeps its prior value and flag.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            // Depth is raised before reading and lowered in the finally block, so an exception
            // partway through the struct still leaves the protocol's depth count balanced.
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                iprot.ReadStructBegin();
                // Loops until the Stop marker that Write emits after the last field. Fields may
                // arrive in any order, and a repeated ID simply overwrites the earlier value.
                while (true)
                {
                    field = iprot.ReadFieldBegin();
                    if (field.Type == TType.Stop) { 
                        break;
                    }
                    // Dispatch uses the numeric field ID only and never the field name. This is
                    // how protocols that carry no names on the wire still reach the right
                    // property.
                    switch (field.ID)
                    {
                        case 1:
                            // Each case checks the declared wire type before reading. Reading an
                            // I32 out of a field of another type would misalign every field after
                            // it.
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
                            if (field.Type == TType.I32) {
                                ID = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            if (field.Type == TType.I32) {
                                VendorId = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == TType.I32) {
                                ShopId = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 6:
                            if (field.Type == TType.I32) {
                                CouponId = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 7:
                            if (field.Type == TType.I32) {
                                CouponType = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 8:
                            if (field.Type == TType.String) {
                                CouponSubject = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 9:
                            if (field.Type == TType.I32) {
                                CouponValue = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 10:
                            if (field.Type == TType.I32) {
                                Quantity = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 11:
                            if (field.Type == TType.I32) {
                                GetWay = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 12:
                            if (field.Type == TType.String) {
                                CouponSecret = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 13:
                            if (field.Type == TType.I32) {
                                ReceiveTime = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 14:
                            if (field.Type == TType.I32) {
                                ExpiresTime = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 15:
                            if (field.Type == TType.I32) {
                                UsedTime = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 16:
                            if (field.Type == TType.String) {
                                OrderNo = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 17:
                            if (field.Type == TType.I32) {
                                State = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 18:
                            if (field.Type == TType.Map) {
                                {
                                    // A fresh dictionary replaces any previous Extra, even when
                                    // the incoming map is empty, so a second Read never merges
                                    // with older entries.
                                    Extra = new Dictionary<string, string>();
                                    // Every key and every value is read with ReadString, whatever
                                    // element types the map header declares; only the header's
                                    // Count drives the loop.
                                    TMap _map0 = iprot.ReadMapBegin();
                                    for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                                    {
                                        string _key2;
                                        string _val3;
                                        _key2 = iprot.ReadString();
                                        _val3 = iprot.ReadString();
                                        // Indexer assignment means a duplicate key keeps its last
                                        // value. Entries ("a","1") then ("a","2") leave Extra with
                                        // a single entry, "a" -> "2".
                                        Extra[_key2] = _val3;
                                    }
                                    iprot.ReadMapEnd();
                                }
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // IDs outside 1 to 18 are skipped whole, including any nested struct or
                        // container, so an unknown field does not stop parsing.
                        default: 
                            TProtocolUtil.Skip(iprot, field.Type);
                            break;
                    }
                    // ReadFieldEnd pairs with every ReadFieldBegin except the one that returned
                    // Stop, which has already left the loop.
                    iprot.ReadFieldEnd();
                }
                // No check runs here that any field was present. A struct holding only Stop leaves
                // every property and flag as it was before the call.
                iprot.ReadStructEnd();
            }
            finally
            {
                iprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Writes the flagged fields in ascending ID order, then a Stop marker. An instance with no
        /// flags set produces an empty struct, which Read on a fresh object turns into one whose
        /// flags are all false.
        /// </summary>
        public void Write(TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("SUserCoupon");
                oprot.WriteStructBegin(struc);
                // One TField is reused for every field. Name, Type and ID are all overwritten
                // before each WriteFieldBegin, so nothing carries over from the previous field.
                TField field = new TField();
                // Value-typed fields depend on the flag alone, so an ErrCode explicitly set to 0
                // is still written.
                if (__isset.ErrCode) {
                    field.Name = "ErrCode";
                    field.Type = TType.I32;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ErrCode);
                    oprot.WriteFieldEnd();
                }
                // Reference-typed fields need both the flag and a non-null value, so WriteString
                // is never handed a null ErrMsg.
                if (ErrMsg != null && __isset.ErrMsg) {
                    field.Name = "ErrMsg";
                    field.Type = TType.String;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(ErrMsg);
                    oprot.WriteFieldEnd();
                }
                if (__isset.ID) {
                    field.Name = "ID";
                    field.Type = TType.I32;
                    field.ID = 3;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ID);
                    oprot.WriteFieldEnd();
                }
                if (__isset.VendorId) {
                    field.Name = "VendorId";
                    field.Type = TType.I32;
                    field.ID = 4;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(VendorId);
                    oprot.WriteFieldEnd();
                }
                if (__isset.ShopId) {
                    field.Name = "ShopId";
                    field.Type = TType.I32;
                    field.ID = 5;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ShopId);
                    oprot.WriteFieldEnd();
                }
                if (__isset.CouponId) {
                    field.Name = "CouponId";
                    field.Type = TType.I32;
                    field.ID = 6;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(CouponId);
                    oprot.WriteFieldEnd();
                }
                if (__isset.CouponType) {
                    field.Name = "CouponType";
                    field.Type = TType.I32;
                    field.ID = 7;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(CouponType);
                    oprot.WriteFieldEnd();
                }
                if (CouponSubject != null && __isset.CouponSubject) {
                    field.Name = "CouponSubject";
                    field.Type = TType.String;
                    field.ID = 8;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(CouponSubject);
                    oprot.WriteFieldEnd();
                }
                if (__isset.CouponValue) {
                    field.Name = "CouponValue";
                    field.Type = TType.I32;
                    field.ID = 9;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(CouponValue);
                    oprot.WriteFieldEnd();
                }
                if (__isset.Quantity) {
                    field.Name = "Quantity";
                    field.Type = TType.I32;
                    field.ID = 10;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(Quantity);
                    oprot.WriteFieldEnd();
                }
                if (__isset.GetWay) {
                    field.Name = "GetWay";
                    field.Type = TType.I32;
                    field.ID = 11;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(GetWay);
                    oprot.WriteFieldEnd();
                }
                if (CouponSecret != null && __isset.CouponSecret) {
                    field.Name = "CouponSecret";
                    field.Type = TType.String;
                    field.ID = 12;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(CouponSecret);
                    oprot.WriteFieldEnd();
                }
                if (__isset.ReceiveTime) {
                    field.Name = "ReceiveTime";
                    field.Type = TType.I32;
                    field.ID = 13;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ReceiveTime);
                    oprot.WriteFieldEnd();
                }
                if (__isset.ExpiresTime) {
                    field.Name = "ExpiresTime";
                    field.Type = TType.I32;
                    field.ID = 14;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ExpiresTime);
                    oprot.WriteFieldEnd();
                }
                if (__isset.UsedTime) {
                    field.Name = "UsedTime";
                    field.Type = TType.I32;
                    field.ID = 15;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(UsedTime);
                    oprot.WriteFieldEnd();
                }
                if (OrderNo != null && __isset.OrderNo) {
                    field.Name = "OrderNo";
                    field.Type = TType.String;
                    field.ID = 16;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(OrderNo);
                    oprot.WriteFieldEnd();
                }
                if (__isset.State) {
                    field.Name = "State";
                    field.Type = TType.I32;
                    field.ID = 17;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(State);
                    oprot.WriteFieldEnd();
                }
                // The map header carries String/String element types and Extra.Count. It is
                // followed by one key string and one value string per entry, in the dictionary's
                // enumeration order.
                if (Extra != null && __isset.Extra) {
                    field.Name = "Extra";
                    field.Type = TType.Map;
                    field.ID = 18;
                    oprot.WriteFieldBegin(field);
                    {
                        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extra.Count));
                        // Iterates Keys and looks each key up again. Modifying Extra while this
                        // loop runs makes the Dictionary enumerator throw
                        // InvalidOperationException.
                        foreach (string _iter4 in Extra.Keys)
                        {
                            oprot.WriteString(_iter4);
                            oprot.WriteString(Extra[_iter4]);
                        }
                        oprot.WriteMapEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                // The Stop marker is what ends the loop in Read. Without it, a reader would take
                // the following bytes as another field header.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Builds a one-line summary listing the same fields Write would emit, in the same order.
        /// With only ErrCode = 0 and ID = 5 set, it returns "SUserCoupon(ErrCode: 0, ID: 5)", and
        /// with nothing set it returns "SUserCoupon()".
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("SUserCoupon(");
            // __first suppresses the ", " separator before whichever field prints first, and is
            // then cleared for all later fields.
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
            if (__isset.ID) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("ID: ");
                __sb.Append(ID);
            }
            if (__isset.VendorId) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("VendorId: ");
                __sb.Append(VendorId);
            }
            if (__isset.ShopId) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("ShopId: ");
                __sb.Append(ShopId);
            }
            if (__isset.CouponId) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CouponId: ");
                __sb.Append(CouponId);
            }
            if (__isset.CouponType) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CouponType: ");
                __sb.Append(CouponType);
            }
            if (CouponSubject != null && __isset.CouponSubject) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CouponSubject: ");
                __sb.Append(CouponSubject);
            }
            if (__isset.CouponValue) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CouponValue: ");
                __sb.Append(CouponValue);
            }
            if (__isset.Quantity) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Quantity: ");
                __sb.Append(Quantity);
            }
            if (__isset.GetWay) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("GetWay: ");
                __sb.Append(GetWay);
            }
            if (CouponSecret != null && __isset.CouponSecret) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CouponSecret: ");
                __sb.Append(CouponSecret);
            }
            if (__isset.ReceiveTime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("ReceiveTime: ");
                __sb.Append(ReceiveTime);
            }
            if (__isset.ExpiresTime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("ExpiresTime: ");
                __sb.Append(ExpiresTime);
            }
            if (__isset.UsedTime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("UsedTime: ");
                __sb.Append(UsedTime);
            }
            if (OrderNo != null && __isset.OrderNo) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("OrderNo: ");
                __sb.Append(OrderNo);
            }
            if (__isset.State) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("State: ");
                __sb.Append(State);
            }
            if (Extra != null && __isset.Extra) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Extra: ");
                // StringBuilder.Append(object) calls Dictionary's ToString, which yields the type
                // name rather than the key/value pairs.
                __sb.Append(Extra);
            }
            // The closing parenthesis is appended even when no field printed, keeping the output
            // balanced.
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
