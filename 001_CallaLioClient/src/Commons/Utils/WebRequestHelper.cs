/*
 * Sends a form-encoded POST and parses the JSON reply into T. The dictionary becomes a
 * key=value&key=value body, and the request goes out as HTTP/1.0 without keep-alive. A 200 reply
 * is read as UTF-8 and handed to DeserializeFromJson, which yields new T() on bad JSON. A blank
 * uri or another success status gives default(T); error statuses, timeouts and network failures
 * throw WebException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Linq.Expressions;
using System.IO;
using CallaLio.Client.Commons.Utils.Serializer;

namespace CallaLio.Client.Commons.Utils
{
    public class WebRequestHelper
    {

        /// <summary>
        /// HttpPost请求Json格式的数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="uri">请求地址</param>
        /// <param name="dic">请求参数</param>
        /// <returns></returns>
        public static T Post<T>(string uri, Dictionary<string, string> dic) where T : new()
        {
            if (!string.IsNullOrWhiteSpace(uri))
            {
                string jsonStr = string.Empty;
                // Pairs are joined with & except after the last one, e.g. {a:1, b:"x y"} gives
                // a=1&b=x+y. An empty dictionary gives an empty body, and a null one throws.
                for (int i = 0; i < dic.Count; i++)
                {
                    if (i < dic.Count - 1)
                    {
                        // Keys and values are URL encoded before they join the form body.
                        jsonStr = string.Format("{0}{1}={2}&", jsonStr, WebUtility.UrlEncode(dic.Keys.ToList()[i]), WebUtility.UrlEncode(dic.Values.ToList()[i]));
                    }
                    else
                    {
                        jsonStr = string.Format("{0}{1}={2}", jsonStr, WebUtility.UrlEncode(dic.Keys.ToList()[i]), WebUtility.UrlEncode(dic.Values.ToList()[i]));
                    }
                }

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);

                req.Method = "POST";
                req.KeepAlive = false;
                // This sets the process-wide ServicePointManager flag, so it affects every later
                // request, not just this one.
                System.Net.ServicePointManager.Expect100Continue = false;
                req.ProtocolVersion = HttpVersion.Version10;
                req.UserAgent = @"Mozilla/5.0 (Windows NT 10.0; WOW64; rv:58.0) Gecko/20100101 Firefox/58.0";
                req.ContentType = @"application/x-www-form-urlencoded; charset=UTF-8";
                // The 10000 ms timeout covers GetRequestStream and GetResponse.
                req.Timeout = 10000;


                var bytes = Encoding.UTF8.GetBytes(jsonStr);
                req.ContentLength = bytes.Length;
                /* send request */
                var js = req.GetRequestStream();
                js.Write(bytes, 0, bytes.Length);
                js.Dispose();
                var httpRes = (HttpWebResponse)req.GetResponse();
                if (httpRes.StatusCode == HttpStatusCode.OK)
                {                    
                    StreamReader sr = new StreamReader(httpRes.GetResponseStream(), Encoding.UTF8);
                    string result = sr.ReadToEnd();
                    sr.Close();
                    return JsonSerializerHelper.DeserializeFromJson<T>(result);
                }
            }  
            return default(T);
        }
    }
}
