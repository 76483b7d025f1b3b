// Client-side data type of the server's plain replies in this namespace, filled from JSON.
using System.Collections.Generic;

namespace CallaLio.Service.AutoGen.Prod
{
    public class Result
    {
        public int ErrCode { get; set; }
        public string ErrMsg { get; set; }
        public Dictionary<string, string> Data { get; set; }
    }
}
