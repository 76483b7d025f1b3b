namespace CallaLio.Client.Models.Activity.MsgPromotion
{
    /// <summary>
    /// 短信包（优惠短信包信息）
    /// </summary>
    public class MsgPackage
    {
        public int Id { get; set; }

        /// <summary>
        /// 短信数量
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 短信包价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            // The name is derived from Count only. Example: Count 500 gives "500条短信包".
            get { return string.Format("{0}条短信包", this.Count); }
        }
    }
}
