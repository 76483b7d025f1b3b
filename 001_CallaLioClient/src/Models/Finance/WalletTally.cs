using System;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Date;

namespace CallaLio.Client.Models.Finance
{
    /// <summary>
    /// One wallet entry, either income or expense, by IsIncome.
    /// </summary>
    public class WalletTally : BindableBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Read-only text for the UI, rebuilt from CreateTime on every read. It raises no change
        /// notice of its own when CreateTime changes.
        /// </summary>
        public string CreateTimeDes
        {
            get { return DateTimeConverer.DateTimeToLongString(CreateTime); }
        }

        /// <summary>
        /// 账目金额
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// 账目说明
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 是否为收入
        /// true 收入
        /// false 支出
        /// </summary>
        public bool IsIncome { get; set; }
    }
}
