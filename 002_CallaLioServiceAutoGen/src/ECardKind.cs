namespace CallaLio.Service.AutoGen {
    /// <summary>
    /// Same values as the ECardKind copies in Obravan, Prod and Report; change them together.
    /// </summary>
    public enum ECardKind
    {
        CusCard = 1,
        TimeCard = 2,
        PresentCard = 3,
        ChargePresent = 4,
    }
}
