// Client-side data type of the server's paged employee bonus list (mod-eb-store.getPagingEmpBonusList), filled from JSON.
namespace CallaLio.Service.AutoGen.AfterMarket
{
    public class SPagedEmpBonusTicket
    {
        public int CreateTime { get; set; }
        public string CusName { get; set; }
        public string CusPhone { get; set; }
        public long ConsumeAmount { get; set; }
        public long BonusAmount { get; set; }
    }
}
