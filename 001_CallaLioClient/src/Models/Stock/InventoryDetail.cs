using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 盘点详情信息
    /// </summary>
    public class InventoryDetail : BindableBase
    {
        /// <summary>
        /// 详情编号
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        public string GoodsCategory { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 实际库存数（盘点前系统中现有数量）
        /// </summary>
        public int StockAmount { get; set; }

        /// <summary>
        /// 实际盘点库存（盘点时，数盘数量）
        /// </summary>
        private int _inventoryAmount;
        /// <summary>
        /// Setting the counted amount also recalculates the gain or loss.
        /// </summary>
        public int InventoryAmount
        {
            get { return _inventoryAmount; }
            set
            {
                SetProperty(ref _inventoryAmount, value);

                // This uses the current StockAmount, so StockAmount must be set before
                // InventoryAmount, or the result is stale. Example: stock 10, counted 8 gives -2.
                this.ProLossAmount = this.InventoryAmount - this.StockAmount;
            }
        }

        /// <summary>
        /// 盈亏数量（盘点后的浮动后数量 = InventoryAmount - StockAmount）
        /// </summary>
        private int _proLossAmount;
        public int ProLossAmount
        {
            get { return _proLossAmount; }
            set { SetProperty(ref _proLossAmount, value); }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark { get; set; }
    }
}
