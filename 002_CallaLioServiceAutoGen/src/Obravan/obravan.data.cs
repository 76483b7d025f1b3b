/*
 * Declares ESex, whose Unknown is 0 so an unset value reads Unknown, and EIncomingSales, numbered
 * 1 to 5.
 */
namespace CallaLio.Service.AutoGen.Obravan {
    public enum ESex
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    public enum EIncomingSales
    {
        Incoming = 1,
        Sales = 2,
        Receive = 3,
        ClearPoint = 4,
        Loss = 5
    }
}
