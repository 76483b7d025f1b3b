/*
 * Follow-up visit detail row for one customer. VisitState pairs a numeric state with its
 * description text.
 */
namespace CallaLio.Client.Models.Activity.EmpBonus
{
    /// <summary>
    /// 回访明细
    /// </summary>
    public class VisitDetail
    {
        public int SortNumber { get; set; }
        public string CusName { get; set; }
        public string CusSex { get; set; }
        public string CusPhone { get; set; }
        /// <summary>
        /// 回访日期
        /// </summary>
        public string VisitDate { get; set; }
        public string VisitContent { get; set; }
        public string VisitWay { get; set; }


        public VisitState VisitState { get; set; }
    }

    public class VisitState
    {
        public int State { get; set; }
        public string Des { get; set; }
    }
}
