/*
 * Per-employee bonus totals row, keyed by EmpId instead of SchemeId. It carries a sort number, the
 * scheme name, a StatisticsType and the begin and end times as strings.
 */
namespace CallaLio.Client.Models.Activity.EmpBonus
{
    /// <summary>
    /// 按员工查询
    /// </summary>
    public class EmpBonusSummary
    {
        /// <summary>
        /// 用于判断点击明细时是按员工还是方案查看
        /// </summary>
        public int Id { get; set; }
        public int EmpId { get; set; }
        public int SortNumber { get; set; }
        public string EmpName { get; set; }
        public decimal TotalPerformance { get; set; }
        public decimal TotalBonus { get; set; }

        public StatisticsType StatisticsType { get; set; }
        public string BSchemeName { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
    }
}
