// Client-side data types of the server's stock replies (mod-store-warehouse.*), read from and sent as JSON.
using System.Collections.Generic;

namespace CallaLio.Service.AutoGen.Obravan
{
    /// <summary>
    /// One commodity with two nested lists; the list properties start null and nothing here creates
    /// them, so code reading them must allow for null.
    /// </summary>
    public class SCommodityModel
    {
        public int Id { get; set; }
        public string GoodsName { get; set; }
        public int GoodsType { get; set; }
        public string GoodsTypeName { get; set; }
        public int Spec { get; set; }
        public string SpecName { get; set; }
        public string Bulk { get; set; }
        public string Letter { get; set; }
        /// <summary>
        /// Price is a long, like RatePrice, CustomizedPrice and Money in the other classes of this
        /// file.
        /// </summary>
        public long Price { get; set; }
        public int PriceBasis { get; set; }
        public int StockNum { get; set; }
        public int WarningCount { get; set; }
        public int Enabled { get; set; }
        public int OpeId { get; set; }
        public List<SAwardSetModel> SAwardSet { get; set; }
        public List<SCashierReferenceModel> SCashierReference { get; set; }
    }

    /// <summary>
    /// One award setting: besides GoodsId it holds a position, a basis, a type and a long
    /// RatePrice.
    /// </summary>
    public class SAwardSetModel
    {
        public int GoodsId { get; set; }
        public int PositionId { get; set; }
        public int SettingsBasis { get; set; }
        public int Type { get; set; }
        public long RatePrice { get; set; }
    }

    /// <summary>
    /// Pairs a GoodsId and a CardTid with a long CustomizedPrice.
    /// </summary>
    public class SCashierReferenceModel
    {
        public int GoodsId { get; set; }
        public int CardTid { get; set; }
        public long CustomizedPrice { get; set; }
    }

    public class SSpecTypeModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
    }

    /// <summary>
    /// One stock-in record; Total, AlreadyPaid and Arrears are separate long properties, and
    /// nothing in this class computes one from the others.
    /// </summary>
    public class SStorageModel
    {
        public int Id { get; set; }
        public int CommodityId { get; set; }
        public string ProductName { get; set; }
        public int SupplierId { get; set; }
        public int SupplierType { get; set; }
        public int Count { get; set; }
        public long Price { get; set; }
        public long Total { get; set; }
        public long AlreadyPaid { get; set; }
        public long Arrears { get; set; }
        /// <summary>
        /// CreateTime and ExpiryTime are plain ints; this class does no conversion to dates.
        /// </summary>
        public int CreateTime { get; set; }
        public int ExpiryTime { get; set; }
    }

    public class SMaterialCheckVo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public string TypeName { get; set; }
        public int InventoryDate { get; set; }
        public long InventoryRation { get; set; }
    }

    /// <summary>
    /// Holds GoodsType as a string, unlike the int GoodsType of SCommodityModel.
    /// </summary>
    public class SMaterialCheckInfoVo
    {
        public int Id { get; set; }
        public string GoodsName { get; set; }
        public string GoodsType { get; set; }
        public string TypeName { get; set; }
        public string Bulik { get; set; }
        public int MaterialNumber { get; set; }
        public int InventoryNumber { get; set; }
        /// <summary>
        /// LossProfitNumber is stored as received; the class does not derive it from MaterialNumber
        /// and InventoryNumber.
        /// </summary>
        public int LossProfitNumber { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// Groups SServerDoseInfo entries under one server; ServerDoseInfo is null until it is
    /// assigned.
    /// </summary>
    public class SServerDoseVo
    {
        public int ServerId { get; set; }
        public string ServerName { get; set; }
        public List<SServerDoseInfo> ServerDoseInfo { get; set; }
    }

    public class SServerDoseInfo
    {
        public int ServerDoseId { get; set; }
        public int GoodsId { get; set; }
        public string GoodsName { get; set; }
        public string GoodsTypeName { get; set; }
        public string Bulk { get; set; }
        public int Number { get; set; }
        /// <summary>
        /// IsDeleted is a plain bool and is false unless set.
        /// </summary>
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// A requisition with its item lines in ItemApplicationVo, which is null until assigned.
    /// </summary>
    public class SRequisitionVo
    {
        public int Id { get; set; }
        public int OperatorId { get; set; }
        public string RealName { get; set; }
        public int CheckStatus { get; set; }
        public int CreatedOn { get; set; }
        public List<SItemApplicationVo> ItemApplicationVo { get; set; }
    }

    public class SItemApplicationVo
    {
        public string GoodsName { get; set; }
        public string Bulk { get; set; }
        public int Number { get; set; }
    }

    public class SUserCEvaluationVo
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string CEvaluationValue { get; set; }
    }

    /// <summary>
    /// Six long totals side by side; none is computed from the others here.
    /// </summary>
    public class SRecordSummaryVo
    {
        public long Purchase { get; set; }
        public long Sales { get; set; }
        public long StaffUse { get; set; }
        public long Expired { get; set; }
        public long InventoryProfit { get; set; }
        public long InventoryLost { get; set; }
    }

    /// <summary>
    /// SurplusQuantity is a stored value like the other three quantities; nothing here sums or
    /// subtracts them.
    /// </summary>
    public class SPurchaseSalesReportListVo
    {
        public int Id { get; set; }
        public string GoodsName { get; set; }
        public string GoodsType { get; set; }
        public string Spec { get; set; }
        public int PurchaseQuantity { get; set; }
        public int SalesQuantity { get; set; }
        public int ApplicationQuantity { get; set; }
        public int SurplusQuantity { get; set; }
    }

    /// <summary>
    /// PurchaseSales is a string and Money a long; CreatedOn is an int like the other time fields
    /// in this file.
    /// </summary>
    public class SPurchaseSalesRecordsVo
    {
        public string GoodsName { get; set; }
        public string GoodsType { get; set; }
        public string Bulk { get; set; }
        public string PurchaseSales { get; set; }
        public int Number { get; set; }
        public long Money { get; set; }
        public int CreatedOn { get; set; }
    }

    /// <summary>
    /// The isAgree value of mod-store-warehouse.materialReceive; a refusal is 50, as
    /// EMaterialReceiveStatus.ApplyRefuse (agreeing sends 100).
    /// </summary>
    public enum EReceiveSatus
    {
        Noagree = 50,
    }
}
