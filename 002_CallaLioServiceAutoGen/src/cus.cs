/*
 * Declares EVisitNotifyFlag and EVisitPass in the root namespace and ECleanType in Obravan. Every
 * member starts at 1, so 0, the default of an unset field, names nothing.
 */
namespace CallaLio.Service.AutoGen {
    public enum EVisitNotifyFlag
    {
        UserSms = 1,
        EmpVisit = 2,
    }

    public enum EVisitPass
    {
        HairSms   = 1,
        HitTelephone = 2, 
        NotPhone    = 3,
        PhoneStop    = 4,  
        WeChat  = 5,   
    }
}

namespace CallaLio.Service.AutoGen.Obravan {
    public enum ECleanType
    {
        AutomaticClean = 1,
        NoAutomaticClean = 2,
    }
}
