/*
 * Carries the ErrCode, ErrMsg, IsGuest, UserCode, RestTimes and LotteryScope values and converts
 * them to and from a Thrift protocol stream. Setters raise the matching flag in __isset. Write
 * emits only flagged fields, in ID order; the strings and the list also need a non-null value.
 * Read assigns through the setters until the Stop marker. The IDs used are 1, 2 and 4 to 7;
 * nothing uses ID 3, so an incoming field 3 is skipped like any unknown ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan
{
    [Serializable]
    public class SUserLotteryInfo : TBase
    {
        /// <summary>
        /// Flags are set only by the setters and never cleared in this class. A caller may clear
        /// one directly to drop that field from Write and ToString.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool ErrCode;
            public bool ErrMsg;
            public bool IsGuest;
            public bool UserCode;
            public bool RestTimes;
            public bool LotteryScope;
        }

        private int _ErrCode;
        private string _ErrMsg;
        private bool _IsGuest;
        private string _UserCode;
        private int _RestTimes;
        /// <summary>
        /// The setter keeps the caller's list reference, so items added to that list later still
        /// appear in the next Write.
        /// </summary>
        private List<string> _LotteryScope;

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

        public bool IsGuest
        {
            get
            {
                return _IsGuest;
            }
            // Setting false still marks IsGuest present and gets it written, so an explicit false
            // stays distinct from an absent field.
            set
            {
                __isset.IsGuest = true;
                this._IsGuest = value;
            }
        }

        public string UserCode
        {
            get
            {
                return _UserCode;
            }
            set
            {
                __isset.UserCode = true;
                this._UserCode = value;
            }
        }

        public int RestTimes
        {
            get
            {
                return _RestTimes;
            }
            set
            {
                __isset.RestTimes = true;
                this._RestTimes = value;
            }
        }

        public List<string> LotteryScope
        {
            get
            {
                return _LotteryScope;
            }
            set
            {
                __isset.LotteryScope = true;
                this._LotteryScope = value;
            }
        }


        public Isset __isset;

        /// <summary>
        /// Reads one struct from iprot, assigning recognised fields through their properties.
        /// Unknown IDs and wrong wire types are skipped, leaving the property's old value and flag
        /// in place.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            // The finally block lowers the depth even if a read throws, keeping the protocol's
            // depth count balanced.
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
                        // Case 4 directly follows case 2, so a field with ID 3 falls through to
                        // default and is skipped.
                        case 4:
                            if (field.Type == TType.Bool) {
                                IsGuest = iprot.ReadBool();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == TType.String) {
                                UserCode = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 6:
                            if (field.Type == TType.I32) {
                                RestTimes = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 7:
                            if (field.Type == TType.List) {
                                {
                                    // A new list replaces any earlier one, so a repeated Read, or
                                    // a repeated field 7, never appends to old contents.
                                    LotteryScope = new List<string>();
                                    TList _list5 = iprot.ReadListBegin();
                                    // Elements are appended in wire order and duplicates are kept:
                                    // ["a","a","b"] gives a three-item list.
                                    for( int _i6 = 0; _i6 < _list5.Count; ++_i6)
                                    {
                                        string _elem7;
                                        _elem7 = iprot.ReadString();
                                        LotteryScope.Add(_elem7);
                                    }
                                    iprot.ReadListEnd();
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

        /// <summary>
        /// Writes the flagged fields in ascending ID order, then Stop. The TField is reused, with
        /// Name, Type and ID reset before each WriteFieldBegin.
        /// </summary>
        public void Write(TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("SUserLotteryInfo");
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
                // A value-typed bool relies on its flag alone, so false is written whenever
                // IsGuest was assigned.
                if (__isset.IsGuest) {
                    field.Name = "IsGuest";
                    field.Type = TType.Bool;
                    field.ID = 4;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(IsGuest);
                    oprot.WriteFieldEnd();
                }
                if (UserCode != null && __isset.UserCode) {
                    field.Name = "UserCode";
                    field.Type = TType.String;
                    field.ID = 5;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(UserCode);
                    oprot.WriteFieldEnd();
                }
                if (__isset.RestTimes) {
                    field.Name = "RestTimes";
                    field.Type = TType.I32;
                    field.ID = 6;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(RestTimes);
                    oprot.WriteFieldEnd();
                }
                if (LotteryScope != null && __isset.LotteryScope) {
                    field.Name = "LotteryScope";
                    field.Type = TType.List;
                    field.ID = 7;
                    oprot.WriteFieldBegin(field);
                    {
                        // The list header declares String elements and LotteryScope.Count.
                        // Modifying the list during the foreach makes List's enumerator throw
                        // InvalidOperationException.
                        oprot.WriteListBegin(new TList(TType.String, LotteryScope.Count));
                        foreach (string _iter8 in LotteryScope)
                        {
                            oprot.WriteString(_iter8);
                        }
                        oprot.WriteListEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                // Stop ends the field loop in Read; without it, a reader would parse the following
                // bytes as another field.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Prints the fields Write would emit, in the same order. With only IsGuest = true and
        /// RestTimes = 3 set, it returns "SUserLotteryInfo(IsGuest: True, RestTimes: 3)".
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("SUserLotteryInfo(");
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
            if (__isset.IsGuest) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("IsGuest: ");
                __sb.Append(IsGuest);
            }
            if (UserCode != null && __isset.UserCode) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("UserCode: ");
                __sb.Append(UserCode);
            }
            if (__isset.RestTimes) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("RestTimes: ");
                __sb.Append(RestTimes);
            }
            if (LotteryScope != null && __isset.LotteryScope) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("LotteryScope: ");
                // Appending the List object prints its type name via ToString, not the strings it
                // holds.
                __sb.Append(LotteryScope);
            }
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
