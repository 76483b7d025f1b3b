/*
 * Declares the same award-source enum in three namespaces with values 1 to 4. The copies are
 * distinct types, so convert between them with an int cast; 0 names no member.
 */
namespace CallaLio.Service.AutoGen.Obravan {
    public enum EOperatorAwardFrom
    {
        Consume = 1,
        CusCard = 2,
        CusTimeCard = 3,
        CusCharge = 4
    }
}

namespace CallaLio.Service.AutoGen.Prod {
    public enum EOperatorAwardFrom
    {
        Consume = 1,
        CusCard = 2,
        CusTimeCard = 3,
        CusCharge = 4
    }
}

namespace CallaLio.Service.AutoGen.Report {
    public enum EOperatorAwardFrom
    {
        Consume = 1,
        CusCard = 2,
        CusTimeCard = 3,
        CusCharge = 4
    }
}
