namespace CallaLio.Service.AutoGen.Prod
{
    /// <summary>
    /// 支付订单实体
    /// </summary>
    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public class PayOrder : Thrift.Protocol.TBase
    {
        private long _orderId;
        private string _orderName;
        private long _paymentTime;
        private long _orderEffectiveTime;
        private string _orderNo;
        private string _transactionNumber;
        private long _orderType;
        private long _paymentMethod;
        private long _businessNumber;
        private string _purchaseItems;
        private long _totalPrice;
        private long _orderStatus;
        private string _buyId;
        private string _shopCode;

        public long OrderId
        {
            get
            {
                return _orderId;
            }
            set
            {
                __isset.orderId = true;
                this._orderId = value;
            }
        }

        public string OrderName
        {
            get
            {
                return _orderName;
            }
            set
            {
                __isset.orderName = true;
                this._orderName = value;
            }
        }

        public long PaymentTime
        {
            get
            {
                return _paymentTime;
            }
            set
            {
                __isset.paymentTime = true;
                this._paymentTime = value;
            }
        }

        public long OrderEffectiveTime
        {
            get
            {
                return _orderEffectiveTime;
            }
            set
            {
                __isset.orderEffectiveTime = true;
                this._orderEffectiveTime = value;
            }
        }

        public string OrderNo
        {
            get
            {
                return _orderNo;
            }
            set
            {
                __isset.orderNo = true;
                this._orderNo = value;
            }
        }

        public string TransactionNumber
        {
            get
            {
                return _transactionNumber;
            }
            set
            {
                __isset.transactionNumber = true;
                this._transactionNumber = value;
            }
        }

        public long OrderType
        {
            get
            {
                return _orderType;
            }
            set
            {
                __isset.orderType = true;
                this._orderType = value;
            }
        }

        public long PaymentMethod
        {
            get
            {
                return _paymentMethod;
            }
            set
            {
                __isset.paymentMethod = true;
                this._paymentMethod = value;
            }
        }

        public long BusinessNumber
        {
            get
            {
                return _businessNumber;
            }
            set
            {
                __isset.businessNumber = true;
                this._businessNumber = value;
            }
        }

        public string PurchaseItems
        {
            get
            {
                return _purchaseItems;
            }
            set
            {
                __isset.purchaseItems = true;
                this._purchaseItems = value;
            }
        }

        public long TotalPrice
        {
            get
            {
                return _totalPrice;
            }
            set
            {
                __isset.totalPrice = true;
                this._totalPrice = value;
            }
        }

        public long OrderStatus
        {
            get
            {
                return _orderStatus;
            }
            set
            {
                __isset.orderStatus = true;
                this._orderStatus = value;
            }
        }

        public string BuyId
        {
            get
            {
                return _buyId;
            }
            set
            {
                __isset.buyId = true;
                this._buyId = value;
            }
        }

        public string ShopCode
        {
            get
            {
                return _shopCode;
            }
            set
            {
                __isset.shopCode = true;
                this._shopCode = value;
            }
        }

        public Isset __isset;
        #if !SILVERLIGHT
        [System.Serializable]
        #endif
        public struct Isset
        {
            public bool orderId;
            public bool orderName;
            public bool paymentTime;
            public bool orderEffectiveTime;
            public bool orderNo;
            public bool transactionNumber;
            public bool orderType;
            public bool paymentMethod;
            public bool businessNumber;
            public bool purchaseItems;
            public bool totalPrice;
            public bool orderStatus;
            public bool buyId;
            public bool shopCode;
        }

        public PayOrder()
        {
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
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                OrderId = iprot.ReadI64();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                OrderName = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                PaymentTime = iprot.ReadI64();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                OrderEffectiveTime = iprot.ReadI64();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                OrderNo = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 6:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                TransactionNumber = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 7:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                OrderType = iprot.ReadI64();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 8:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                PaymentMethod = iprot.ReadI64();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 9:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                BusinessNumber = iprot.ReadI64();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 10:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                PurchaseItems = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 11:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                TotalPrice = iprot.ReadI64();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 12:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                OrderStatus = iprot.ReadI64();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 13:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                BuyId = iprot.ReadString();
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 14:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                ShopCode = iprot.ReadString();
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
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PayOrder");
                oprot.WriteStructBegin(struc);
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();
                if (__isset.orderId) {
                    field.Name = "orderId";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(OrderId);
                    oprot.WriteFieldEnd();
                }
                if (OrderName != null && __isset.orderName) {
                    field.Name = "orderName";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(OrderName);
                    oprot.WriteFieldEnd();
                }
                if (__isset.paymentTime) {
                    field.Name = "paymentTime";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 3;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(PaymentTime);
                    oprot.WriteFieldEnd();
                }
                if (__isset.orderEffectiveTime) {
                    field.Name = "orderEffectiveTime";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 4;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(OrderEffectiveTime);
                    oprot.WriteFieldEnd();
                }
                if (OrderNo != null && __isset.orderNo) {
                    field.Name = "orderNo";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 5;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(OrderNo);
                    oprot.WriteFieldEnd();
                }
                if (TransactionNumber != null && __isset.transactionNumber) {
                    field.Name = "transactionNumber";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 6;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(TransactionNumber);
                    oprot.WriteFieldEnd();
                }
                if (__isset.orderType) {
                    field.Name = "orderType";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 7;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(OrderType);
                    oprot.WriteFieldEnd();
                }
                if (__isset.paymentMethod) {
                    field.Name = "paymentMethod";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 8;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(PaymentMethod);
                    oprot.WriteFieldEnd();
                }
                if (__isset.businessNumber) {
                    field.Name = "businessNumber";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 9;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(BusinessNumber);
                    oprot.WriteFieldEnd();
                }
                if (PurchaseItems != null && __isset.purchaseItems) {
                    field.Name = "purchaseItems";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 10;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(PurchaseItems);
                    oprot.WriteFieldEnd();
                }
                if (__isset.totalPrice) {
                    field.Name = "totalPrice";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 11;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(TotalPrice);
                    oprot.WriteFieldEnd();
                }
                if (__isset.orderStatus) {
                    field.Name = "orderStatus";
                    field.Type = Thrift.Protocol.TType.I64;
                    field.ID = 12;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI64(OrderStatus);
                    oprot.WriteFieldEnd();
                }
                if (BuyId != null && __isset.buyId) {
                    field.Name = "buyId";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 13;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(BuyId);
                    oprot.WriteFieldEnd();
                }
                if (ShopCode != null && __isset.shopCode) {
                    field.Name = "shopCode";
                    field.Type = Thrift.Protocol.TType.String;
                    field.ID = 14;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(ShopCode);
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
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("PayOrder(");
            bool __first = true;
            if (__isset.orderId) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("OrderId: ");
                __sb.Append(OrderId);
            }
            if (OrderName != null && __isset.orderName) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("OrderName: ");
                __sb.Append(OrderName);
            }
            if (__isset.paymentTime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PaymentTime: ");
                __sb.Append(PaymentTime);
            }
            if (__isset.orderEffectiveTime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("OrderEffectiveTime: ");
                __sb.Append(OrderEffectiveTime);
            }
            if (OrderNo != null && __isset.orderNo) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("OrderNo: ");
                __sb.Append(OrderNo);
            }
            if (TransactionNumber != null && __isset.transactionNumber) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TransactionNumber: ");
                __sb.Append(TransactionNumber);
            }
            if (__isset.orderType) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("OrderType: ");
                __sb.Append(OrderType);
            }
            if (__isset.paymentMethod) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PaymentMethod: ");
                __sb.Append(PaymentMethod);
            }
            if (__isset.businessNumber) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("BusinessNumber: ");
                __sb.Append(BusinessNumber);
            }
            if (PurchaseItems != null && __isset.purchaseItems) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PurchaseItems: ");
                __sb.Append(PurchaseItems);
            }
            if (__isset.totalPrice) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TotalPrice: ");
                __sb.Append(TotalPrice);
            }
            if (__isset.orderStatus) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("OrderStatus: ");
                __sb.Append(OrderStatus);
            }
            if (BuyId != null && __isset.buyId) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("BuyId: ");
                __sb.Append(BuyId);
            }
            if (ShopCode != null && __isset.shopCode) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("ShopCode: ");
                __sb.Append(ShopCode);
            }
            __sb.Append(")");
            return __sb.ToString();
        }
    }

}
