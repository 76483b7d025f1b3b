namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 门店类型信息
    /// </summary>
    public class StoreType
    {
        /// <summary>
        /// 门店类型id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 门店类型名称
        /// </summary>
        public string Name { get; set; }
    }
}
