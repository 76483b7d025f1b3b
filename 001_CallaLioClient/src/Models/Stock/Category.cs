namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 类别基类
    /// </summary>
    public class Category
    {
        /// <summary>
        /// 类别Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 类别名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否不可用（默认类别）
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// 是否是添加
        /// </summary>
        public bool IsAdd { get; set; }
    }

    /// <summary>
    /// 供应商类别信息
    /// </summary>
    public class SupplierCat : Category
    {
    }

    /// <summary>
    /// 商品类别信息
    /// </summary>
    public class GoodsCat : Category
    {
    }

    /// <summary>
    /// 计量单位类别信息
    /// </summary>
    public class UnitCat : Category
    {
    }

    /// <summary>
    /// 剂型类别信息
    /// </summary>
    public class PICat : Category
    {
    }
}
