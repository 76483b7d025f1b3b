/*
 * Declares one Code result enum in each of four namespaces, all with the same numbers; OK is 0, so
 * an unset Code reads as OK.
 */
namespace CallaLio.Service.AutoGen.Obravan
{
    public enum Code
    {
        OK = 0,
        Error = 1,
    }
}

namespace CallaLio.Service.AutoGen.Prod
{
    public enum Code
    {
        OK = 0,
        Error = 1,
    }
}

namespace CallaLio.Service.AutoGen.Report
{
    public enum Code
    {
        OK = 0,
        Error = 1,
    }
}

namespace CallaLio.Service.AutoGen
{
    public enum Code
    {
        OK = 0,
        Error = 1,
    }
}
