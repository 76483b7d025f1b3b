/*
 * Holds two Thrift structs that move between objects and a Thrift protocol stream: a small id and
 * sorting pair, and a coupon record. Each optional property setter records in a public Isset
 * struct that the value was assigned. Write and ToString consult those flags, so unassigned
 * optional fields are left out rather than sent as zero or null. Read walks the incoming fields
 * until a Stop marker, matches each one by numeric ID and expected wire type, skips anything else,
 * and assigns through the setters so the flags follow. SCoupon also has ten required fields kept
 * as plain auto-properties: its Read rejects input lacking any of them, and its Write emits them
 * without consulting any flag, refusing only a null Subject.
 */
namespace CallaLio.Service.AutoGen.Obravan {
    /// <summary>
    /// Carries an integer id and an integer sorting value as Thrift fields 1 and 2, both optional.
    /// A new instance has both flags false, so Write produces an empty struct until a property is
    /// assigned.
    /// </summary>
    [System.Serializable]
    public class SConsumeAreaSortingVo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
        /// <summary>
        /// Backing store for Id; it reads as 0 until assigned, and that 0 cannot be told apart from
        /// an assigned 0 without checking __isset.id.
        /// </summary>
        private int _id = default(int);
        private int _sorting = default(int);

        /// <summary>
        /// Check field validity before mannually changing values
        /// </summary>
        public SConsumeAreaSortingVo.Isset __isset = new SConsumeAreaSortingVo.Isset();

        /// <summary>
        /// One flag per optional field. Because Isset is a value type, copying __isset gives an
        /// independent snapshot. Clearing a flag by hand leaves the stored value in place but drops
        /// the field from Write and ToString.
        /// </summary>
        [System.Serializable]
        public struct Isset {
            public bool id;
            public bool sorting;
        }

        /// <summary>
        /// Assigning any value, including 0, marks the field as present; nothing on the property
        /// ever unmarks it.
        /// </summary>
        public int Id {
            get {
                return _id;
            }
            set {
                __isset.id = true;
                this._id = value;
            }
        }

        /// <summary>
        /// Same pattern as Id: the setter flips __isset.sorting before storing, and nothing in Read
        /// clears it again.
        /// </summary>
        public int Sorting {
            get {
                return _sorting;
            }
            set {
                __isset.sorting = true;
                this._sorting = value;
            }
        }

        public SConsumeAreaSortingVo() {
        }

        /// <summary>
        /// Fills this instance in place, so fields absent from the input keep whatever values and
        /// flags the object already had, and reading into a reused instance can mix old and new
        /// data. The recursion depth counter is raised on entry and lowered in finally, so an
        /// exception from the protocol still restores it.
        /// </summary>
        public void Read(Thrift.Protocol.TProtocol iprot) {
            iprot.IncrementRecursionDepth();
            try
            {
                Thrift.Protocol.TField field;
                iprot.ReadStructBegin();
                while (true)
                {
                    field = iprot.ReadFieldBegin();
                    // A Stop field marks the end of the struct; apart from an exception, this is
                    // the loop's only exit.
                    if (field.Type == Thrift.Protocol.TType.Stop) { 
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            // The ID alone is not trusted: field 1 arriving with a type other than
                            // I32 is skipped, leaving Id and its flag untouched. For example, a
                            // field with ID 2 and type String is consumed by Skip, and Sorting
                            // stays unset.
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                // Assigning through the property rather than the backing field
                                // sets __isset.id, so a value read here will be sent again by
                                // Write.
                                Id = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                Sorting = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // Unknown field IDs are consumed and discarded, so input carrying fields
                        // this struct does not define still decodes.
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
        /// Emits only fields whose flag is set, in ascending ID order, followed by a Stop marker.
        /// An instance with Id = 7 assigned and Sorting never assigned writes field 1 alone, and
        /// the reader then leaves Sorting unset on its side.
        /// </summary>
        public void Write(Thrift.Protocol.TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SConsumeAreaSortingVo");
                oprot.WriteStructBegin(struc);
                // One TField instance is reused for every field. Each block overwrites Name, Type
                // and ID before calling WriteFieldBegin, so those three assignments must stay
                // together.
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();
                if (__isset.id) {
                    field.Name = "id";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(Id);
                    oprot.WriteFieldEnd();
                }
                // Sorting is checked independently of Id, so either field can be sent alone.
                if (__isset.sorting) {
                    field.Name = "sorting";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(Sorting);
                    oprot.WriteFieldEnd();
                }
                // The Stop marker is what ends the reader's loop; it is written even when no field
                // was.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Lists only flagged fields, using __first to put ", " between entries but not before the
        /// first. With Id = 5 and Sorting = 2 assigned, this yields SConsumeAreaSortingVo(Id: 5,
        /// Sorting: 2); with neither assigned, it yields SConsumeAreaSortingVo().
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("SConsumeAreaSortingVo(");
            bool __first = true;
            if (__isset.id) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Id: ");
                __sb.Append(Id);
            }
            if (__isset.sorting) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Sorting: ");
                __sb.Append(Sorting);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
namespace CallaLio.Service.AutoGen.Obravan {
    /// <summary>
    /// Coupon record using Thrift field IDs 1 to 24. Fields 7, 9 to 13, 17 to 19 and 21 are
    /// required and stored in auto-properties with no flag. The other fourteen are optional, each
    /// with a backing field and an Isset entry.
    /// </summary>
    [System.Serializable]
    public class SCoupon : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
        private int _ErrCode = default(int);
        /// <summary>
        /// Reference-typed optional fields start as null. Write and ToString require both a
        /// non-null value and a set flag, so assigning null through the property sets the flag yet
        /// still omits the field.
        /// </summary>
        private string _ErrMsg = null;
        /// <summary>
        /// Optional field 3; like every optional integer here, its 0 default is sent only after an
        /// explicit assignment.
        /// </summary>
        private int _ID = default(int);
        private int _VendorId = default(int);
        private int _ShopId = default(int);
        private string _Code = null;
        private string _CouponCode = null;
        private int _RestCount = default(int);
        private int _UsedCount = default(int);
        private int _UseMode = default(int);
        private string _DetailRemark = null;
        private int _State = default(int);
        /// <summary>
        /// Replaced wholesale by Read when field 23 arrives. The getter hands out this same
        /// dictionary, so entries changed through it show up in the next Write without touching the
        /// flag.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _Extra = null;
        private int _CreateTime = default(int);

        /// <summary>
        /// Leaves every required integer at 0 and Subject at null. Write will still send the zero
        /// integers, but it throws until Subject is given a non-null value.
        /// </summary>
        public SCoupon() {
        }

        /// <summary>
        /// Constructor, requires all required parameters
        /// </summary>
        public SCoupon(string Subject, int CouponType, int CouponValue, int SalePrice, int TotalCount, int MaxTimes, int ExpiresDays, int BeginTime, int OverTime, int MixUse) : this() {
            // After chaining to the parameterless constructor, sets all ten required values
            // through their properties. No optional flag is touched, so the new instance writes
            // only the required fields plus anything assigned later.
            this.Subject = Subject;
            this.CouponType = CouponType;
            this.CouponValue = CouponValue;
            this.SalePrice = SalePrice;
            this.TotalCount = TotalCount;
            this.MaxTimes = MaxTimes;
            this.ExpiresDays = ExpiresDays;
            this.BeginTime = BeginTime;
            this.OverTime = OverTime;
            this.MixUse = MixUse;
        }

        /// <summary>
        /// Flags exist only for the optional fields. The required ones have none, so the object
        /// keeps no record of whether they were ever assigned.
        /// </summary>
        [System.Serializable]
        public struct Isset {
            public bool ErrCode;
            public bool ErrMsg;
            public bool ID;
            public bool VendorId;
            public bool ShopId;
            public bool Code;
            public bool CouponCode;
            public bool RestCount;
            public bool UsedCount;
            public bool UseMode;
            public bool DetailRemark;
            public bool State;
            public bool Extra;
            public bool CreateTime;
        }

        /// <summary>
        /// Check field validity before mannually changing values
        /// </summary>
        public SCoupon.Isset __isset = new SCoupon.Isset();

        public int ErrCode {
            get {
                return _ErrCode;
            }
            set {
                __isset.ErrCode = true;
                this._ErrCode = value;
            }
        }

        public string ErrMsg {
            get {
                return _ErrMsg;
            }
            set {
                __isset.ErrMsg = true;
                this._ErrMsg = value;
            }
        }

        public int ID {
            get {
                return _ID;
            }
            set {
                __isset.ID = true;
                this._ID = value;
            }
        }

        public int VendorId {
            get {
                return _VendorId;
            }
            set {
                __isset.VendorId = true;
                this._VendorId = value;
            }
        }

        public int ShopId {
            get {
                return _ShopId;
            }
            set {
                __isset.ShopId = true;
                this._ShopId = value;
            }
        }

        public string Code {
            get {
                return _Code;
            }
            set {
                __isset.Code = true;
                this._Code = value;
            }
        }

        /// <summary>
        /// Required field 7 with no presence flag. Read tracks its arrival in a local variable, and
        /// Write checks it only for null.
        /// </summary>
        public string Subject {
            get;
            set;
        }

        public string CouponCode {
            get {
                return _CouponCode;
            }
            set {
                __isset.CouponCode = true;
                this._CouponCode = value;
            }
        }

        /// <summary>
        /// Required integer with no flag, so Write sends its current value, 0 if never assigned,
        /// and a reader cannot tell that 0 from a deliberate one.
        /// </summary>
        public int CouponType {
            get;
            set;
        }

        public int CouponValue {
            get;
            set;
        }

        public int SalePrice {
            get;
            set;
        }

        public int TotalCount {
            get;
            set;
        }

        public int MaxTimes {
            get;
            set;
        }

        public int RestCount {
            get {
                return _RestCount;
            }
            set {
                __isset.RestCount = true;
                this._RestCount = value;
            }
        }

        public int UsedCount {
            get {
                return _UsedCount;
            }
            set {
                __isset.UsedCount = true;
                this._UsedCount = value;
            }
        }

        public int UseMode {
            get {
                return _UseMode;
            }
            set {
                __isset.UseMode = true;
                this._UseMode = value;
            }
        }

        public int ExpiresDays {
            get;
            set;
        }

        public int BeginTime {
            get;
            set;
        }

        public int OverTime {
            get;
            set;
        }

        public string DetailRemark {
            get {
                return _DetailRemark;
            }
            set {
                __isset.DetailRemark = true;
                this._DetailRemark = value;
            }
        }

        public int MixUse {
            get;
            set;
        }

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
        /// Assigning null still sets the flag. Write then skips the field because of its null test,
        /// while the flag stays true.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Extra {
            get {
                return _Extra;
            }
            set {
                __isset.Extra = true;
                this._Extra = value;
            }
        }

        public int CreateTime {
            get {
                return _CreateTime;
            }
            set {
                __isset.CreateTime = true;
                this._CreateTime = value;
            }
        }

        /// <summary>
        /// Decodes into this instance in place. Local isset_ variables record which required fields
        /// arrived during this call only, so values left from before the call do not count.
        /// Optional fields go through their setters as in the smaller struct. The required checks
        /// run after ReadStructEnd, so a missing field is reported only once the whole struct has
        /// been consumed.
        /// </summary>
        public void Read(Thrift.Protocol.TProtocol iprot) {
            iprot.IncrementRecursionDepth();
            try
            {
                // These locals start false on every call. A required field arriving with the wrong
                // wire type is skipped and leaves its local false, so it is reported missing even
                // though its ID was present.
                bool isset_Subject = false;
                bool isset_CouponType = false;
                bool isset_CouponValue = false;
                bool isset_SalePrice = false;
                bool isset_TotalCount = false;
                bool isset_MaxTimes = false;
                bool isset_ExpiresDays = false;
                bool isset_BeginTime = false;
                bool isset_OverTime = false;
                bool isset_MixUse = false;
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
                                ErrCode = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            // String fields accept only the String wire type; anything else under
                            // ID 2 is skipped and ErrMsg keeps its prior state.
                            if (field.Type == Thrift.Protocol.TType.String) {
                                ErrMsg = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                ID = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                VendorId = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                ShopId = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 6:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                Code = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 7:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                Subject = iprot.ReadString();
                                // The local is marked here, not in the skip branch, so the
                                // post-loop check rejects a Subject sent under the wrong type.
                                isset_Subject = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 8:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                CouponCode = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 9:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                CouponType = iprot.ReadI32();
                                isset_CouponType = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 10:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                CouponValue = iprot.ReadI32();
                                isset_CouponValue = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 11:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                SalePrice = iprot.ReadI32();
                                isset_SalePrice = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 12:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                TotalCount = iprot.ReadI32();
                                isset_TotalCount = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 13:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                MaxTimes = iprot.ReadI32();
                                isset_MaxTimes = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 14:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                RestCount = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 15:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                UsedCount = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 16:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                UseMode = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 17:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                ExpiresDays = iprot.ReadI32();
                                isset_ExpiresDays = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 18:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                BeginTime = iprot.ReadI32();
                                isset_BeginTime = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 19:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                OverTime = iprot.ReadI32();
                                isset_OverTime = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 20:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                DetailRemark = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 21:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                MixUse = iprot.ReadI32();
                                isset_MixUse = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 22:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                State = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 23:
                            if (field.Type == Thrift.Protocol.TType.Map) {
                                {
                                    // A fresh dictionary replaces any earlier Extra before entries
                                    // are read, so the old map is dropped even when the incoming
                                    // one is empty. A zero count leaves Extra as an empty
                                    // dictionary with its flag set.
                                    Extra = new System.Collections.Generic.Dictionary<string, string>();
                                    Thrift.Protocol.TMap _map6 = iprot.ReadMapBegin();
                                    // The loop trusts the count from the map header. Each
                                    // iteration reads one key string and then one value string, in
                                    // that order.
                                    for( int _i7 = 0; _i7 < _map6.Count; ++_i7)
                                    {
                                        string _key8;
                                        string _val9;
                                        _key8 = iprot.ReadString();
                                        _val9 = iprot.ReadString();
                                        // This uses indexer assignment rather than Add, so a key
                                        // appearing twice keeps the later value instead of
                                        // throwing. For example, the pairs (a, 1) then (a, 2)
                                        // leave Extra holding a = 2 with Count 1.
                                        Extra[_key8] = _val9;
                                    }
                                    iprot.ReadMapEnd();
                                }
                            } else { 
                                // Field 23 with a non-Map type is skipped, so Extra keeps its
                                // previous value and flag.
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 24:
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                CreateTime = iprot.ReadI32();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // IDs outside 1 to 24 are skipped, so input with extra fields still
                        // decodes.
                        default: 
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            break;
                    }
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
                // Checks run in field-ID order and the first failure throws. Input missing both
                // Subject and MixUse therefore reports only Subject. Properties assigned earlier
                // in this call remain on the object when the exception leaves.
                if (!isset_Subject)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field Subject not set");
                if (!isset_CouponType)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field CouponType not set");
                if (!isset_CouponValue)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field CouponValue not set");
                if (!isset_SalePrice)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field SalePrice not set");
                if (!isset_TotalCount)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field TotalCount not set");
                if (!isset_MaxTimes)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field MaxTimes not set");
                if (!isset_ExpiresDays)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field ExpiresDays not set");
                if (!isset_BeginTime)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field BeginTime not set");
                if (!isset_OverTime)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field OverTime not set");
                if (!isset_MixUse)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field MixUse not set");
            }
            finally
            {
                // This runs even when a required-field exception is thrown above, so the depth
                // counter stays balanced.
                iprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Writes fields in ascending ID order, followed by a Stop marker. Optional fields are
        /// gated by their flags, and required fields are written unconditionally between them.
        /// </summary>
        public void Write(Thrift.Protocol.TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SCoupon");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();
                if (__isset.ErrCode) {
                    field.Name = "ErrCode";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ErrCode);
                    oprot.WriteFieldEnd();
                }
                // Strings and maps need a non-null value as well as a set flag, so no null string
                // reaches WriteString here.
                if (ErrMsg != null && __isset.ErrMsg) {
                    field.Name = "ErrMsg";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(ErrMsg);
                    oprot.WriteFieldEnd();
                }
                if (__isset.ID) {
                    field.Name = "ID";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 3;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ID);
                    oprot.WriteFieldEnd();
                }
                if (__isset.VendorId) {
                    field.Name = "VendorId";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 4;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(VendorId);
                    oprot.WriteFieldEnd();
                }
                if (__isset.ShopId) {
                    field.Name = "ShopId";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 5;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(ShopId);
                    oprot.WriteFieldEnd();
                }
                if (Code != null && __isset.Code) {
                    field.Name = "Code";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 6;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(Code);
                    oprot.WriteFieldEnd();
                }
                // Subject is the only required field with a check, since the integers cannot be
                // null. The check sits at field 7's position, so when Subject is null, fields 1 to
                // 6 have already been written to the protocol by the time the exception is thrown.
                if (Subject == null)
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA, "required field Subject not set");
                field.Name = "Subject";
                field.Type = Thrift.Protocol.TType.String;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Subject);
                oprot.WriteFieldEnd();
                if (CouponCode != null && __isset.CouponCode) {
                    field.Name = "CouponCode";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 8;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(CouponCode);
                    oprot.WriteFieldEnd();
                }
                // Required integers are written from whatever they hold. After the parameterless
                // constructor with no assignment, CouponType goes out as 0.
                field.Name = "CouponType";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 9;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(CouponType);
                oprot.WriteFieldEnd();
                field.Name = "CouponValue";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 10;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(CouponValue);
                oprot.WriteFieldEnd();
                field.Name = "SalePrice";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 11;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(SalePrice);
                oprot.WriteFieldEnd();
                field.Name = "TotalCount";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 12;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(TotalCount);
                oprot.WriteFieldEnd();
                field.Name = "MaxTimes";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 13;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(MaxTimes);
                oprot.WriteFieldEnd();
                // Optional integers need only the flag, so an assigned 0 is sent while an
                // unassigned 0 is not.
                if (__isset.RestCount) {
                    field.Name = "RestCount";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 14;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(RestCount);
                    oprot.WriteFieldEnd();
                }
                if (__isset.UsedCount) {
                    field.Name = "UsedCount";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 15;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(UsedCount);
                    oprot.WriteFieldEnd();
                }
                if (__isset.UseMode) {
                    field.Name = "UseMode";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 16;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(UseMode);
                    oprot.WriteFieldEnd();
                }
                field.Name = "ExpiresDays";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 17;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(ExpiresDays);
                oprot.WriteFieldEnd();
                field.Name = "BeginTime";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 18;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(BeginTime);
                oprot.WriteFieldEnd();
                field.Name = "OverTime";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 19;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(OverTime);
                oprot.WriteFieldEnd();
                if (DetailRemark != null && __isset.DetailRemark) {
                    field.Name = "DetailRemark";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 20;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(DetailRemark);
                    oprot.WriteFieldEnd();
                }
                field.Name = "MixUse";
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 21;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(MixUse);
                oprot.WriteFieldEnd();
                if (__isset.State) {
                    field.Name = "State";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 22;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(State);
                    oprot.WriteFieldEnd();
                }
                if (Extra != null && __isset.Extra) {
                    field.Name = "Extra";
                    field.Type = Thrift.Protocol.TType.Map;
                    field.ID = 23;
                    oprot.WriteFieldBegin(field);
                    {
                        // The map header carries the String key and value types and the entry
                        // count ahead of the pairs; the reader uses that count to know how many
                        // pairs to read.
                        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, Extra.Count));
                        // Each key is followed immediately by its value, looked up in Extra. The
                        // dictionary must not change during this loop, because enumerating its
                        // Keys while it is modified throws.
                        foreach (string _iter10 in Extra.Keys)
                        {
                            oprot.WriteString(_iter10);
                            oprot.WriteString(Extra[_iter10]);
                        }
                        oprot.WriteMapEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                if (__isset.CreateTime) {
                    field.Name = "CreateTime";
                    field.Type = Thrift.Protocol.TType.I32;
                    field.ID = 24;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(CreateTime);
                    oprot.WriteFieldEnd();
                }
                // As in the smaller struct, the Stop marker ends the field list for the reader and
                // is written unconditionally.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Optional fields appear only when flagged, and reference-typed ones also only when
        /// non-null. Required fields always appear, even at their defaults.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("SCoupon(");
            bool __first = true;
            if (__isset.ErrCode) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("ErrCode: ");
                __sb.Append(ErrCode);
            }
            // Same gate as in Write, so the optional fields shown here are exactly the ones Write
            // would send.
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
            if (Code != null && __isset.Code) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Code: ");
                __sb.Append(Code);
            }
            // Subject is always printed, so every entry after it can prepend ", " without
            // consulting __first. If no optional field before it was set, the output begins
            // SCoupon(Subject: and the required fields follow.
            if(!__first) { __sb.Append(", "); }
            __sb.Append("Subject: ");
            // A null Subject appends nothing, leaving "Subject: " followed directly by the next
            // separator.
            __sb.Append(Subject);
            if (CouponCode != null && __isset.CouponCode) {
                __sb.Append(", CouponCode: ");
                __sb.Append(CouponCode);
            }
            __sb.Append(", CouponType: ");
            __sb.Append(CouponType);
            __sb.Append(", CouponValue: ");
            __sb.Append(CouponValue);
            __sb.Append(", SalePrice: ");
            __sb.Append(SalePrice);
            __sb.Append(", TotalCount: ");
            __sb.Append(TotalCount);
            __sb.Append(", MaxTimes: ");
            __sb.Append(MaxTimes);
            // From here on, the optional integer entries carry their own leading separator, since
            // Subject already guarantees a preceding entry.
            if (__isset.RestCount) {
                __sb.Append(", RestCount: ");
                __sb.Append(RestCount);
            }
            if (__isset.UsedCount) {
                __sb.Append(", UsedCount: ");
                __sb.Append(UsedCount);
            }
            if (__isset.UseMode) {
                __sb.Append(", UseMode: ");
                __sb.Append(UseMode);
            }
            __sb.Append(", ExpiresDays: ");
            __sb.Append(ExpiresDays);
            __sb.Append(", BeginTime: ");
            __sb.Append(BeginTime);
            __sb.Append(", OverTime: ");
            __sb.Append(OverTime);
            if (DetailRemark != null && __isset.DetailRemark) {
                __sb.Append(", DetailRemark: ");
                __sb.Append(DetailRemark);
            }
            __sb.Append(", MixUse: ");
            __sb.Append(MixUse);
            if (__isset.State) {
                __sb.Append(", State: ");
                __sb.Append(State);
            }
            if (Extra != null && __isset.Extra) {
                __sb.Append(", Extra: ");
                // Extra is appended as an object, so the text comes from the dictionary's own
                // ToString, which gives its type name rather than its entries.
                __sb.Append(Extra);
            }
            if (__isset.CreateTime) {
                __sb.Append(", CreateTime: ");
                __sb.Append(CreateTime);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
