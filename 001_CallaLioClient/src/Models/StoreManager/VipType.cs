/*
 * Bindable member-card type with notifying name, order, type, price, discount and checked fields.
 * DiscountDes is a description built from Type and Discount on each read. IsStoreCard, Id and
 * FirstLetters are plain properties.
 */
using System;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 会员类型信息
    /// </summary>
    public class VipType : BindableBase
    {
        /// <summary>
        /// 会员类型ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 排序编号
        /// </summary>
        private int _orderNumber;
        public int OrderNumber
        {
            get { return _orderNumber; }
            set { SetProperty(ref _orderNumber, value); }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// 首字母
        /// </summary>
        public string FirstLetters { get; set; }

        /// <summary>
        /// 类型（1：充值卡，2：折扣卡，3：送礼卡）
        /// </summary>
        private int _type;
        public int Type
        {
            get { return _type; }
            set { SetProperty(ref _type, value); }
        }

        /// <summary>
        /// 价格
        /// </summary>
        private decimal _price;
        public decimal Price
        {
            get { return _price; }
            set { SetProperty(ref _price, value); }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        private decimal _discount;
        public decimal Discount
        {
            get { return _discount; }
            set { SetProperty(ref _discount, value); }
        }

        /// <summary>
        /// 折扣描述
        /// </summary>
        private string _discountDes;
        /// <summary>
        /// DiscountDes has no setter and is recomputed every time it is read; the Type and Discount
        /// setters raise notifications only under their own names.
        /// </summary>
        public string DiscountDes
        {
            get
            {
                // Type 2 with Discount 8.5 yields 开卡享折扣8.5折; decimal keeps its scale, so a
                // Discount of 8.50 prints as 8.50.
                if (this.Type == 2)
                {
                    return string.Format("开卡享折扣{0}折", this.Discount);
                }
                else if (this.Type == 3)
                {
                    // Type 3 reuses Discount as the gift amount: Discount 100 yields 开卡送礼金100元.
                    return string.Format("开卡送礼金{0}元", this.Discount);
                }
                // Any other Type, including 1 and the default 0, gives an empty description.
                return string.Empty;
            }
        }

        /// <summary>
        /// 绑定门店专属卡
        /// </summary>
        public bool IsStoreCard { get; set; }

        /// <summary>
        /// 是否已选
        /// </summary>
        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }
    }
}
