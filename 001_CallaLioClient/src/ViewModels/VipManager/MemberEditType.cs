namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// 会员的编辑方式：新录入（老会员录入）为默认值 0；编辑时值为会员的 OpenType，收银开卡的会员为 1
    /// </summary>
    public enum MemberEditType
    {
        NewInput = 0,
        OpenCardNew = 0,
        OpenEdit = 1
    }
}
