/*
 * Holds one line of a checkout: what is being paid for, which time card it comes from, the
 * original and member prices, the quantity, the amounts before and after discount, and the
 * employees who earn commission on it. The quantity, money amounts, discount flag, commission text
 * and employee list notify bindings through SetProperty. The identifying and price fields are
 * plain auto-properties, so changing them later does not refresh a bound view. Nothing here
 * computes SumPrice, ActualSumCost or DiscountMoney from Amount and Price; each holds whatever the
 * caller assigns.
 */
using System;
using System.Collections.ObjectModel;
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.StoreManager;

namespace CallaLio.Client.Models.Cashier
{
    /// <summary>
    /// 结算项目
    /// </summary>
    public class OrderProject :BindableBase
    {
        private bool _isCanDiscount;
        /// <summary>
        /// 项目是否可以打折
        /// </summary>
        public bool IsCanDiscount
        {
            get { return _isCanDiscount; }
            set { SetProperty(ref _isCanDiscount, value); }
        }

        /// <summary>
        /// 时段卡Id
        /// </summary>
        public int CardId { get; set; }

        /// <summary>
        /// 所属时段卡名
        /// </summary>
        public string CardName { get; set; }

        /// <summary>
        /// 项目名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 项目类型
        /// </summary>
        public int PayType { get; set; }

        public int ItemType { get; set; }

        /// <summary>
        /// 项目Id
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 卡包中时段卡Id
        /// </summary>
        public int CardItemId { get; set; }

        /// <summary>
        /// 项目原价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal VipPrice { get; set; }

        private int _amount;
        /// <summary>
        /// 结算数量
        /// </summary>
        public int Amount 
        {
            get { return _amount; }
            set { SetProperty(ref _amount, value); }
        }

        private decimal _sumPrice;
        /// <summary>
        /// 总金额
        /// 优惠前所需支付的金额
        /// </summary>
        public decimal SumPrice
        {
            get { return _sumPrice; }
            set { SetProperty(ref _sumPrice, value); }
        }

        private decimal _actualSumCost;
        /// <summary>
        /// 实际支付的金额
        /// </summary>
        public decimal ActualSumCost
        {
            get { return _actualSumCost; }
            set { SetProperty(ref _actualSumCost, value); }
        }

        private decimal _discountMoney;
        /// <summary>
        /// 优惠的金额
        /// </summary>
        public decimal DiscountMoney 
        {
            get { return _discountMoney; }
            set { SetProperty(ref _discountMoney, value); }
        }

        /// <summary>
        /// 提成员工构建的提成描述
        /// </summary>
        private string _empCmsDes;
        public string EmpCmsDes
        {
            get { return _empCmsDes; }
            set { SetProperty(ref _empCmsDes, value); }
        }

        /// <summary>
        /// Builds the commission summary from CommissionEmps in list order as name(commission)
        /// pairs, rounding each commission to two decimals with Math.Round's default to-even rule.
        /// For A with 12.346 and B with 7.004 the result is A(12.35),B(7.00), and an empty list
        /// gives an empty string. The text is only returned, so a caller that wants it shown must
        /// assign it to EmpCmsDes.
        /// </summary>
        public string CombineCmsDes()
        {
            string tempStr = string.Empty;
            for (int i = 0; i< CommissionEmps.Count; i++)
            {
                // Every entry except the last gets a trailing comma, so the text never ends with
                // one.
                if (i < (CommissionEmps.Count - 1))
                {
                    tempStr = string.Format("{0}{1}({2}),", tempStr, CommissionEmps[i].Name, Math.Round(CommissionEmps[i].Commission,2));
                }else
                {
                    tempStr = string.Format("{0}{1}({2})", tempStr, CommissionEmps[i].Name, Math.Round(CommissionEmps[i].Commission,2)); 
                }
            }
            return tempStr;
        }

        private ObservableCollection<CommissionEmp> _commissionEmps;
        public ObservableCollection<CommissionEmp> CommissionEmps
        {
            get { return _commissionEmps; }
            set { SetProperty(ref _commissionEmps, value); }
        }

        public OrderProject()
        {
            _commissionEmps = new ObservableCollection<CommissionEmp>();
        }

    }
}
