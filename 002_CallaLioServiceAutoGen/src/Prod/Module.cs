// Client-side data types of the server's edition, annual fee and licence replies (mod-prod.*), filled from JSON.
namespace CallaLio.Service.AutoGen.Prod
{
    public class ModuleVersion
    {
        public long VersionId { get; set; }
        public string VersionName { get; set; }
        public long VersionPrice { get; set; }
        public long DiscountPrice { get; set; }
        public int IsBuy { get; set; }
        public long ModuleComb { get; set; }
    }

    public class AnnualFee
    {
        public long Id { get; set; }
        public long Year { get; set; }
        public long AnnualPrice { get; set; }
    }

    public class StoreAuth
    {
        public int Authorised { get; set; }
        public long RemainingTime { get; set; }
    }
}
