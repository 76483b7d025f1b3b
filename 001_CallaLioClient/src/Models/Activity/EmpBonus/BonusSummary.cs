/*
 * Per-scheme bonus totals row. Alongside SchemeId and the totals, it carries a StatisticsType, an
 * XAxis label, a Unit and a SearchKey.
 */
namespace CallaLio.Client.Models.Activity.EmpBonus
{
    /// <summary>
    /// 按方案查询
    /// </summary>
    public class BonusSummary
    {
        /// <summary>
        /// 用于判断点击明细时是按员工还是方案查看
        /// </summary>
        public int Id { get; set; }
        public int SchemeId { get; set; }
        public decimal TotalPerformance { get; set; }
        public decimal TotalBonus { get; set; }

        public StatisticsType StatisticsType { get; set; }
        public string BSchemeName { get; set; }


        public string XAxis { get; set; }

        public int Unit{ get; set; }

        public string SearchKey { get; set; }
    }
}
