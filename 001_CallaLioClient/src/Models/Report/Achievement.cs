/*
 * Report row models: an employee's summed achievement and commission, the per-order detail behind
 * it, and a pay type code with its label. The detail row derives its display labels from integer
 * codes.
 */
using System;

namespace CallaLio.Client.Models.Report
{
    public class Achievement
    {
        public int Id { get; set; }

        public int SortNumber { get; set; }

        public string EmpName { get; set; }

        public int EmpId { get; set; }

        public string PostName { get; set; }

        public int SumAmount { get; set; }

        public decimal SumAchievement { get; set; }

        public decimal SumCommission { get; set; }
    }

    public class AchievementDetail
    {
        public int SortNumber { get; set; }

        public string OrderNumber { get; set; }

        public string CreateTime { get; set; }

        public int BuyerType { get; set; }

        public string CustomerType
        {
            get
            {
                // Maps the buyer code to a label: 3 and 1 have labels, and any other value,
                // including 0 or 2, shows "-".
                switch (BuyerType)
                {
                    case 3:
                        return "会员";
                    case 1:
                        return "散客";
                    default:
                        return "-";
                }
            }
        }

        public string Phone { get; set; }

        public string Name { get; set; }

        public string Content { get; set; }

        public int OrderType { get; set; }

        public string OrderTypeDes
        {
            get
            {
                // Only codes 1, 3, 4 and 5 have labels, so 2 or anything else shows "-". This
                // numbering differs from CashIncome.IncomeKind, which puts the same recharge label
                // on 2.
                switch (OrderType)
                {
                    case 3:
                        return "会员充值";
                    case 4:
                        return "会员开卡";
                    case 5:
                        return "销售次卡";
                    case 1:
                        return "销售商品、服务";
                    default:
                        return "-";
                }
            }
        }

        public int Amount { get; set; }

        public decimal Achievement { get; set; }

        public decimal Commission { get; set; }

        public string Cashier { get; set; }

    }

    public class PayType
    {
        public string Des { get; set; }

        public int Type { get; set; }
    }
}
