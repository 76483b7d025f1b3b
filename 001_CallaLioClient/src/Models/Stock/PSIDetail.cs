using System;

namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 进销存详情
    /// </summary>
    public class PSIDetail
    {
        /// <summary>
        /// 排序编号
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string CreateTime { get; set; }
        
        /// <summary>
        /// 类别
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Amount { get; set; }

        /// <summary>
        /// 更改后剩余库存
        /// </summary>
        public int Remain { get; set; }

        /// <summary>
        /// 成本
        /// </summary>
        public decimal Money { get; set; }
    }
}
