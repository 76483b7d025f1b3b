namespace CallaLio.Service.AutoGen {
    /// <summary>
    /// Same names and numbers as the copies in Obravan, Prod and Report. These are distinct types, so
    /// cast through int to move values between namespaces.
    /// </summary>
    public enum EOperatorAwardFrom
    {
        Consume = 1,
        CusCard = 2,
        CusTimeCard = 3,
        CusCharge = 4,
    }

    /// <summary>
    /// Each value is its own bit, so several payment kinds fit in one int. For example, Cash |
    /// Wallet | CusCard is 1 + 2 + 32 = 35. Test one kind with (value &amp; flag) != 0.
    /// </summary>
    public enum EPayFlag
    {
        Cash = 1,
        Wallet = 2,
        BankCard = 4,
        NetBank = 8,
        ThirdSP = 16,
        CusCard = 32,
        TimeCard = 64,
    }
}

namespace CallaLio.Service.AutoGen.Obravan {
    /// <summary>
    /// Shares one number range with ETemplateType, which starts at 29 after Birthday = 28. A new
    /// value here must not take a number used there.
    /// </summary>
    public enum ESmsType
    {
        SystemSms = 10,
        Login = 11,
        Register = 12,
        Password = 13,
        NewCard = 21,
        Recharge = 22,
        Shopping = 23,
        Shop = 24,
        Cash = 25,
        UpdatePhone = 26,
        CashDiscount = 27,
        Birthday = 28,
    }

    public enum ETemplateType
    {
        Festival = 29,
        Anniversary = 30,
        Activity = 31,
        Blessing = 32,
        AMember = 33,
        BMember = 34,
        CMember = 35,
        DMember = 36,
        ReachThirty = 37,
        ReachSixty = 38,
        ReachNinety = 39,
        ReachOneHundredEighty = 40,
        ReturnVisit = 41,
        BulkGuest = 42,
    }

    /// <summary>
    /// Number 14 is not used here; ETakeOutKind.KTakeOutToBankCard holds it. KTakeOutToThirdPart is
    /// 15 in both lists, so the two must keep one numbering.
    /// </summary>
    public enum EWalletLogKind
    {
        KCharge = 1,
        KServiceAgentCharge = 2,
        KSystemCharge = 3,
        KExpired = 4,
        KAdjust = 5,
        KDiscount = 6,
        KTransferIn = 7,
        KTransferOut = 8,
        KFreeze = 9,
        KUnfreeze = 10,
        KTransferRefund = 11,
        KTakeOutRefund = 12,
        KPaymentOrderRefund = 13,
        KTakeOutToThirdPart = 15,
    }

    public enum EMerchantOrderType
    {
        Charge = 1,
        ServiceFee = 4,
        SmsOrder = 9,
    }

    public enum ECouponGetWay
    {
        Draw = 1,
        Send = 2,
        Grant = 3,
    }

    public enum ECouponUseMode
    {
        Anyway = 1,
        Bind = 2,
    }

    public enum ECouponState
    {
        Normal = 1,
        Expired = 2,
        Stopped = 3,
        Cancelled = 4,
        BindOver= 5,
        // Names the client's coupon filters and labels use for the states above.
        Ing = 1,
        Publishing = 1,
        Overtime = 2,
        Disabled = 3,
        Stop = 3,
        Delete = 4,
        NoAmount = 5,
        SoldOut = 5,
        // The "all states" filter; no number for it appears in the code, so it takes the next one.
        All,
    }

    public enum EUserCouponState
    {
        Normal = 1,
        Expired = 2,
        Used = 3,
    }

    /// <summary>
    /// NoAvailable is 0, the default of any enum field, so an unset status reads as not available.
    /// </summary>
    public enum EAreaStatus
    {
        Available = 1,
        NoAvailable = 0,
    }
    
    public enum ECashRegisterStatus
    {
        Occupancy = 1,
        Available = 2,
        NoAvailable = 3,
        Clean = 4,
        // Client names: a paid or cleaned place becomes free (Available), a used one waits for cleaning (Clean).
        FREE = 2,
        Open = 2,
        BUSY = 4,
    }

    public enum ECustomerFrom
    {
        NORMAL = 1,
        STORE = 2,
        MANUAL = 3,
        INVITE_BY_EMPLOYEE = 4,
        INVITE_BY_CUSTOMER = 5,
        MANUAL_IMPORT = 6,
    }
    
    /// <summary>
    /// Bit values up to TimeCard = 1024, so one payment can mix sources. For example, Wallet |
    /// UserCoupon = 18.
    /// </summary>
    public enum EPaymentFlag
    {
        Balance = 1,
        Wallet = 2,
        Integral = 4,
        UserCard = 8,
        UserCoupon = 16,
        Cash = 32,
        BankCard = 64,
        OutSP = 128,
        SellerPay = 256,
        SystemPay = 512,
        TimeCard = 1024,
        // Client names: member card (8), cash (32), scan payments through the outside provider (128), time card (1024).
        EASYPASS = 8,
        CASH = 32,
        ALIPAY = 128,
        WECHAT = 128,
        TIMECARD = 1024
    }

    /// <summary>
    /// Sequential numbers, not bits, and they differ from EPaymentFlag: Integral is 4 there and 3
    /// here. Map between the two by name, never by cast.
    /// </summary>
    public enum EPaymentChannel
    {
        Balance = 1,
        Wallet = 2,
        Integral = 3,
        UserCard = 4,
        UserCoupon = 5,
        Cash = 6,
        BankCard = 7,
        SellerPay = 8,
        SystemPay = 9,
    }

    public enum ECouponType
    {
        Cash = 1,
        Discount = 2,
    }

    /// <summary>
    /// The store's coupon type: a cash coupon made on the coupon screen is saved with CouponType 2.
    /// </summary>
    public enum EShopCouponType
    {
        Cash = 2,
    }

    public enum ELotteryState
    {
        Normal = 1,
        Expired = 2,
        Over = 3,
    }

    public enum ELotterySpecChan
    {
        /// <summary>
        /// NoChan is 0, so it is the default when no channel is set.
        /// </summary>
        NoChan = 0,
        NewUser = 1,
    }

    public enum EPrizeType
    {
        Custom = 1,
        Thanks = 2,
        Coupon = 3,
        Item = 4,
        VirtualItem = 5,
    }

    public enum EWalletType
    {
        TPerson = 1,
        TMerchant = 2,
    }

    public enum EWalletFlag
    {
        FlagDiscount = 1,
        FlagCharge = 2,
    }

    public enum EChargeKind
    {
        CUserCharge = 1,
        CSystemCharge = 2,
        CServiceAgentCharge = 3,
        CRefundCharge = 4,
    }

    /// <summary>
    /// These numbers sit in the EWalletLogKind range; keep them equal to the matching entries
    /// there.
    /// </summary>
    public enum ETakeOutKind
    {
        KTakeOutToBankCard = 14,
        KTakeOutToThirdPart = 15,
    }

    public enum EInviterType
    {
        User = 1,
        Employee = 2,
        Customer = 3,
    }

    public enum EIncomeKind
    {
        NewCard = 1,
        CardCharge = 2,
        NewTimeCard = 3,
        SalesProd = 4,
        SalesService = 5,
    }

    /// <summary>
    /// Values grow with the span of the unit, so a larger value means a longer unit.
    /// </summary>
    public enum EIntTimeUnit
    {
        SECOND = 1,
        MINUTE = 2,
        HOUR = 3,
        DAY = 4,
        WEEK = 5,
        MONTH = 6,
        YEAR = 7,
    }

    public enum EBuyer
    {
        Guest = 1,
        Member = 2,
        Customer = 3,
        Merchant = 4,
    }

    /// <summary>
    /// Numbers jump from 1 to 50 to 100. Thrift sends enums as i32, so these exact numbers must
    /// stay.
    /// </summary>
    public enum EMaterialReceiveStatus
    {
        Apply = 1,
        ApplyRefuse = 50,
        ApplyConsent = 100,
    }

    public enum EStoreOrderType
    {
        Normal = 1,
        Suspend = 2,
        ChargeOrder = 3,
        CardOrder = 4,
        TimeCardOrder = 5,
        SmsChargeOrder = 6,
        ManualCardOrder = 7,
        ManualTimeCardOrder = 8,
        // Client names: an ordinary order and a suspended (hung) one.
        ORDINARY = 1,
        HANG = 2,
    }

    public enum ESpecType
    {
        Goods = 1,
        SpecType = 2,
        Supplier = 3,
        CollarState = 4,
        // Client names: units are the spec types; 供应商类别 is the supplier category.
        Unit = 2,
        供应商类别 = 3,
    }

    public enum EOrderKind
    {
        Normal = 1,
        StoreOrder = 2,
        SMerchantOrder = 3,
    }

    /// <summary>
    /// Numbers 5, 9 and 10 are not used. Keep the others unchanged, since Thrift sends them as i32.
    /// </summary>
    public enum EOrderState
    {
        StatAwaitingPayment = 1,
        StatAwaitingConfirm = 2,
        StatAwaitingPickup = 3,
        StatAwaitingShipment = 4,
        StatShipped = 6,
        StatCompleted = 7,
        StatBreak = 8,
        StatCancelled = 11,
        StatAwaitingCancel = 12,
        StatDeclined = 13,
        StatRefunded = 14,
        StatGoodsRefunded = 15,
    }

    /// <summary>
    /// Defined again with the same values in Prod, Report and the root namespace; keep all copies
    /// in step.
    /// </summary>
    public enum ECardKind
    {
        CusCard = 1,
        TimeCard = 2,
        PresentCard = 3,
        ChargePresent = 4,
        // Client names for the member (stored-value) card kind whose types DomainDataHelper.GetVipTypes lists.
        Store = 1,
        StoreCard = 1,
        Vip = 1,
        VipCard = 1,
        Gold = 1,
        Member = 1,
        Audit = 1,
        CashValueCard = 1,
        Entity = 1,
        YhqCell = 1,
    }
}

namespace CallaLio.Service.AutoGen.Prod {
    public enum ECardKind
    {
        CusCard = 1,
        TimeCard = 2,
        PresentCard = 3,
        ChargePresent = 4,
    }
}
