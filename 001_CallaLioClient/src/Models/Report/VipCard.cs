/*
 * Member card report rows: a per-card summary of stored, gift and consumed money with the balance,
 * and a per-transaction detail row.
 */
namespace CallaLio.Client.Models.Report
{
    public class VipCard
    {
        public string Name { get; set; }

        public decimal StoreMoney { get; set; }

        public decimal PresentMoney { get; set; }

        public decimal ConsumeMoney { get; set; }

        public decimal Balance { get; set; }
    }

    public class VipDetail
    {
        public int SortNumber { get; set; }

        public string OrderNumber { get; set; }

        public string OrderTimeDes { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string DealType { get; set; }

        public string VName { get; set; }

        /// <summary>
        /// Money and Amount are strings, so callers fill them already formatted. They cannot be
        /// summed or sorted numerically as they stand.
        /// </summary>
        public string Money { get; set; }

        public string Amount { get; set; }

        public string Cashier { get; set; }
        
    }
}
