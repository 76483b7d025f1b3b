namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 位置的状态（与保存时的 ConsumePlaceStatus 同值：3 停用）
    /// </summary>
    public enum AreaStatusEnum
    {
        Disabled = 3
    }
}
