using System;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 授权信息
    /// </summary>
    [Serializable]
    public class Authorization
    {
        /// <summary>
        /// 推荐人姓名
        /// </summary>
        public string SpreadName { get; set; }

        /// <summary>
        /// Contact number of the referrer.
        /// </summary>
        public string SpreadPhone { get; set; }

        /// <summary>
        /// 是否有效
        /// ¡0,无效，1有效。
        /// </summary>
        public int Valid { get; set; }
    }
}
