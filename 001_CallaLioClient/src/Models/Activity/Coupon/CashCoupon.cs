using System;

namespace CallaLio.Client.Models.Activity.Coupon
{
    /// <summary>
    /// 现金券
    /// </summary>
    public class CashCoupon
    {
        /// <summary>
        /// Also listed in Prize.CashCoupons, where choosing one makes its Title the prize name.
        /// </summary>
        public int Id { get; set; }
        public int SortNumber { get; set; }

        /// <summary>
        /// 代金券名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 终止时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string ValidityPeriod { get; set; }

        /// <summary>
        /// 发放数量
        /// </summary>
        public int PublishAmount { get; set; }

        /// <summary>
        /// 已领取数量
        /// </summary>
        public int ReceiveAmount { get; set; }

        /// <summary>
        /// 剩余数量
        /// </summary>
        public int RemainAmount { get; set; }

        /// <summary>
        /// 未使用数量：已领取 - 已使用
        /// </summary>
        public int UnUsedAmount { get; set; }

        /// <summary>
        /// 领取时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// CreateTimeDes and StateDes are display text supplied alongside the raw values, not
        /// computed from them.
        /// </summary>
        public string CreateTimeDes { get; set; }
        /// <summary>
        /// 代金券面额
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 现金券状态
        /// </summary>
        public int State { get; set; }
        public string StateDes { get; set; }

        /// <summary>
        /// 活动是否可以编辑删除
        /// </summary>
        public bool IsCanEdit { get; set; }

        /// <summary>
        /// Separate from IsCanEdit, so a coupon can be stoppable without being editable.
        /// </summary>
        public bool IsCanStop { get; set; }
    }

    /// <summary>
    /// Pairs a display label with a coupon state value.
    /// </summary>
    public class CashCpState
    {
        public string Des { get; set; }
        public Service.AutoGen.Obravan.ECouponState State { get; set; }
    }
}
