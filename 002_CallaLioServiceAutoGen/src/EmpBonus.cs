// Client-side data types of the server's employee bonus and visit replies (mod-eb-*), read from and sent as JSON.
namespace CallaLio.Service.AutoGen
{
    /// <summary>
    /// PlanRate is a long, so this plan's rate holds only whole numbers.
    /// </summary>
    public class SEbPlan
    {
        public int Id { get; set; }
        public string PlanName { get; set; }
        public long PlanRate { get; set; }
    }

    /// <summary>
    /// An employee entry carrying a PlanId, the employee's name and a separate WorkName.
    /// </summary>
    public class SEbUser
    {
        public int EmpId { get; set; }
        public string EmpName { get; set; }
        public int PlanId { get; set; }
        public string WorkName { get; set; }
    }

    /// <summary>
    /// Customer row: ConsumeAmount is a long and ConsumeTimes an int. Sex, CusFrom, GrantLock and
    /// GrantUser are plain int codes passed through as numbers.
    /// </summary>
    public class SEbCus
    {
        public int CusId { get; set; }
        public string CusName { get; set; }
        public string Phone { get; set; }
        public int Sex { get; set; }
        public int CusFrom { get; set; }
        public string EmpName { get; set; }
        public long ConsumeAmount { get; set; }
        public int ConsumeTimes { get; set; }
        public int GrantLock { get; set; }
        public int GrantUser { get; set; }
    }

    /// <summary>
    /// A count for one employee, with a QueryCode string carried beside it.
    /// </summary>
    public class SCusCountPair
    {
        public int EmpId { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
        public string QueryCode { get; set; }
    }

    /// <summary>
    /// Text, Unit and Value are kept as received. The two long totals sit beside them without being
    /// derived from them.
    /// </summary>
    public class SBonusSummary
    {
        public string Text { get; set; }
        public int Unit { get; set; }
        public string Value { get; set; }
        public long TotalBonusAmount { get; set; }
        public long TotalConsumeAmount { get; set; }
    }

    /// <summary>
    /// The same two long totals as SBonusSummary, here for one EmpId.
    /// </summary>
    public class SEmpBonusChart
    {
        public int EmpId { get; set; }
        public string EmpName { get; set; }
        public long TotalBonusAmount { get; set; }
        public long TotalConsumeAmount { get; set; }
    }

    /// <summary>
    /// Visit record: DayTime is a string while VisitTime is an int. AlreadyCount, NotCount and
    /// StayCount are independent ints, and nothing here keeps them consistent.
    /// </summary>
    public class SVisitModel
    {
        public int Id { get; set; }
        public int CusId { get; set; }
        public string CusName { get; set; }
        public string Phone { get; set; }
        public int Sex { get; set; }
        public int EmpId { get; set; }
        public string EmpName { get; set; }
        public string ItemName { get; set; }
        public string DayTime { get; set; }
        public int VisitTime { get; set; }
        public int VisitState { get; set; }
        public string VisitFeedback { get; set; }
        public string VisitPassText { get; set; }
        public int NotifyCycle { get; set; }
        public int NotifyFlag { get; set; }
        public int AlreadyCount { get; set; }
        public int NotCount { get; set; }
        public int StayCount { get; set; }
    }
}
