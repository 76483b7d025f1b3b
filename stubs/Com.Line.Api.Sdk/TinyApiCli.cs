// Stand-in for the back end's API client SDK (Com.Line.Api.Sdk), written from its callers in
// CallaLio.Service (StandApi, ReportStandApi, WebStandApi). It posts the API name and the caller's fields as a
// form to the configured server, with the key, a timestamp and a signature over the sorted fields and the
// secret, and reads back JSON {code, message, data} (an array of those for several APIs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Com.Line.Api.Sdk
{
    public class Response<T>
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }

    public class TinyApiCli
    {
        /// <summary>Code of a reply that never came: the server could not be reached or read.</summary>
        public const int CommunicationFailed = 10096;

        private readonly string _apiServer;
        private readonly string _key;
        private readonly string _secret;
        private readonly string _signType;

        public TinyApiCli(string apiServer, string key, string secret, string signType)
        {
            _apiServer = apiServer;
            _key = key;
            _secret = secret;
            _signType = signType;
        }

        public Response<T> SinglePost<T>(string api, IDictionary<string, string> dict)
        {
            try
            {
                return JsonConvert.DeserializeObject<Response<T>>(Post(api, dict)) ?? Failed<T>("empty reply");
            }
            catch (Exception ex)
            {
                return Failed<T>(ex.Message);
            }
        }

        /// <summary>Several APIs in one call: <paramref name="apis"/> is their comma-joined names.</summary>
        public Response<T>[] MultiPost<T>(string apis, IDictionary<string, string> dict)
        {
            try
            {
                return JsonConvert.DeserializeObject<Response<T>[]>(Post(apis, dict)) ?? new[] { Failed<T>("empty reply") };
            }
            catch (Exception ex)
            {
                return new[] { Failed<T>(ex.Message) };
            }
        }

        /// <summary>Posts the signed form and returns the reply body as text.</summary>
        public string Post(string api, IDictionary<string, string> dict)
        {
            var fields = new SortedDictionary<string, string>(StringComparer.Ordinal);
            if (dict != null)
            {
                foreach (var kv in dict)
                {
                    fields[kv.Key] = kv.Value ?? string.Empty;
                }
            }
            fields["api"] = api;
            fields["key"] = _key;
            fields["timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            fields["sign_type"] = _signType;
            fields["sign"] = Sign(fields);

            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                var form = string.Join("&", fields.Select(kv => WebUtility.UrlEncode(kv.Key) + "=" + WebUtility.UrlEncode(kv.Value)));
                return client.UploadString(_apiServer, "POST", form);
            }
        }

        private string Sign(IEnumerable<KeyValuePair<string, string>> sortedFields)
        {
            var text = string.Join("&", sortedFields.Select(kv => kv.Key + "=" + kv.Value)) + _secret;
            using (var algorithm = (HashAlgorithm)CryptoConfig.CreateFromName(_signType.ToUpperInvariant()))
            {
                var hash = algorithm.ComputeHash(Encoding.UTF8.GetBytes(text));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        private static Response<T> Failed<T>(string message)
        {
            return new Response<T> { Code = CommunicationFailed, Message = message };
        }
    }
}
