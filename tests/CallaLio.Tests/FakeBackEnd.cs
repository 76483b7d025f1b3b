/*
 * Stands in for the back end over HTTP on the loopback address. The constructor binds a free port,
 * starts a background thread that answers each post, and points the static StandApi at that
 * address. Because StandApi is static, every test class here that uses this server is in the
 * "StandApi" collection. xUnit runs the classes of one collection one after another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using CallaLio.Service;

namespace CallaLio.Tests
{
    /// <summary>
    /// A listener on 127.0.0.1 that answers API posts as the back end would: it keeps the last form it was sent
    /// and replies with the JSON text the test sets. StandApi is pointed at it, with the program's own default
    /// fields.
    /// </summary>
    public sealed class FakeBackEnd : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public FakeBackEnd()
        {
            // Port 0 lets the system pick an unused port; the probe is stopped at once so the
            // HttpListener can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Runs as a background thread, so a listener still waiting does not keep the test
            // process alive.
            new Thread(Serve) { IsBackground = true }.Start();

            // Reads StandApi's private static defaults by reflection and hands them back to
            // Configure, so the extra fields sent with every request stay the program's own.
            // GetField returns null if that field is renamed.
            var defaults = (IDictionary<string, string>)typeof(StandApi)
                .GetField("_extraData", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            StandApi.Configure(Url, "key", "secret", "sha1", defaults);
        }

        public string Url { get; private set; }

        public string Reply { get; set; }

        public Dictionary<string, string> LastForm { get; private set; }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Requests are handled one at a time on this thread; GetContext throws once
                    // Dispose closes the listener, which ends the loop and the thread.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var form = new Dictionary<string, string>();
                // Parses a URL-encoded form: "api=store.info&storeCode=S1" gives api → store.info
                // and storeCode → S1. A pair with no '=' maps to an empty value, and a repeated
                // key keeps its last value.
                foreach (var pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = pair.Split('=');
                    form[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
                }
                // Stored before the response is closed, so when the client's post returns,
                // LastForm holds that request's fields.
                LastForm = form;
                // A null Reply is sent as an empty body.
                var bytes = Encoding.UTF8.GetBytes(Reply ?? "");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
