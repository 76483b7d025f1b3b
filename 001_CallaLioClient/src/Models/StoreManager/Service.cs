/*
 * Bindable service entry with the same shape as Goods. Checked state, order number, name, price
 * and two coded settings raise notifications, while Id and FirstLetters are plain.
 */
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 服务信息
    /// </summary>
    public class Service : BindableBase
    {
        /// <summary>
        /// 服务ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 是否已选
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// IsChecked notifies, so a selection made from code shows on a bound check box.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }

        /// <summary>
        /// 商品首拼音
        /// </summary>
        public string FirstLetters { get; set; }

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
        /// 价格
        /// </summary>
        private decimal _price;
        /// <summary>
        /// Price is a decimal, so service prices keep exact cents.
        /// </summary>
        public decimal Price
        {
            get { return _price; }
            set { SetProperty(ref _price, value); }
        }

        /// <summary>
        /// 提成设置（1：无提成，2：自定义）
        /// </summary>
        private int _commissionSetting;
        /// <summary>
        /// CommissionSetting and VipPiceType are unvalidated ints that start at 0, outside their
        /// listed codes, until assigned.
        /// </summary>
        public int CommissionSetting
        {
            get { return _commissionSetting; }
            set { SetProperty(ref _commissionSetting, value); }
        }

        /// <summary>
        /// 会员价格类型（1：原价，2：会员价）
        /// </summary>
        private int _vipPriceType;
        /// <summary>
        /// VipPiceType fronts _vipPriceType; bindings need the property name as spelled.
        /// </summary>
        public int VipPiceType
        {
            get { return _vipPriceType; }
            set { SetProperty(ref _vipPriceType, value); }
        }
    }
}
