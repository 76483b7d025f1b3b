namespace CallaLio.Client.Models.Activity.EmpBonus
{
    /// <summary>
    /// 数据统计
    /// </summary>
    public class VisitSummary
    {
        /// <summary>
        /// 条目Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 应回访
        /// </summary>
        public int ShouldAmount { get; set; }

        /// <summary>
        /// 实回访
        /// </summary>
        public int FactAmount { get; set; }

        /// <summary>
        /// 漏回访
        /// </summary>
        public int NotAmount { get; set; }

        /// <summary>
        /// 统计条目
        /// </summary>
        public string XAxis { get; set; }

        /// <summary>
        /// All counts are supplied by the caller. Nothing here keeps NotAmount equal to
        /// ShouldAmount minus FactAmount.
        /// </summary>
        public int VisitTime { get; set; }
    }
}
