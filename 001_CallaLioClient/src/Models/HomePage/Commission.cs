/*
 * Name with a commission amount and percent, held in plain auto-properties that raise no change
 * notification.
 */
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.HomePage
{
    public class Commission : BindableBase
    {
        public string Name { get; set; }

        public decimal CommissionMoney { get; set; }

        public double CommissionPercent{get;set;}
    }
}
