/*
 * Checks how StandApi.SinglePost reads the back end's envelope of code, message and data. Code 0
 * returns the data as the requested type, and codes 10094 and 10095 come back to the caller. The
 * other failure codes, and replies that cannot be read, throw a plain Exception with a message.
 * Each call adds the program's default fields to the form, and a parameter dictionary cannot be
 * reused for a second call.
 */
using System;
using System.Collections.Generic;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Xunit;

namespace CallaLio.Tests
{
    [Collection("StandApi")]
    public class StandApiTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public void GoodAnswerGivesData()
        {
            _server.Reply = "{\"code\":0,\"message\":\"ok\",\"data\":{\"Latest\":false,\"Details\":\"a\\nb\",\"FileUrl\":\"http://x/y.exe\"}}";

            var response = StandApi.SinglePost<ReleaseInfo>("release.checkPatch", new Dictionary<string, string> { { "channel", "beta" } });

            Assert.False(response.Data.Latest);
            Assert.Equal("http://x/y.exe", response.Data.FileUrl);
            Assert.Equal("release.checkPatch", _server.LastForm["api"]);
            Assert.Equal("beta", _server.LastForm["channel"]);
        }

        [Fact]
        public void FailureCodesThrowTheirMessages()
        {
            // 10090 passes the server's message through unless it is "api deprecated", which
            // becomes an upgrade prompt. The other codes get a fixed text prefixed with the code,
            // and a reply that is not JSON is treated like 10096.
            var expected = new Dictionary<string, string>
            {
                { "{\"code\":10090,\"message\":\"库存不足\"}", "库存不足" },
                { "{\"code\":10090,\"message\":\"api deprecated\"}", "客户端版本太低，请先升级" },
                { "{\"code\":10091,\"message\":\"\"}", "10091:接口凭据错误" },
                { "{\"code\":10092,\"message\":\"\"}", "10092:缺少接口参数" },
                { "{\"code\":10093,\"message\":\"\"}", "10093:接口未定义" },
                { "{\"code\":10096,\"message\":\"\"}", "10096:与服务器通信失败" },
                { "not json", "10096:与服务器通信失败" },
            };
            foreach (var pair in expected)
            {
                _server.Reply = pair.Key;
                // Assert.Throws matches the exact type, so these failures raise Exception itself,
                // not a subtype.
                var ex = Assert.Throws<Exception>(() => StandApi.SinglePost<Result>("store.info", null));
                Assert.Equal(pair.Value, ex.Message);
            }
        }

        [Fact]
        public void Codes10094And10095PassThrough()
        {
            foreach (var code in new[] { 10094, 10095 })
            {
                // Both codes return normally and carry the inner data, here ErrCode 3, for the
                // caller to judge.
                _server.Reply = "{\"code\":" + code + ",\"message\":\"m\",\"data\":{\"ErrCode\":3,\"ErrMsg\":\"e\"}}";

                var response = StandApi.SinglePost<Result>("store.info", null);

                Assert.Equal(code, response.Code);
                Assert.Equal(3, response.Data.ErrCode);
            }
        }

        [Fact]
        public void DefaultFieldsReachTheServer()
        {
            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":1}";

            StandApi.SinglePost<int>("store.info", new Dictionary<string, string> { { "storeCode", "S1" } });

            // These come from the defaults FakeBackEnd hands back to Configure, merged with the
            // caller's own storeCode.
            Assert.Equal("obravan", _server.LastForm["product"]);
            Assert.Equal("1.2.7.08", _server.LastForm["version"]);
            Assert.Equal("alpha", _server.LastForm["product_kind"]);
            Assert.Equal("S1", _server.LastForm["storeCode"]);
        }

        [Fact]
        public void DictionaryPassedTwiceThrows()
        {
            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":1}";
            var parms = new Dictionary<string, string> { { "storeCode", "S1" } };
            StandApi.SinglePost<int>("store.info", parms);

            // A second call with the same dictionary throws ArgumentException, so each call needs
            // a fresh dictionary.
            Assert.Throws<ArgumentException>(() => StandApi.SinglePost<int>("store.info", parms));
        }
    }
}
