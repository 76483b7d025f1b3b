/*
 * Shows the detail of an order whose payment flag marks member or count-card payment. The
 * constructor first resolves the member by the order's phone, trying SearchVipInfo and falling
 * back to SearchCardBaseInfo, because the item loading that follows uses that member's type name.
 * Items and totals are then loaded from order.getStoreOrder, and PayFlag picks the title and which
 * of the member-cost and card-count figures are shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons;
using CallaLio.Client.Commons.Settings;
using System.Windows.Threading;
using CallaLio.Client.Commons.Utils.Serializer;
using Microsoft.Win32;
using ThoughtWorks.QRCode.Codec;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.Cashier;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.Order;
using CallaLio.Client.ViewModels.Common;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Views.Cashier;
using CallaLio.Client.Views.Common;
using CallaLio.Client.Views.MainWindow;
using CallaLio.Client.ViewModels.MainWindow;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Client.Models.VipManager;

namespace CallaLio.Client.ViewModels.Order
{
    public class VipOrderDetailViewModel:BindableBase
    {
        public string Title { get; set; }
        public StoreOrder StoreOrder { get; set; }
        public VipMember VipMember { get; set; }
        public int TimeCardAmount { get; set; }
        public decimal VipCost { get; set; }
        public decimal SumDiscount { get; set; }
        public Visibility TimeCardAmountVisibility { get; set; }
        public Visibility VipCostVisibility { get; set; }

        public ObservableCollection<OrderProject> OrderProjects { get; set; }

        public VipOrderDetailViewModel(StoreOrder storeOrder)
        {
            StoreOrder = storeOrder;
            // With a null order no member is looked up, and InitProperties leaves an empty item
            // list with both figures visible.
            if (StoreOrder != null)
            {
                VipMember = DomainDataHelper.SearchVipInfo(storeOrder.Phone);
                if (VipMember == null)
                {
                    VipMember = DomainDataHelper.SearchCardBaseInfo(storeOrder.Phone);
                }
            }
            InitProperties();
        }

        private void InitProperties()
        {
            VipCostVisibility = Visibility.Visible;
            TimeCardAmountVisibility = Visibility.Visible;
            OrderProjects = new ObservableCollection<OrderProject>();

            if (StoreOrder != null)
            {
                SearchOrderDetails();
                // Flag 8 hides the card-count amount, 1024 hides the member cost, and 1032 shows
                // both. Any other value keeps both visible and leaves Title null.
                if (StoreOrder.PayFlag == 8)
                {
                    Title = "订单详情（会员）";
                    TimeCardAmountVisibility = Visibility.Collapsed;
                }
                else if (StoreOrder.PayFlag == 1032)
                {
                    Title = "订单详情（会员/次卡）";
                }
                else if (StoreOrder.PayFlag == 1024)
                {
                    Title = "订单详情（次卡）";
                    VipCostVisibility = Visibility.Collapsed;
                }
            }
        }

        private void SearchOrderDetails()
        {
            // mzl后台方法
            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"orderNo",StoreOrder.OrderNumber},
            };
            var response = StandApi.SinglePost<SComplexStoreOrder>("order.getStoreOrder", parameters);
            if (response.Data != null && response.Data.ErrCode == 0)
            {
                List<SOrderItem> orderItems = response.Data.Items;
                SStoreOrder storeOrder = response.Data.Extend;
                foreach (var item in orderItems)
                {
                    // Here VipPrice takes the item's FinalPrice rather than its UnitPrice, so
                    // SumPrice is the charged line total.
                    OrderProject project = new OrderProject()
                    {
                        Name = item.ItemName,
                        Price = DbDecimalConverter.ToDecimalData(item.UnitPrice),
                        VipPrice = DbDecimalConverter.ToDecimalData(item.FinalPrice),
                        Amount = item.Quantity,
                        CardName = item.CardName,
                        PayType = item.CardKind,
                        DiscountMoney = Math.Abs(DbDecimalConverter.ToDecimalData(item.AdjustAmount)),
                    };

                    project.SumPrice = Math.Round(project.Amount * project.VipPrice, 2);

                    // Items with card kind 0 show the member's type name in place of their own
                    // card name, but only when a member was found.
                    if (project.PayType == 0 && VipMember != null)
                    {
                        project.CardName = VipMember.VTypeName;
                    }

                    OrderProjects.Add(project);

                    if (item.Awards != null)
                    {
                        // Only name and commission value are copied, so these commissions carry no
                        // operator id or position.
                        foreach (var emp in item.Awards)
                        {
                            project.CommissionEmps.Add(new CommissionEmp()
                            {
                                Name = emp.OperatorName,
                                Commission = DbDecimalConverter.ToDecimalData(emp.AwardValue)
                            });
                        }
                        project.EmpCmsDes = project.CombineCmsDes();
                    }
                }

                if (storeOrder != null)
                {
                    StoreOrder.Remarks = storeOrder.Remark;
                    // The card deduction and final fee are added before conversion to a decimal.
                    VipCost = DbDecimalConverter.ToDecimalData(storeOrder.CardDisAmount + storeOrder.FinalFee);
                    // Compares the card-kind 0 items at their charged price with VipCost. For
                    // example, items of 2 × 50.00 and 1 × 30.00 give 130.00, and a VipCost of
                    // 110.00 leaves 20.00. Items of other card kinds are left out.
                    SumDiscount = Math.Round(
                        (OrderProjects.Where(p => p.PayType == 0).Sum(p => p.VipPrice * p.Amount)) - VipCost, 2);
                    // TimeCardAmount stays 0 when the order extension is missing or the call
                    // fails.
                    TimeCardAmount = storeOrder.CardDisTime;
                }
            }
        }
    }
}
