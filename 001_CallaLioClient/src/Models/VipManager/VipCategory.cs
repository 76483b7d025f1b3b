namespace CallaLio.Client.Models.VipManager
{
    /// <summary>
    /// 会员种类
    /// </summary>
    public class VipCategory
    {
        /// <summary>
        /// 种类
        /// 会员卡，次卡
        /// </summary>
        public int Category { get; set; }

        /// <summary>
        /// 种类名称
        /// </summary>
        public string CategoryName 
        {
            // 0 maps to 会员卡 and 1 to 次卡; any other value gives an empty string.
            get 
            {
                if (Category == 0)
                {
                    return "会员卡";
                }else if (Category == 1)
                {
                    return "次卡";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 类型Id
        /// </summary>
        public int TypeId { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        private string _name;
        /// <summary>
        /// A plain wrapper around _name, with no change notification.
        /// </summary>
        public string TypeName 
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 首字母缩写
        /// </summary>
        public string FirstLetters { get; set; }

        /// <summary>
        /// 充值卡的价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 折扣描述
        /// </summary>
        public string DiscountDes { get; set; }
    }
}
