/*
 * Plain data holder for one card order line: recharge and gift amounts, balance, actual cost and
 * text descriptions, with no logic of its own.
 */
namespace CallaLio.Client.Models.Order
{
    public class CardORDetail
    {
        public string ConsumeName { get; set; }

        public string DiscountDes { get; set; }

        public string PresentProjects { get; set; }

        public decimal RechargeMoney { get; set; }

        public decimal PresentMoney { get; set; }
        
        public decimal Balance { get; set; }

        public decimal ActualCost { get; set; }

        public string EffectiveDaysDes { get; set; }

        public string ComEmpDes { get; set; }
    }
}
