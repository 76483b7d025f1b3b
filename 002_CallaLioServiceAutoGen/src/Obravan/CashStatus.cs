/*
 * Two-valued status enum with explicit integer values.
 */
namespace CallaLio.Service.AutoGen.Obravan
{
    public enum CashStatus
    {
        RoomCash =1,
        /// <summary>
        /// Being 0, this is the default for an unset CashStatus.
        /// </summary>
        NoRoomCash= 0
    }
}
