// Client-side data types of the server's item and card activity replies (shop.*, customer.*), read from and sent as JSON.
using System.Collections.Generic;

namespace CallaLio.Service.AutoGen.Obravan
{
    /// <summary>
    /// Item with a base Price. CustomPrice gives one UnitPrice per CardTid, and EmployeeAward gives
    /// one award entry per EmpRid. Both lists stay null on a new instance until assigned.
    /// </summary>
    public class SItemResult
    {
        public int ItemId { get; set; }
        public int ProductType { get; set; }
        public string Title { get; set; }
        public string ShortLetter { get; set; }
        public long Price { get; set; }
        public int PriceBasis { get; set; }
        public int AwardBasis { get; set; }
        public List<SItemCustomPrice> CustomPrice { get; set; }
        public List<SItemEmployeeAward> EmployeeAward { get; set; }
    }

    public class SItemCustomPrice
    {
        public int CardTid { get; set; }
        public long UnitPrice { get; set; }
    }

    /// <summary>
    /// Value is stored together with the two int codes AwardBasis and AmountBasis, and this class
    /// does no arithmetic on it.
    /// </summary>
    public class SItemEmployeeAward
    {
        public int EmpRid { get; set; }
        public int AwardBasis { get; set; }
        public int AmountBasis { get; set; }
        public long Value { get; set; }
    }

    /// <summary>
    /// Activity: CardArr is a single string while ListCardKind maps strings to strings. BeginTime,
    /// EndTime and ExpiresDays are ints.
    /// </summary>
    public class SActivityView
    {
        public int Id { get; set; }
        public string StoreCode { get; set; }
        public string Subject { get; set; }
        public int ActType { get; set; }
        public int Enabled { get; set; }
        public int BeginTime { get; set; }
        public int EndTime { get; set; }
        public int ExpiresDays { get; set; }
        public long PresentAmount { get; set; }
        public string CardArr { get; set; }
        public Dictionary<string, string> ListCardKind { get; set; }
        public List<SActivityPlanView> ListSActivityPlanView { get; set; }
    }
}
