namespace CallaLio.Client.ViewModels.HomePage
{
    /// <summary>
    /// 首页统计的时间段，值与服务端 ETimeFilterUnit 相同（作为 timeFilterUnit 发送）
    /// </summary>
    public enum ETimeFilterUnit
    {
        天 = 1,
        昨天 = 2
    }
}
