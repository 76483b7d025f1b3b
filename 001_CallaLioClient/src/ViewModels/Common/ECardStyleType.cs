namespace CallaLio.Client.ViewModels.Common
{
    /// <summary>
    /// 会员卡的优惠方式（VipType.Type，即服务端 SMchCardRate.PromBy）
    /// </summary>
    public enum ECardStyleType
    {
        /// <summary>
        /// 折扣卡：VipType.Discount 为折扣（DomainDataHelper.GetVipTypes）
        /// </summary>
        CzMember = 2
    }
}
