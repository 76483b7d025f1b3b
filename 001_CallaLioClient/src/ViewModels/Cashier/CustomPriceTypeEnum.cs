namespace CallaLio.Client.ViewModels.Cashier
{
    /// <summary>
    /// 会员价方式（服务端 PriceBasis：原价 1，会员折扣 2，自定义价 3）
    /// </summary>
    public enum CustomPriceTypeEnum
    {
        UNIVERSAL = 1,
        DISCOUNT = 2,
        CUSTOM = 3
    }
}
