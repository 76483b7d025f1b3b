/*
 * Builds the data for the detail dialog of a card order. The constructor keeps the order, and
 * InitProperties picks a branch by OrderSource: member card opening, member recharge or timed card
 * opening. Each branch looks up the card holder by phone, posts one request for the card record
 * and copies that record into a single CardORDetail through CardRecordToCardORDetail. The header
 * text and colour follow OrderState. The detail row is added to OrderProjects in every case, so
 * the view always gets exactly one row; it holds only defaults when the order is null, its source
 * matches no branch or the request returns no data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Models.Order;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;

namespace CallaLio.Client.ViewModels.Order
{
    public class CardORViewModel : BindableBase
    {
        public string Title { get; set; }

        /// <summary>
        /// Set only for cancelled and sold-out orders; for any other state HeadTitle and
        /// HeadForeground keep their earlier values, which are null on a new instance.
        /// </summary>
        public string HeadTitle { get; set; }

        public string HeadForeground { get; set; }

        public string Remarks { get; set; }

        /// <summary>
        /// 入账单
        /// </summary>
        public StoreOrder StoreOrder { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public VipMember VipMember { get; set; }

        public ObservableCollection<CardORDetail> OrderProjects { get; set; }

        /// <summary>
        /// Set to true in InitProperties and cleared only by the timed card branch, so an order
        /// from any other source counts as a member order.
        /// </summary>
        public bool IsVipOrder { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="storeOrder"></param>
        public CardORViewModel(StoreOrder storeOrder)
        {
            // Must be assigned before InitProperties runs, because every branch there reads the
            // order.
            StoreOrder = storeOrder;

            InitProperties();
        }

        private void InitProperties()
        {
            OrderProjects = new ObservableCollection<CardORDetail>();

            // Created before the branches so it can be added at the end even when no branch fills
            // it.
            var orderDetail = new CardORDetail();

            //订单是否是会员
            IsVipOrder = true;

            if (StoreOrder != null)
            {
                //订单状态
                if (StoreOrder.OrderState == (int)OrderState.Cancelled)
                {
                    HeadTitle = "已取消";
                    HeadForeground = "#999999";
                }
                else if (StoreOrder.OrderState == (int)OrderState.SoldOut)
                {
                    HeadTitle = "已收款";
                    HeadForeground = "#2C353A";
                }

                string apiPath;
                Dictionary<string, string> apiParameters;

                //订单来源
                //会员开卡
                if (StoreOrder.OrderSource == (int)UseFilterType.OpenCard)
                {
                    // The lookup is by phone; when it finds nothing, DiscountDes keeps the "-" set
                    // below.
                    VipMember = DomainDataHelper.SearchVipInfo(StoreOrder.Phone);

                    Title = "订单详情（会员开卡）";
                    orderDetail.ConsumeName = "会员开卡";
                    orderDetail.DiscountDes = "-";

                    // A Disocunt of 0 or 10 shows the gift-money text; any other value, such as 8,
                    // shows the discount text.
                    if (VipMember != null)
                    {
                        //显示折扣或者礼金
                        orderDetail.DiscountDes = (VipMember.Disocunt == 0 || VipMember.Disocunt == 10) ? "开卡送礼金" : "开卡享折扣";
                    }

                    //开卡信息
                    apiPath = "card.findRecord";
                    // The same endpoint serves the timed card branch, which sends cardType "2,3,4"
                    // instead of "1".
                    apiParameters = new Dictionary<string, string> {
                        { "storeCode", StoreInfoSetting.StoreCode },
                        { "cardType", "1" },
                        { "orderNo", StoreOrder.OrderNumber }
                    };

                    // With isVip true and isRecharge false, CardRecordToCardORDetail takes
                    // RechargeMoney from InitialValue, PresentMoney from PresentAmount and Balance
                    // from ChargeBalance; an ExpiresTime of -1 shows as permanent and 30 shows as
                    // "30天".
                    var response = StandApi.SinglePost<SCardRecord>(apiPath, apiParameters);
                    // With no data, the detail keeps only its name and discount text, and Remarks
                    // stays unset.
                    if (response.Data != null)
                    {
                        //转换为单据详情
                        CardRecordToCardORDetail(response.Data, orderDetail, true, false);

                        //备注
                        Remarks = response.Data.Remark;
                    }
                }
                //会员充值
                else if (StoreOrder.OrderSource == (int)UseFilterType.MemberRecharge)
                {
                    VipMember = DomainDataHelper.SearchVipInfo(StoreOrder.Phone);

                    Title = "订单详情（会员充值）";
                    orderDetail.ConsumeName = "会员充值";
                    orderDetail.DiscountDes = "-";

                    // The recharge branch reuses the card opening discount texts.
                    if (VipMember != null)
                    {
                        //显示折扣或者礼金
                        orderDetail.DiscountDes = (VipMember.Disocunt == 0 || VipMember.Disocunt == 10) ? "开卡送礼金" : "开卡享折扣";
                    }

                    //充值detail
                    apiPath = "card.findRechargeRecord";
                    // Unlike the opening query, this one sends no cardType.
                    apiParameters = new Dictionary<string, string> {
                        { "storeCode", StoreInfoSetting.StoreCode },
                        { "orderNo", StoreOrder.OrderNumber }
                    };
                    var response = StandApi.SinglePost<SCardRecord>(apiPath, apiParameters);
                    // Passing isRecharge true makes RechargeMoney come from ChargeAmount instead
                    // of InitialValue.
                    if (response.Data != null)
                    {
                        //转换为单据详情
                        CardRecordToCardORDetail(response.Data, orderDetail, true, true);

                        //备注
                        Remarks = response.Data.Remark;
                    }
                }
                //次卡开卡
                else if (StoreOrder.OrderSource == (int)UseFilterType.WorkNumber)
                {
                    // Timed cards are looked up with SearchCardBaseInfo, and DiscountDes is not
                    // set in this branch.
                    VipMember = DomainDataHelper.SearchCardBaseInfo(StoreOrder.Phone);

                    Title = "订单详情（次卡开卡）";
                    orderDetail.ConsumeName = "次卡开卡";

                    IsVipOrder = false;

                    //次卡开卡信息
                    apiPath = "card.findRecord";
                    apiParameters = new Dictionary<string, string> {
                        { "storeCode", StoreInfoSetting.StoreCode },
                        { "cardType", "2,3,4" },
                        { "orderNo", StoreOrder.OrderNumber }
                    };
                    // With isVip false, the mapping takes PresentMoney from TotalAmount and
                    // Balance from InitialValue, the same field that fills RechargeMoney.
                    var response = StandApi.SinglePost<SCardRecord>(apiPath, apiParameters);
                    if (response.Data != null)
                    {
                        //转换为单据详情
                        CardRecordToCardORDetail(response.Data, orderDetail, false, false);

                        //备注
                        Remarks = response.Data.Remark;
                    }
                }
            }

            // OrderProjects is replaced on each InitProperties call, so this row is its only item.
            OrderProjects.Add(orderDetail);
        }

        /// <summary>
        /// 转换为单据详情
        /// </summary>
        /// <param name="cardRecord"></param>
        /// <param name="orderDetail"></param>
        /// <param name="isVip">是否 是会员</param>
        /// <param name="isRecharge">是否 是充值</param>
        private void CardRecordToCardORDetail(SCardRecord cardRecord, CardORDetail orderDetail, bool isVip, bool isRecharge)
        {
            //赠送项目
            orderDetail.PresentProjects = cardRecord.PresentItems;
            //充值金额
            orderDetail.RechargeMoney = isRecharge ? DbDecimalConverter.ToDecimalData(cardRecord.ChargeAmount) : DbDecimalConverter.ToDecimalData(cardRecord.InitialValue);
            //开卡赠送
            orderDetail.PresentMoney = isVip ? DbDecimalConverter.ToDecimalData(cardRecord.PresentAmount) : DbDecimalConverter.ToDecimalData(cardRecord.TotalAmount);
            //到账余额
            orderDetail.Balance = isVip ? DbDecimalConverter.ToDecimalData(cardRecord.ChargeBalance) : DbDecimalConverter.ToDecimalData(cardRecord.InitialValue);
            //实付金额
            orderDetail.ActualCost = DbDecimalConverter.ToDecimalData(cardRecord.FinalFee);
            //服务人员
            orderDetail.ComEmpDes = cardRecord.OpNmae;
            //有效期
            orderDetail.EffectiveDaysDes = cardRecord.ExpiresTime == -1 ? "永久有效" : string.Format(@"{0}天", cardRecord.ExpiresTime);

        }

    }
}
