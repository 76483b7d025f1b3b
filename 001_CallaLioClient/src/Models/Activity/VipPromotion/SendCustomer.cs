using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Activity.VipPromotion
{
    /// <summary>
    /// 层级客户分类（待推送客户信息）
    /// </summary>
    public class SendCustomer : BindableBase
    {
        /// <summary>
        /// 手机卡Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        private int _sortNumber;
        /// <summary>
        /// Only SortNumber notifies, so views that renumber rows update without a rebind.
        /// </summary>
        public int SortNumber
        {
            get { return _sortNumber; }
            set { SetProperty(ref _sortNumber, value); }
        }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string VTypeName { get; set; }

        /// <summary>
        /// 类型名称首字母
        /// </summary>
        public string FirstLetters { get; set; }

        /// <summary>
        /// 会员卡类型（1：储值卡，2：折扣卡，3：礼金卡）
        /// </summary>
        public string VCategory { get; set; }

        /// <summary>
        /// 会员数量
        /// </summary>
        public int MemberAmount { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Phones { get; set; }
    }
}
