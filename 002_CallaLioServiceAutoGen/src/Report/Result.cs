// Client-side data type of the server's plain replies in this namespace, filled from JSON.
namespace CallaLio.Service.AutoGen.Report
{
    public class Result
    {
        public int ErrCode { get; set; }
    }
}
