/*
 * Cash income report rows: a per-income-kind summary with count, sum and share, and a per-order
 * detail whose pay method label comes from a flag value.
 */
namespace CallaLio.Client.Models.Report
{
    public class CashIncome
    {
        public int SortNumber { get; set; }

        public int IncomeKind { get; set; }

        public string IncomeType
        {
            get
            {
                // IncomeKind 1 to 5 each have a label and anything else shows "-". The numbering
                // is its own: 2 here is recharge, while AchievementDetail uses 3 for it.
                switch (IncomeKind)
                {
                    case 2:
                        return "会员充值";
                    case 1:
                        return "会员开卡";
                    case 3:
                        return "销售次卡";
                    case 4:
                        return "销售商品";
                    case 5:
                        return "销售服务";
                    default:
                        return "-";
                }
            }            
        }

        public int Amount { get; set; }

        public decimal SumIncome { get; set; }

        public decimal Percent { get; set; }
    }

    public class CashIncomeDetail
    {
        public int SortNumber { get; set; }

        public string OrderNumber { get; set; }

        public string OrderTimeDes { get; set; }

        public string Content { get; set; }

        public int PayFlag { get; set; }

        public string PayType
        {
            get
            {
                // Flags are compared by equality, not as bits, so a combined value such as 96 (32
                // | 64), or 0, falls through to "-".
                if (PayFlag == 32)
                {
                    return "现金";
                }
                else if (PayFlag == 64)
                {
                    return "刷卡";
                }
                else if (PayFlag == 128)
                {
                    return "扫码";
                }
                else
                    return "-";
            }
        }

        public decimal Money { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string Sex { get; set; }

        public string Cashier { get; set; }
    }
}
