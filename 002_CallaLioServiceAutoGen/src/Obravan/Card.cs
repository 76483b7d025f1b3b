// Client-side data types of the server's card type and member card replies (merchant.*, card.*), read from and sent as JSON.
using System.Collections.Generic;

namespace CallaLio.Service.AutoGen.Obravan
{
    /// <summary>
    /// Card type: Rate holds its promotion settings and Items its per-item entries. Both reference
    /// properties stay null on a new instance, so code that builds an SMchCard must create them.
    /// </summary>
    public class SMchCard
    {
        public int Id { get; set; }
        public string CardName { get; set; }
        public string ShortLetter { get; set; }
        public int CardKind { get; set; }
        public int CardFlag { get; set; }
        public long SalePrice { get; set; }
        public int InitialValue { get; set; }
        public int ExpiresDay { get; set; }
        public SMchCardRate Rate { get; set; }
        public List<SMchCardItem> Items { get; set; }
    }

    /// <summary>
    /// PromBy is an int code. PromDiscount and PromBonus are both longs and are carried whatever
    /// code PromBy holds.
    /// </summary>
    public class SMchCardRate
    {
        public int PromBy { get; set; }
        public long PromDiscount { get; set; }
        public long PromBonus { get; set; }
    }

    /// <summary>
    /// One item on a card: Quota is an int count. UnitPrice, FinalPrice and TotalAmount are
    /// separate longs, and none is computed from the others here.
    /// </summary>
    public class SMchCardItem
    {
        public int CardItemId { get; set; }
        public int ItemId { get; set; }
        public int ItemKind { get; set; }
        public string ItemTitle { get; set; }
        public int Quota { get; set; }
        public long UnitPrice { get; set; }
        public long FinalPrice { get; set; }
        public long TotalAmount { get; set; }
    }

    /// <summary>
    /// A card held by a customer: card type (CardTypeId, CardName), holder (Cusid, RealName,
    /// Phone), balances and int times. The Staff and Act lists stay null until assigned.
    /// </summary>
    public class SCardEntityModel
    {
        public int Id { get; set; }
        public string CardNo { get; set; }
        public int CardTypeId { get; set; }
        public string CardName { get; set; }
        public int CardFlag { get; set; }
        public int StockId { get; set; }
        public string StoreCode { get; set; }
        public int Cusid { get; set; }
        public int CusType { get; set; }
        public string RealName { get; set; }
        public string Phone { get; set; }
        public int Sex { get; set; }
        public string Birthday { get; set; }
        public int Balance { get; set; }
        public long Giftmoney { get; set; }
        public int SalePrice { get; set; }
        public int Difference { get; set; }
        public long Discount { get; set; }
        public int ExpiresDay { get; set; }
        public int ExpiresTime { get; set; }
        public int CreateTime { get; set; }
        public string CusPayPwd { get; set; }
        public int CusPayState { get; set; }
        public int OpUid { get; set; }
        public string OpName { get; set; }
        public string Remarks { get; set; }
        public List<SStaffModel> Staff { get; set; }
        public List<SActivityItemView> Act { get; set; }
    }

    /// <summary>
    /// A staff entry on a card, with StMoney held as an int.
    /// </summary>
    public class SStaffModel
    {
        public int StaffId { get; set; }
        public string StName { get; set; }
        public int StMoney { get; set; }
    }

    /// <summary>
    /// A card transaction: the amounts are longs kept as sent, and PresentItems is one string
    /// rather than a list.
    /// </summary>
    public class SCardRecord
    {
        public long TotalAmount { get; set; }
        public long FinalFee { get; set; }
        public long ChargeAmount { get; set; }
        public long ChargeBalance { get; set; }
        public long PresentAmount { get; set; }
        public string PresentItems { get; set; }
        public long InitialValue { get; set; }
        public int ExpiresTime { get; set; }
        public string OpNmae { get; set; }
        public string Remark { get; set; }
    }
}
