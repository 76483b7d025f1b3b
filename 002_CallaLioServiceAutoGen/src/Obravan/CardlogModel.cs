/*
 * Holds one card log record as eighteen optional fields and moves it through a Thrift protocol in
 * both directions. Each property setter stores its value and also raises the matching flag in the
 * public __isset struct. Those flags decide what Write puts on the wire and what ToString prints.
 * Read walks the incoming fields by numeric ID and assigns through the same setters, so every
 * field it accepts is marked as set. Write emits only flagged fields, and string fields also need
 * a non-null value. Write ends with a stop marker, which is what lets a later Read end its loop,
 * and a record round-trips only if the IDs 1 to 18 and their wire types match on both sides.
 */
using System;
using Thrift.Protocol;

namespace CallaLio.Service.AutoGen.Obravan
{
    /// <summary>
    /// Marked serializable so runtime serialization can copy an instance; because that copies
    /// fields, the __isset flags travel with the stored values.
    /// </summary>
    [Serializable]
    public class CardlogModel : TBase
    {
        /// <summary>
        /// One flag per field records whether that field holds a value. All flags start false in a
        /// new instance, and no shown code ever turns one back to false. A caller can clear a flag
        /// through the public __isset field to drop that field from Write and ToString without
        /// changing its stored value.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            /// <summary>
            /// Backs the Id property, and Write sends this field under the name id.
            /// </summary>
            public bool id;
            public bool CusId;
            public bool ShopId;
            public bool CardId;
            public bool LogKind;
            public bool LogType;
            public bool OuterNo;
            public bool OpUid;
            public bool OpName;
            public bool Amount;
            public bool Balance;
            public bool HighLevel;
            public bool ReviewState;
            public bool BonusDetails;
            public bool TradeDetails;
            public bool CreateTime;
            public bool UpdateTime;
            public bool Remark;
        }
        /// <summary>
        /// Backing value for field 1. An unset int field reads as 0, so only __isset.id tells a
        /// real 0 apart from an absent value.
        /// </summary>
        private int _id;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Any assignment raises the flag, even an assignment of 0, which marks the field
                // for Write; every setter below follows the same two steps.
                this.__isset.id = true;
                this._id = value;
            }
        }
        private int _CusId;
        public int CusId
        {
            get
            {
                return this._CusId;
            }
            set
            {
                // Each setter raises only its own flag, so assigning CusId leaves the flags of all
                // other fields as they were.
                this.__isset.CusId = true;
                this._CusId = value;
            }
        }
        private int _ShopId;
        public int ShopId
        {
            get
            {
                return this._ShopId;
            }
            set
            {
                this.__isset.ShopId = true;
                this._ShopId = value;
            }
        }
        private int _CardId;
        public int CardId
        {
            get
            {
                return this._CardId;
            }
            set
            {
                this.__isset.CardId = true;
                this._CardId = value;
            }
        }
        private int _LogKind;
        public int LogKind
        {
            get
            {
                return this._LogKind;
            }
            set
            {
                this.__isset.LogKind = true;
                this._LogKind = value;
            }
        }
        private int _LogType;
        public int LogType
        {
            get
            {
                return this._LogType;
            }
            set
            {
                this.__isset.LogType = true;
                this._LogType = value;
            }
        }
        private int _OuterNo;
        public int OuterNo
        {
            get
            {
                return this._OuterNo;
            }
            set
            {
                this.__isset.OuterNo = true;
                this._OuterNo = value;
            }
        }
        private int _OpUid;
        public int OpUid
        {
            get
            {
                return this._OpUid;
            }
            set
            {
                this.__isset.OpUid = true;
                this._OpUid = value;
            }
        }
        /// <summary>
        /// Carried as a 32-bit integer: Read accepts field 9 only with wire type I32, and Write
        /// sends it as I32.
        /// </summary>
        private int _OpName;
        public int OpName
        {
            get
            {
                return this._OpName;
            }
            set
            {
                this.__isset.OpName = true;
                this._OpName = value;
            }
        }
        private int _Amount;
        public int Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this.__isset.Amount = true;
                this._Amount = value;
            }
        }
        private int _Balance;
        public int Balance
        {
            get
            {
                return this._Balance;
            }
            set
            {
                this.__isset.Balance = true;
                this._Balance = value;
            }
        }
        private int _HighLevel;
        public int HighLevel
        {
            get
            {
                return this._HighLevel;
            }
            set
            {
                this.__isset.HighLevel = true;
                this._HighLevel = value;
            }
        }
        private int _ReviewState;
        public int ReviewState
        {
            get
            {
                return this._ReviewState;
            }
            set
            {
                this.__isset.ReviewState = true;
                this._ReviewState = value;
            }
        }
        /// <summary>
        /// Backing value for field 14. Unlike the int fields it starts as null, and a null here
        /// keeps the field out of Write and ToString even when its flag is raised.
        /// </summary>
        private string _BonusDetails;
        public string BonusDetails
        {
            get
            {
                return this._BonusDetails;
            }
            set
            {
                // Assigning null still raises the flag, so __isset.BonusDetails alone does not
                // prove that a non-null value is present; Write and ToString check both.
                this.__isset.BonusDetails = true;
                this._BonusDetails = value;
            }
        }
        private string _TradeDetails;
        public string TradeDetails
        {
            get
            {
                return this._TradeDetails;
            }
            set
            {
                this.__isset.TradeDetails = true;
                this._TradeDetails = value;
            }
        }
        /// <summary>
        /// Field 16 is a plain 32-bit integer on the wire, and the code applies no conversion or
        /// unit to it; the same holds for UpdateTime.
        /// </summary>
        private int _CreateTime;
        public int CreateTime
        {
            get
            {
                return this._CreateTime;
            }
            set
            {
                this.__isset.CreateTime = true;
                this._CreateTime = value;
            }
        }
        private int _UpdateTime;
        public int UpdateTime
        {
            get
            {
                return this._UpdateTime;
            }
            set
            {
                this.__isset.UpdateTime = true;
                this._UpdateTime = value;
            }
        }
        /// <summary>
        /// Field 18 has the highest ID, so Read's switch, Write and ToString each handle it last.
        /// </summary>
        private string _Remark;
        public string Remark
        {
            get
            {
                return this._Remark;
            }
            set
            {
                this.__isset.Remark = true;
                this._Remark = value;
            }
        }

        /// <summary>
        /// Public and mutable. The setters, Read and outside callers all change it, and Write and
        /// ToString read it to choose which fields appear.
        /// </summary>
        public Isset __isset;
        /// <summary>
        /// Fills this instance from the protocol's next struct. Fields absent from the input keep
        /// whatever value and flag the instance already had, so an object read into twice keeps
        /// earlier values for fields the second input omits. A field ID that arrives twice ends
        /// with the later value, because each case simply reassigns the property.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            // Increments the protocol's recursion depth count. The matching decrement sits in the
            // finally block, so the count returns to its earlier level even when a read throws.
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                // Reading the struct header first positions the protocol at the first field, and
                // the loop below then consumes one field per pass.
                iprot.ReadStructBegin();
                while (true)
                {
                    // ReadFieldBegin supplies the type and ID of the next field; this method never
                    // looks at the field name.
                    field = iprot.ReadFieldBegin();
                    // A Stop-type field marks the end of the struct and is the only normal exit
                    // from the loop. Input that never sends one keeps the loop reading until the
                    // protocol itself fails.
                    if (field.Type == TType.Stop)
                    { 
                        break;
                    }
                    // The numeric ID selects the target property, not the field name, so the IDs
                    // here must stay in step with the ones Write assigns. For example, an I32
                    // field with ID 10 and value 250 sets Amount to 250 and raises __isset.Amount.
                    switch (field.ID)
                    {
                        case 1:
                            // A field with the expected ID but a different wire type is skipped
                            // rather than converted, which leaves Id and its flag unchanged; every
                            // case below makes the same check.
                            if (field.Type == TType.I32)
                            {
                                Id = iprot.ReadI32();
                            }
                            else
                            { 
                                // Skip consumes the whole mismatched value, however deeply nested,
                                // which keeps the stream aligned for the next ReadFieldBegin.
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == TType.I32)
                            {
                                CusId = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            if (field.Type == TType.I32)
                            {
                                ShopId = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            if (field.Type == TType.I32)
                            {
                                CardId = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == TType.I32)
                            {
                                LogKind = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 6:
                            if (field.Type == TType.I32)
                            {
                                LogType = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 7:
                            if (field.Type == TType.I32)
                            {
                                OuterNo = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 8:
                            if (field.Type == TType.I32)
                            {
                                OpUid = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 9:
                            if (field.Type == TType.I32)
                            {
                                OpName = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 10:
                            if (field.Type == TType.I32)
                            {
                                Amount = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 11:
                            if (field.Type == TType.I32)
                            {
                                Balance = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 12:
                            if (field.Type == TType.I32)
                            {
                                HighLevel = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 13:
                            if (field.Type == TType.I32)
                            {
                                ReviewState = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 14:
                            // Fields 14, 15 and 18 are the only string fields and must arrive as
                            // TType.String; an I32 value sent with ID 14 would be skipped.
                            if (field.Type == TType.String)
                            {
                                BonusDetails = iprot.ReadString();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 15:
                            if (field.Type == TType.String)
                            {
                                TradeDetails = iprot.ReadString();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 16:
                            if (field.Type == TType.I32)
                            {
                                CreateTime = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 17:
                            if (field.Type == TType.I32)
                            {
                                UpdateTime = iprot.ReadI32();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 18:
                            if (field.Type == TType.String)
                            {
                                Remark = iprot.ReadString();
                            }
                            else
                            { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // Unknown IDs such as 19 are consumed and dropped, so input that carries
                        // extra fields still fills the known ones.
                        default: 
                            TProtocolUtil.Skip(iprot, field.Type);
                            break;
                    }
                    // Runs after every field, whether it was assigned or skipped, to close that
                    // field before the next one is read.
                    iprot.ReadFieldEnd();
                }
                // Reached only after the Stop field, and closes the struct that ReadStructBegin
                // opened.
                iprot.ReadStructEnd();
            }
            finally
            {
                iprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Serializes the flagged fields in ascending ID order, 1 through 18, under the struct name
        /// CardlogModel. A new instance with nothing set writes only the struct begin, the stop
        /// marker and the struct end.
        /// </summary>
        public void Write(TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("CardlogModel");
                oprot.WriteStructBegin(struc);
                // One TField is reused for every field. Each block overwrites its Name, Type and
                // ID before WriteFieldBegin, so any new block must set all three.
                TField field = new TField();
                // An unset int field is left out entirely rather than written as 0, so a Read of
                // this output leaves that field's flag false.
                if (__isset.id) {
                    field.Name = "id";
                    field.Type = TType.I32;
                    // This ID is what Read switches on; changing it on one side only would make
                    // Read skip the value or place it in another property.
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(Id);
                    oprot.WriteFieldEnd();
                }
                if (__isset.CusId) {
                    field.Name = "CusId";
                    field.Type = TType.I32;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(CusId);
                    oprot.WriteFieldEnd();
                }
                if (__isset.ShopId) {
                    field.Name = "ShopId";
                    field.Type = TType.I32;
                    field.ID = 3;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ShopId);
                    oprot.WriteFieldEnd();
                }
                if (__isset.CardId) {
                    field.Name = "CardId";
                    field.Type = TType.I32;
                    field.ID = 4;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(CardId);
                    oprot.WriteFieldEnd();
                }
                if (__isset.LogKind) {
                    field.Name = "LogKind";
                    field.Type = TType.I32;
                    field.ID = 5;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(LogKind);
                    oprot.WriteFieldEnd();
                }
                if (__isset.LogType) {
                    field.Name = "LogType";
                    field.Type = TType.I32;
                    field.ID = 6;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(LogType);
                    oprot.WriteFieldEnd();
                }
                if (__isset.OuterNo) {
                    field.Name = "OuterNo";
                    field.Type = TType.I32;
                    field.ID = 7;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(OuterNo);
                    oprot.WriteFieldEnd();
                }
                if (__isset.OpUid) {
                    field.Name = "OpUid";
                    field.Type = TType.I32;
                    field.ID = 8;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(OpUid);
                    oprot.WriteFieldEnd();
                }
                if (__isset.OpName) {
                    field.Name = "OpName";
                    field.Type = TType.I32;
                    field.ID = 9;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(OpName);
                    oprot.WriteFieldEnd();
                }
                if (__isset.Amount) {
                    field.Name = "Amount";
                    field.Type = TType.I32;
                    field.ID = 10;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(Amount);
                    oprot.WriteFieldEnd();
                }
                if (__isset.Balance) {
                    field.Name = "Balance";
                    field.Type = TType.I32;
                    field.ID = 11;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(Balance);
                    oprot.WriteFieldEnd();
                }
                if (__isset.HighLevel) {
                    field.Name = "HighLevel";
                    field.Type = TType.I32;
                    field.ID = 12;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(HighLevel);
                    oprot.WriteFieldEnd();
                }
                if (__isset.ReviewState) {
                    field.Name = "ReviewState";
                    field.Type = TType.I32;
                    field.ID = 13;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ReviewState);
                    oprot.WriteFieldEnd();
                }
                // String fields need both a raised flag and a non-null value, and a flagged null
                // is omitted from the output.
                if (BonusDetails != null && __isset.BonusDetails) {
                    field.Name = "BonusDetails";
                    field.Type = TType.String;
                    field.ID = 14;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(BonusDetails);
                    oprot.WriteFieldEnd();
                }
                if (TradeDetails != null && __isset.TradeDetails) {
                    field.Name = "TradeDetails";
                    field.Type = TType.String;
                    field.ID = 15;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(TradeDetails);
                    oprot.WriteFieldEnd();
                }
                if (__isset.CreateTime) {
                    field.Name = "CreateTime";
                    field.Type = TType.I32;
                    field.ID = 16;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(CreateTime);
                    oprot.WriteFieldEnd();
                }
                if (__isset.UpdateTime) {
                    field.Name = "UpdateTime";
                    field.Type = TType.I32;
                    field.ID = 17;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(UpdateTime);
                    oprot.WriteFieldEnd();
                }
                // Same rule as BonusDetails: Remark is written only when it is both flagged and
                // non-null.
                if (Remark != null && __isset.Remark) {
                    field.Name = "Remark";
                    field.Type = TType.String;
                    field.ID = 18;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Remark);
                    oprot.WriteFieldEnd();
                }
                // The stop marker is what ends Read's field loop; without it, a reader would keep
                // consuming input past this struct.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                // Restores the depth count raised at the start, even if one of the writes throws.
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Builds a one-line description using the same set-and-non-null rules as Write, with
        /// fields listed in ID order. For example, with only CusId = 5 and Amount = 100 set, the
        /// result is CardlogModel(CusId: 5, Amount: 100), and with nothing set it is
        /// CardlogModel().
        /// </summary>
        public override string ToString() {
            bool first;
            var __sb = new System.Text.StringBuilder("CardlogModel(");
            // Tracks whether any field has been appended yet, so the separator goes before every
            // printed field except the first one, whichever field that turns out to be.
            first = true;
            if (__isset.id) {
                if(!first) { __sb.Append(", "); }
                first = false;
                // Labels use the property names, so this prints Id where Write uses the wire name
                // id.
                __sb.Append("Id: ");
                __sb.Append(Id);
            }
            if (__isset.CusId) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("CusId: ");
                __sb.Append(CusId);
            }
            if (__isset.ShopId) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("ShopId: ");
                __sb.Append(ShopId);
            }
            if (__isset.CardId) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("CardId: ");
                __sb.Append(CardId);
            }
            if (__isset.LogKind) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("LogKind: ");
                __sb.Append(LogKind);
            }
            if (__isset.LogType) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("LogType: ");
                __sb.Append(LogType);
            }
            if (__isset.OuterNo) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("OuterNo: ");
                __sb.Append(OuterNo);
            }
            if (__isset.OpUid) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("OpUid: ");
                __sb.Append(OpUid);
            }
            if (__isset.OpName) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("OpName: ");
                __sb.Append(OpName);
            }
            if (__isset.Amount) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("Amount: ");
                __sb.Append(Amount);
            }
            if (__isset.Balance) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("Balance: ");
                __sb.Append(Balance);
            }
            if (__isset.HighLevel) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("HighLevel: ");
                __sb.Append(HighLevel);
            }
            if (__isset.ReviewState) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("ReviewState: ");
                __sb.Append(ReviewState);
            }
            // A flagged but null string is left out here as in Write, so it adds neither a label
            // nor a separator.
            if (BonusDetails != null && __isset.BonusDetails) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("BonusDetails: ");
                // String values are appended as they are, without quotes or escaping.
                __sb.Append(BonusDetails);
            }
            if (TradeDetails != null && __isset.TradeDetails) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("TradeDetails: ");
                __sb.Append(TradeDetails);
            }
            if (__isset.CreateTime) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("CreateTime: ");
                __sb.Append(CreateTime);
            }
            if (__isset.UpdateTime) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("UpdateTime: ");
                __sb.Append(UpdateTime);
            }
            if (Remark != null && __isset.Remark) {
                if(!first) { __sb.Append(", "); }
                first = false;
                __sb.Append("Remark: ");
                __sb.Append(Remark);
            }
            // The closing parenthesis is added whether or not any field was printed.
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
