namespace CallaLio.Client.Models.Activity.EmpBonus
{
    /// <summary>
    /// 统计方式
    /// </summary>
    public enum StatisticsType
    {
    }
}
