namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// 营销活动的状态，与活动的 State 相同（1 未开始，2 进行中，3 已结束）；新增的活动为 Add
    /// </summary>
    public enum EActivityState
    {
        Add = 0,
        NoStart = 1,
        Working = 2,
        Ended = 3
    }
}
