/*
 * The card-kind enum for Report, with the same numbers as the other ECardKind copies.
 */
namespace CallaLio.Service.AutoGen.Report {
    public enum ECardKind
    {
        CusCard = 1,
        TimeCard = 2,
        PresentCard = 3,
        ChargePresent = 4,
    }
}
