namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// 开卡类型，作为 CusType 发送（会员卡 1，次卡 2）
    /// </summary>
    public enum SelectedOpenType
    {
        None = 0,
        Vip = 1,
        TimeCard = 2
    }
}
