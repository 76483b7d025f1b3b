namespace CallaLio.Client.Models.Common
{
    /// <summary>
    /// 网络请求基类
    /// </summary>
    public class BaseResult
    {
        /// <summary>
        /// 网路请求结果状态
        /// </summary>
        public ResultCode Code { get; set; }

        /// <summary>
        /// 网路请求结果说明
        /// </summary>
        public string Message { get; set; }

    }
}
