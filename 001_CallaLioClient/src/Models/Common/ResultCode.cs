namespace CallaLio.Client.Models.Common
{
    /// <summary>
    /// 网路请求结果状态
    /// </summary>
    public enum ResultCode
    {
    }
}
