namespace CallaLio.Client.Models.Login
{
    /// <summary>
    /// 店铺基本信息
    /// </summary>
    public class BaseStoreInfo
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string StoreCode { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// 门店状态
        /// -1即将过期，0已过期，1正常
        /// </summary>
        public int StoreState { get; set; }

    }
}
