/*
 * Per-member-type price row for binding, in which VipPrice and CustomPrice notify on change while
 * the type fields and Discount are plain values; nothing here derives a price from Discount.
 */
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 会员类型价格信息
    /// </summary>
    public class SGVipPrice : BindableBase
    {
        /// <summary>
        /// 会员类型Id
        /// </summary>
        public int VipTypeId { get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string VipTypeName { get; set; }

        /// <summary>
        /// 会员价格
        /// </summary>
        private decimal _vipPrice;
        public decimal VipPrice
        {
            get { return _vipPrice; }
            set { SetProperty(ref _vipPrice, value); }
        }

        /// <summary>
        /// 自定义价格
        /// </summary>
        private decimal _customPrice;
        /// <summary>
        /// CustomPrice is stored independently of VipPrice; editing one leaves the other unchanged.
        /// </summary>
        public decimal CustomPrice
        {
            get { return _customPrice; }
            set { SetProperty(ref _customPrice, value); }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount { get; set; }
    }
}
