namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// 会员的编辑方式。除新录入外，值与会员的 OpenType 相同：收银开卡的会员为 1，老会员录入的为 2
    /// </summary>
    public enum MemberEditType
    {
        NewInput = 0,
        OpenEdit = 1,
        OpenCardNew = 2
    }
}
