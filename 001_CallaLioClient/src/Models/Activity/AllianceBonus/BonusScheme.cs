/*
 * Plain data holder for an alliance bonus scheme: its name, initial fee and bonus percent.
 */
namespace CallaLio.Client.Models.Activity.AllianceBonus
{
    public class BonusScheme
    {
        public int ID { get; set; }
        public string SchemeName { get; set; }
        public decimal InitFee { get; set; }       
        public decimal BonusPercent { get; set; }
    }
}
