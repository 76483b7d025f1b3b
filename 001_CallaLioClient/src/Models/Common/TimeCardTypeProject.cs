/*
 * Describes one item on a time card and how many uses are opened for it, with its original price,
 * card price and the resulting totals. Setting Amount also recomputes SumPrice from Amount and
 * Price, while Price, TimeCardPrice and SumMoney are stored as given.
 */
using System;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Common
{
    /// <summary>
    /// 充值次卡，项目
    /// </summary>
    public class TimeCardTypeProject:BindableBase
    {
        /// <summary>
        /// 时段卡项目表的自增Id
        /// </summary>
        public int CardItemId { get; set; }

        /// <summary>
        /// 充值卡Id
        /// </summary>
        public int CardId { get; set; }

        /// <summary>
        /// 充值次卡项目Id
        /// </summary>
        public int TypeId { get; set; }

        /// <summary>
        /// 类型
        ///商品（1023002）
        ///项目（1023000）
        ///服务费（1023001）
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal Price { get; set; }

        private decimal _timeCardPrice;
        /// <summary>
        /// 次卡价格
        /// </summary>
        public decimal TimeCardPrice 
        {
            get { return _timeCardPrice; }
            set { SetProperty(ref _timeCardPrice, value); }
        }

        /// <summary>
        /// 已开通次数
        /// </summary>
        public int LoadedAmount { get; set; }

        private int _amount;
        /// <summary>
        /// 总开通数
        /// </summary>
        public int Amount 
        {
            get { return _amount; }
            set 
            { 
                SetProperty(ref _amount, value);
                // Reads back the Amount just stored and multiplies it by Price, rounded to two
                // decimals, so Price 12.5 and Amount 3 give 37.5. Price has no setter logic, so
                // Price must be assigned before Amount; a later Price change leaves SumPrice stale
                // until Amount is set again.
                SumPrice = Math.Round(((decimal)Amount * Price), 2);
            }
        }

        private decimal _sumMoney;
        /// <summary>
        /// 会员充值金额
        /// </summary>
        public decimal SumMoney 
        {
            get { return _sumMoney; }
            set { SetProperty(ref _sumMoney, value); }
        }

        /// <summary>
        /// A direct assignment to SumPrice lasts only until the next Amount assignment overwrites
        /// it.
        /// </summary>
        private decimal _sumPrice;
        /// <summary>
        /// 计算得出的总价格,
        /// 计算规则,总次数X原价
        /// </summary>
        public decimal SumPrice
        {
            get { return _sumPrice; }
            set { SetProperty(ref _sumPrice, value); }
        }

        private bool _isChecked;
        /// <summary>
        /// 选中状态
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }

       
        /// <summary>
        /// IsDeleted and IsChecked are flags for the view; nothing in this class reads them.
        /// </summary>
        private bool _isDeleted;
        public bool IsDeleted 
        {
            get { return _isDeleted; }
            set { SetProperty(ref _isDeleted, value); }
        }
        
    }
}
