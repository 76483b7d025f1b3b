// Client-side data types of the server's store, employee and consume place replies (shop.*, merchant.*, mod-consume-place.*).
using System.Collections.Generic;

namespace CallaLio.Service.AutoGen.Obravan
{
    /// <summary>
    /// Store details with an ErrCode beside the data, so one object carries both the outcome and
    /// the store fields; Lat and Lng are strings, not numbers, and this class does not parse them.
    /// </summary>
    public class SStore
    {
        public int ErrCode { get; set; }
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int State { get; set; }
        public int TradeClass { get; set; }
        public string OwnerName { get; set; }
        public string OwnerPhone { get; set; }
        public string StorePhone { get; set; }
        /// <summary>
        /// Province and City are int codes; SArea likewise pairs an int Code with a Name.
        /// </summary>
        public int Province { get; set; }
        public int City { get; set; }
        public string DetailAddress { get; set; }
        public string Lat { get; set; }
        public string Lng { get; set; }
    }

    public class SArea
    {
        public int Code { get; set; }
        public string Name { get; set; }
    }

    public class SResponseCategoryList
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Carries only a Phone string.
    /// </summary>
    public class SMerchantRegister
    {
        public string Phone { get; set; }
    }

    /// <summary>
    /// Holds an ErrCode next to the PullKey string, so a caller gets both from one reply object.
    /// </summary>
    public class SPullReqResult
    {
        public int ErrCode { get; set; }
        public string PullKey { get; set; }
    }

    /// <summary>
    /// Employee record; Sex, JobRole, WorkState and Cashier are plain ints, and LowWage is a long.
    /// </summary>
    public class SEmployee
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string RealName { get; set; }
        public string ShortLetter { get; set; }
        public string WorkId { get; set; }
        public int Sex { get; set; }
        public string Phone { get; set; }
        public string IdCard { get; set; }
        public int JobRole { get; set; }
        public string Postset { get; set; }
        public int WorkState { get; set; }
        public int Cashier { get; set; }
        public long LowWage { get; set; }
    }

    /// <summary>
    /// Five long rate fields per role, each stored separately with no link between them here.
    /// </summary>
    public class SStoreRoleSetting
    {
        public int Id { get; set; }
        public int RoleId { get; set; }
        public string Name { get; set; }
        public long ProdRate { get; set; }
        public long VirtualRate { get; set; }
        public long CardRate { get; set; }
        public long Card2Rate { get; set; }
        public long ChargeRate { get; set; }
    }

    /// <summary>
    /// An area with its places; PlaceVo is null until assigned, and SortingNumber is only a stored
    /// int, since nothing here sorts.
    /// </summary>
    public class SAreaVo
    {
        public int AreaId { get; set; }
        public string AreaName { get; set; }
        public int SortingNumber { get; set; }
        public List<SPlaceVo> PlaceVo { get; set; }
    }

    public class SPlaceVo
    {
        public int PlaceId { get; set; }
        public string PlaceName { get; set; }
        public int Max_person { get; set; }
        public int Status { get; set; }
    }

    /// <summary>
    /// The status a consume place is saved with; the same numbers as the place's Status that the
    /// cashier reads (ECashRegisterStatus: 2 available, 3 disabled).
    /// </summary>
    public enum ConsumePlaceStatus
    {
        InnerUse = 2,
        Disuse = 3,
    }
}
