namespace CallaLio.Client.Models.Activity.MsgPromotion
{
    /// <summary>
    /// 短信购买记录
    /// </summary>
    public class MsgBuyRecord
    {
        /// <summary>
        /// 购买时间
        /// </summary>
        public string BuyDate { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public int BuyAmount { get; set; }

        /// <summary>
        /// 剩余数量
        /// </summary>
        public int RemainAmount { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayType { get; set; }

        /// <summary>
        /// 在线交易付款人
        /// </summary>
        public string UserName { get; set; }
    }
}
