/*
 * Declares the shared status, basis, filter and type enums once per namespace (root, Obravan,
 * Prod, Report). Members shared between copies keep the same numbers, so values can cross
 * namespaces by an int cast. EReviewState is the only one here that starts at 0. Every other enum
 * starts at 1, which leaves 0, the default of an unset field, unnamed. Some root and Obravan enums
 * add alias names that share numbers with existing members.
 */
namespace CallaLio.Service.AutoGen {
    public enum EReviewState
    {
        NotSet = 0,
        Awaiting = 1,
        Reject = 2,
        Pass =3,
        Confirm = 4,
        Abort = 5
    }

    public enum EShelveState
    {
        InWarehouse = 1,
        ShelveDown = 2,
        ShelveOn = 3,
        Incorrect = 4,
    }

    /// <summary>
    /// NotSet is 1, not 0, so default(EAmountBasis) is the unnamed value 0 rather than NotSet, and
    /// a check for NotSet misses unset fields.
    /// </summary>
    public enum EAmountBasis
    {
        NotSet = 1,
        Amount = 2,
        Percent = 3,
    }

    public enum EPriceBasis
    {
        Original = 1,
        Discount = 2,
        Custom = 3,
    }

    public enum EAwardState
    {
        AwaitConfirm = 1,
        Rejected = 2,
        AwaitGrant = 3,
        Granted = 4,
    }

    public enum ETimeFilterUnit
    {
        Today = 1,
        Yestoday = 2,
        Week = 3,
        Month = 4,
        LastWeek = 5,
        LastMonth = 6,
    }

    /// <summary>
    /// The Obravan copy adds SysVerifyCode = 7, which this list lacks; a 7 read here is not a named
    /// member.
    /// </summary>
    public enum ECheckSense
    {
        MchRegister = 1,
        MchResetPwd = 2,
        EmpResetPwd = 3,
        StoreReset = 4,
        StoreReqDisPerm = 5,
        MchBindBankCard = 6,
        // Client names: the code for granting the discount permission, and the one for resetting the store.
        ACCREDIT = 5,
        /// <summary>
        /// ACCREDIT shares 5 and SetSystem shares 4, so ToString and Enum.GetName on 4 or 5 may
        /// return either name, because .NET does not define which duplicate wins. Compare these
        /// values by number, not by name.
        /// </summary>
        SetSystem = 4,
    }

    public enum EItemType
    {
        Normal = 1,
        Virtual = 2,
    }

    public enum ESettingBasis
    {
        None = 1,
        Global = 2,
        Custom = 3,
    }
}

namespace CallaLio.Service.AutoGen.Obravan {
    public enum EReviewState
    {
        NotSet = 0,
        Awaiting = 1,
        Reject = 2,
        Pass =3,
        Confirm = 4,
        Abort = 5
    }

    /// <summary>
    /// This copy is spelled ESettingsBasis, unlike ESettingBasis in the root, Prod and Report
    /// copies. The numbers match, but code that names the type must use the spelling of its
    /// namespace.
    /// </summary>
    public enum ESettingsBasis
    {
        None = 1,
        Global = 2,
        Custom = 3,
    }

    public enum EShelveState
    {
        InWarehouse = 1,
        ShelveDown = 2,
        ShelveOn = 3,
        /// <summary>
        /// This copy calls 4 ShelvesIncorrect where the others say Incorrect, so
        /// Enum.Parse("Incorrect") fails here even though the value matches. OnLineAndOutLine has
        /// no initializer, so it takes 4 + 1 = 5.
        /// </summary>
        ShelvesIncorrect = 4,
        // The client's default filter (on and off the shelf); no number for it appears in the code.
        OnLineAndOutLine
    }

    public enum EAmountBasis
    {
        NotSet = 1,
        Amount = 2,
        Percent = 3,
    }

    public enum EPriceBasis
    {
        Original = 1,
        Discount = 2,
        Custom = 3,
    }

    public enum EAwardState
    {
        AwaitConfirm = 1,
        Rejected = 2,
        AwaitGrant = 3,
        Granted = 4,
    }

    public enum ETimeFilterUnit
    {
        Today = 1,
        Yestoday = 2,
        Week = 3,
        Month = 4,
        LastWeek = 5,
        LastMonth = 6,
    }

    public enum ECheckSense
    {
        MchRegister = 1,
        MchResetPwd = 2,
        EmpResetPwd = 3,
        StoreReset = 4,
        StoreReqDisPerm = 5,
        MchBindBankCard = 6,
        SysVerifyCode = 7,
    }

    public enum EItemType
    {
        Normal = 1,
        Virtual = 2,
        // Client names: goods are product type 1, services type 2 (ServiceDetailViewModel saves ProductType = 2).
        Prod = 1,
        /// <summary>
        /// With these aliases, Enum.GetNames and Enum.GetValues return four entries for two
        /// numbers, so any list built from this enum shows duplicates.
        /// </summary>
        Service = 2,
    }

    /// <summary>
    /// The values are bits (1, 2, 4), but the enum has no [Flags] attribute. StoreCard_Open = 3 is
    /// StoredValue | Discount (1 | 2), and StoreCard_StoreUsed and CashCard_CashUsed equal
    /// StoredValue and Discount. Test a bit with &amp;; for example, StoreCard_Open &amp;
    /// StoredValue = 1.
    /// </summary>
    public enum ECardFlag
    {
        StoredValue = 1,
        Discount = 2,
        Charge = 4,
        // Client names: a stored-value card, the same with the opening discount, and a non-stored discount card.
        StoreCard_StoreUsed = 1,
        StoreCard_Open = 3,
        CashCard_CashUsed = 2
    }

    /// <summary>
    /// The card flags of the stored-value cards that the app shows: StoredValue, and StoredValue with Discount.
    /// </summary>
    public enum ECardViewFlag
    {
        /// <summary>
        /// These equal ECardFlag.StoredValue (1) and ECardFlag.StoreCard_Open (3) only by number,
        /// so move values between the two enums with an int cast.
        /// </summary>
        EntityNotBind = 1,
        EntityBound = 3
    }
}

namespace CallaLio.Service.AutoGen.Prod {
    /// <summary>
    /// Same numbers as the root and Obravan copies; keep all four in step.
    /// </summary>
    public enum EReviewState
    {
        NotSet = 0,
        Awaiting = 1,
        Reject = 2,
        Pass =3,
        Confirm = 4,
        Abort = 5
    }

    public enum EAmountBasis
    {
        NotSet = 1,
        Amount = 2,
        Percent = 3,
    }

    public enum EAwardState
    {
        AwaitConfirm = 1,
        Rejected = 2,
        AwaitGrant = 3,
        Granted = 4,
    }

    public enum EShelveState
    {
        InWarehouse = 1,
        ShelveDown = 2,
        ShelveOn = 3,
        Incorrect = 4
    }

    public enum EPriceBasis
    {
        Original = 1,
        Discount = 2,
        Custom = 3,
    }

    public enum ETimeFilterUnit
    {
        Today = 1,
        Yestoday = 2,
        Week = 3,
        Month = 4,
        LastWeek = 5,
        LastMonth = 6,
    }

    public enum ECheckSense
    {
        MchRegister = 1,
        MchResetPwd = 2,
        EmpResetPwd = 3,
        StoreReset = 4,
        StoreReqDisPerm = 5,
        MchBindBankCard = 6,
    }

    public enum EItemType
    {
        Normal = 1,
        Virtual = 2,
    }

    public enum ESettingBasis
    {
        None = 1,
        Global = 2,
        Custom = 3,
    }

    /// <summary>
    /// Each method is a power of two up to 64, so several fit in one int; for example, Cash |
    /// CusCard = 33. Without [Flags], ToString of 33 prints "33" instead of the member names.
    /// Report's EPayFlag uses the same numbers, so keep both in step.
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

namespace CallaLio.Service.AutoGen.Report {
    public enum EReviewState
    {
        NotSet = 0,
        Awaiting = 1,
        Reject = 2,
        Pass =3,
        Confirm = 4,
        Abort = 5
    }

    public enum EAmountBasis
    {
        NotSet = 1,
        Amount = 2,
        Percent = 3,
    }

    public enum EAwardState
    {
        AwaitConfirm = 1,
        Rejected = 2,
        AwaitGrant = 3,
        Granted = 4,
    }

    public enum EShelveState
    {
        InWarehouse = 1,
        ShelveDown = 2,
        ShelveOn = 3,
        Incorrect = 4
    }

    public enum EPriceBasis
    {
        Original = 1,
        Discount = 2,
        Custom = 3,
    }

    public enum ETimeFilterUnit
    {
        Today = 1,
        Yestoday = 2,
        Week = 3,
        Month = 4,
        LastWeek = 5,
        LastMonth = 6,
    }

    public enum ECheckSense
    {
        MchRegister = 1,
        MchResetPwd = 2,
        EmpResetPwd = 3,
        StoreReset = 4,
        StoreReqDisPerm = 5,
        MchBindBankCard = 6,
    }

    public enum EItemType
    {
        Normal = 1,
        Virtual = 2,
    }

    public enum ESettingBasis
    {
        None = 1,
        Global = 2,
        Custom = 3,
    }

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
