/*
 * One chart point: a text X label and a decimal Y value.
 */
namespace CallaLio.Client.Models.HomePage
{
    /// <summary>
    /// 会员充值记录
    /// </summary>
    public class Recharge
    {
        public decimal YAxis { get; set; }

        public string XAxis { get; set; }
    }
}
