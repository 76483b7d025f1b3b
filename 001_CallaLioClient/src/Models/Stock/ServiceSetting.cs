using System.Collections.ObjectModel;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 服务消耗材料设置
    /// </summary>
    public class ServiceSetting
    {
        /// <summary>
        /// New settings start enabled with an empty goods list.
        /// </summary>
        public ServiceSetting()
        {
            IsUsing = true;
            SettedGoodses = new ObservableCollection<SGoods>();
        }

        /// <summary>
        /// 服务Id
        /// </summary>
        public int ServiceId { get; set; }

        /// <summary>
        /// 服务名称
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsUsing { get; set; }

        /// <summary>
        /// 已设置的商品
        /// </summary>
        public ObservableCollection<SGoods> SettedGoodses { get; set; }
    }

    /// <summary>
    /// 设置消耗材料的商品信息
    /// </summary>
    public class SGoods : BindableBase
    {
        /// <summary>
        /// FirstLetters starts as an empty string rather than null, so string operations on it,
        /// such as pinyin filtering, do not throw before it is filled.
        /// </summary>
        public SGoods()
        {
            FirstLetters = string.Empty;
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 商品首拼音
        /// </summary>
        public string FirstLetters { get; set; }

        /// <summary>
        /// 排序编号
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 商品售价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 类别Id
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 计量单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 计量单位Id
        /// </summary>
        public int UnitId { get; set; }

        /// <summary>
        /// 单票标识
        /// </summary>
        public string Bulk { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 预警值
        /// </summary>
        public int WarningAmount { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public int StockAmount { get; set; }

        /// <summary>
        /// 支付方式（文本）
        /// </summary>
        public string VipPayType { get; set; }

        /// <summary>
        /// 支付方式（数字，1:现金支付;2:会员卡支付）
        /// </summary>
        public int VPayType { get; set; }

        /// <summary>
        /// 是否可以出售
        /// </summary>
        public bool CanSale { get; set; }

        /// <summary>
        /// 建卡日期
        /// </summary>
        public string StockTime { get; set; }

        /// <summary>
        /// 有效日期
        /// </summary>
        public string ExpiryTime { get; set; }

        /// <summary>
        /// 售卖数量
        /// </summary>
        public int ExpiryAmount { get; set; }

        /// <summary>
        /// 耗损数量
        /// </summary>
        public int ScrapAmount { get; set; }

        /// <summary>
        /// 经办人名称
        /// </summary>
        public string ScrapEmp { get; set; }

        /// <summary>
        /// 用量
        /// </summary>
        private int _dosage;
        /// <summary>
        /// Dosage raises a change notification so an edited usage amount shows at once.
        /// </summary>
        public int Dosage
        {
            get { return _dosage; }
            set { SetProperty(ref _dosage, value); }
        }

        /// <summary>
        /// 剂量Id
        /// </summary>
        public int DosageId { get; set; }

        /// <summary>
        /// 是否已删除（手动删除，用于删除已保存的服务商品后页面记录变化已保存）
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 选择状态
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// IsChecked is selection state for goods lists and notifies bound checkboxes.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }
    }
}
