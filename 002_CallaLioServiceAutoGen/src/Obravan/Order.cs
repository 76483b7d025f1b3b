// Client-side data types of the server's cashier and order replies (order.*), read from and sent as JSON.
using System.Collections.Generic;

namespace CallaLio.Service.AutoGen.Obravan
{
    /// <summary>
    /// Order sent to the server: Items holds SOrderItem_In rows, and each row holds its own Awards,
    /// so a submitted order is a three-level tree. Items is null until set, and OrderType,
    /// BuyerType and PayFlag are 0 on a new instance.
    /// </summary>
    public class SStoreOrder_In
    {
        public int OrderType { get; set; }
        public int BuyerType { get; set; }
        public int BuyerId { get; set; }
        public int OperatorId { get; set; }
        public int PayFlag { get; set; }
        public bool Editable { get; set; }
        public string Subject { get; set; }
        public string Remark { get; set; }
        public string CouponCode { get; set; }
        public List<SOrderItem_In> Items { get; set; }
    }

    /// <summary>
    /// One requested line: Quantity and AdjustAmount are ints in this request shape, while the
    /// reply type SOrderItem uses longs for money.
    /// </summary>
    public class SOrderItem_In
    {
        public int ItemId { get; set; }
        public int CardId { get; set; }
        public int CardItemId { get; set; }
        public int Quantity { get; set; }
        public int AdjustAmount { get; set; }
        public List<SOperatorAward_In> Awards { get; set; }
    }

    /// <summary>
    /// The share of one operator on a line, with AwardValue held as an int.
    /// </summary>
    public class SOperatorAward_In
    {
        public int OperatorId { get; set; }
        public int AwardValue { get; set; }
    }

    /// <summary>
    /// Submit reply: the int ErrCode and the ErrMsg text come in one object with the two order
    /// numbers.
    /// </summary>
    public class SSubmitResult
    {
        public int ErrCode { get; set; }
        public string ErrMsg { get; set; }
        public string OrderNo { get; set; }
        public string PaymentOrderNo { get; set; }
    }

    /// <summary>
    /// Full order reply: Extend is an SStoreOrder, Items are the lines with their Awards, and Extra
    /// holds free string pairs. The list and the dictionary stay null until set.
    /// </summary>
    public class SComplexStoreOrder
    {
        public int ErrCode { get; set; }
        public SStoreOrder Extend { get; set; }
        public List<SOrderItem> Items { get; set; }
        public Dictionary<string, string> Extra { get; set; }
    }

    /// <summary>
    /// An order line as returned: it carries item and card names, and its money fields are longs.
    /// </summary>
    public class SOrderItem
    {
        public int ItemId { get; set; }
        public int ItemKind { get; set; }
        public string ItemName { get; set; }
        public int CardKind { get; set; }
        public string CardName { get; set; }
        public int Quantity { get; set; }
        public long UnitPrice { get; set; }
        public long FinalPrice { get; set; }
        public long AdjustAmount { get; set; }
        public List<SOperatorAward> Awards { get; set; }
    }

    /// <summary>
    /// An operator's share as returned, with the operator's name and a long AwardValue.
    /// </summary>
    public class SOperatorAward
    {
        public int OperatorId { get; set; }
        public string OperatorName { get; set; }
        public long AwardValue { get; set; }
    }

    /// <summary>
    /// A list row: CreateTime is a long here, and Extra is a string-to-string dictionary.
    /// </summary>
    public class SListStoreOrder
    {
        public string OrderNo { get; set; }
        public int OrderType { get; set; }
        public int State { get; set; }
        public int PayFlag { get; set; }
        public string BuyerName { get; set; }
        public string OperatorName { get; set; }
        public long CreateTime { get; set; }
        public Dictionary<string, string> Extra { get; set; }
    }

    /// <summary>
    /// Only a name and a phone, both strings.
    /// </summary>
    public class SCustomModel
    {
        public string Name { get; set; }
        public string Phone { get; set; }
    }

    /// <summary>
    /// Cashier detail row: OrderTime is an int, while Money and Currentbalance are longs.
    /// </summary>
    public class SCashierDetailedModel
    {
        public string OrderNumber { get; set; }
        public int OrderTime { get; set; }
        public string ConsumptionProject { get; set; }
        public long Money { get; set; }
        public long Currentbalance { get; set; }
        public string OpName { get; set; }
        public string MpBind { get; set; }
    }
}
