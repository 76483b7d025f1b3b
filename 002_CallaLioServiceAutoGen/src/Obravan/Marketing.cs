// Client-side data types of the server's SMS, coupon, lottery and customer marketing replies, read from and sent as JSON.
using System.Collections.Generic;

namespace CallaLio.Service.AutoGen.Obravan
{
    /// <summary>
    /// The underscored names are used as they stand. No attributes are set, so renaming a property
    /// also changes the JSON name it maps to.
    /// </summary>
    public class SSmsTemplate
    {
        public int Template_id { get; set; }
        public string Template_Name { get; set; }
        public string Template_Type { get; set; }
        public string Template_Content { get; set; }
    }

    /// <summary>
    /// A scheduled SMS: Sending_time is an int, and State is an int code stored as received.
    /// </summary>
    public class SSmsTemplateModel
    {
        public int Id { get; set; }
        public string ShopCode { get; set; }
        public string ObjectName { get; set; }
        public string Sending_object { get; set; }
        public string Sending_content { get; set; }
        public int Sending_time { get; set; }
        public int State { get; set; }
    }

    /// <summary>
    /// Send record: Success and FailCount are separate int counts.
    /// </summary>
    public class SSmsRecord
    {
        public string Content { get; set; }
        public string SendingObject { get; set; }
        public int SendingTime { get; set; }
        public int Success { get; set; }
        public int FailCount { get; set; }
    }

    /// <summary>
    /// SMS package purchase: Count, Surpluscount and Amount are ints. CreateTime is a string here,
    /// unlike the int times in the other classes.
    /// </summary>
    public class SSmsBuyModel
    {
        public string ShopCode { get; set; }
        public string MenuName { get; set; }
        public string MenuType { get; set; }
        public int Count { get; set; }
        public int Surpluscount { get; set; }
        public int Amount { get; set; }
        public string Payment { get; set; }
        public int Opid { get; set; }
        public string Opname { get; set; }
        public string CreateTime { get; set; }
    }

    /// <summary>
    /// Wraps the group list in Msl, which stays null until set.
    /// </summary>
    public class SStoreCusMkt
    {
        public List<SCusMktGroup> Msl { get; set; }
    }

    /// <summary>
    /// One customer group with its counts and totals between RangeMin and RangeMax. Rate is a
    /// double, the only fractional field in these types.
    /// </summary>
    public class SCusMktGroup
    {
        public int GroupId { get; set; }
        public int CusCount { get; set; }
        public long ConsumeAmount { get; set; }
        public int ConsumeTimes { get; set; }
        public double Rate { get; set; }
        public int RangeMax { get; set; }
        public int RangeMin { get; set; }
    }

    /// <summary>
    /// Customer row; LatestConsumeTime is an int and ConsumeAmount a long.
    /// </summary>
    public class SMktCusInfo
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public long ConsumeAmount { get; set; }
        public int ConsumeTimes { get; set; }
        public int LatestConsumeTime { get; set; }
    }

    /// <summary>
    /// A point of a series, pairing an int Time with a long Money.
    /// </summary>
    public class SStatisticsModel
    {
        public int Time { get; set; }
        public long Money { get; set; }
    }

    /// <summary>
    /// Wraps an SCoupon together with two conditions: AmountRequire as a long and SexRequire as an
    /// int.
    /// </summary>
    public class SDisCoupon
    {
        public SCoupon Coupon { get; set; }
        public long AmountRequire { get; set; }
        public int SexRequire { get; set; }
    }

    /// <summary>
    /// Used coupon row: CouponValue is a long and UsedTime an int, and GetWay is passed through as
    /// an int code.
    /// </summary>
    public class SUsedCouponInfo
    {
        public string CouponSubject { get; set; }
        public string CouponSecret { get; set; }
        public long CouponValue { get; set; }
        public int GetWay { get; set; }
        public string BuyerName { get; set; }
        public string BuyerPhone { get; set; }
        public string OrderNo { get; set; }
        public int UsedTime { get; set; }
    }

    /// <summary>
    /// Lottery grant row, with PickTime held as an int.
    /// </summary>
    public class SLotteryGrants
    {
        public string LotteryName { get; set; }
        public string PrizeName { get; set; }
        public string UserName { get; set; }
        public string UserPhone { get; set; }
        public int PickTime { get; set; }
    }
}
