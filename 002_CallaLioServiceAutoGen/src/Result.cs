// Client-side data type of the server's plain replies in this namespace, filled from JSON.
namespace CallaLio.Service.AutoGen
{
    public class Result
    {
        public int ErrCode { get; set; }
        public string ErrMsg { get; set; }
        public string Data { get; set; }
    }
}
