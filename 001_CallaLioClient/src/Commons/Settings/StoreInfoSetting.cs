namespace CallaLio.Client.Commons.Settings
{
    /// <summary>
    /// Process-wide static state for the current store and login. Every value stays at its type
    /// default until it is set, so an unset string is null.
    /// </summary>
    public class StoreInfoSetting
    {
        /// <summary>
        /// 店铺编号
        /// </summary>
        public static string StoreCode { get; set; }

        /// <summary>
        /// 钱包编号
        /// </summary>
        public static string WalletId { get; set; }

        public static string StoreName
        { get; set; }
        public static int StoreState { get; set; }

        public static string BossPhone { get; set; }

        public static string LoginPhone { get; set; }

        /// <summary>
        /// 是否操作折扣
        /// </summary>
        public static bool IsCanDiscount { get; set; }

        /// <summary>
        /// 是否是店员
        /// </summary>
        public static bool IsAdmin { get; set; }

        /// <summary>
        /// 登录人的ID
        /// </summary>
        public static int LoginEmpId { get; set; }

        /// <summary>
        /// 登录者姓名
        /// </summary>
        public static string LoginEmpName { get; set; }

        /// <summary>
        /// 是否设置短信金额消息提示
        /// </summary>
        public static bool MsgAmountNoTip { get; set; }

        /// <summary>
        /// 店铺地址
        /// </summary>
        public static string StoreAddress { get; set; }

        /// <summary>
        /// 是否开启多个收银
        /// </summary>
        public static bool IsAreaCashier { get; set; }

        /// <summary>
        /// 是否清洗第一条保存的信息
        /// </summary>
        public static bool IsAutoClean { get; set; }

        /// <summary>
        /// 是否官方
        /// </summary>
        public static bool IsOfficial { get; set; }

        /// <summary>
        /// 剩余天数
        /// </summary>
        public static int RemainDays { get; set; }


    }
}
