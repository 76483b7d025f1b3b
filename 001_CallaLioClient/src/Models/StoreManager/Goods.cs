/*
 * Bindable goods entry for selection lists and editing. Checked state, order number, name, price
 * and the two setting codes raise notifications, while Id and FirstLetters do not.
 */
namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 商品信息
    /// </summary>
    public class Goods : Bases.BindableBase
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 是否已选
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// IsChecked notifies, so toggling it from code updates a bound check box.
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
        /// Price is a decimal, so currency values keep exact cents without binary rounding.
        /// </summary>
        public decimal Price
        {
            get { return _price; }
            set { SetProperty(ref _price, value); }
        }

        /// <summary>
        /// 提成设置（1：与服务一致，2：自定义，3：无提成）
        /// </summary>
        private int _commissionSetting;
        /// <summary>
        /// Both coded ints default to 0, which is none of the listed codes, until a value is
        /// assigned.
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
        /// VipPiceType is the public name over the _vipPriceType field; bindings must use the
        /// property name as spelled.
        /// </summary>
        public int VipPiceType
        {
            get { return _vipPriceType; }
            set { SetProperty(ref _vipPriceType, value); }
        }
    }
}
