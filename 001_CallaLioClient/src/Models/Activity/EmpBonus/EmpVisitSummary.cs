/*
 * Per-employee follow-up visit counts row giving the due, done and missed amounts, keyed by EmpId,
 * with a visit time value.
 */
namespace CallaLio.Client.Models.Activity.EmpBonus
{
    public class EmpVisitSummary
    {
        /// <summary>
        /// 用于判断点击明细时是按员工还是方案查看
        /// </summary>
        public int VType { get; set; }
        public int SortNumber { get; set; }
        public string EmpName { get; set; }
        public int EmpId { get; set; }
        public int ShouldAmount { get; set; }
        public int FactAmount { get; set; }
        public int NotAmount { get; set; }
        public int VisitTime { get; set; }
    }
}
