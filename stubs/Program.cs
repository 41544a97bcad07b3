// Stand-ins for the servers and the device that the programs talk to, all on 127.0.0.1:
// port 8443 (HTTPS, certificate https.pfx): the portal API, the gate-pass API, the public-IP service
// and the AUA server;
// port 1433: SQL Server (SqlServer.cs);
// port 11100: the RD service of a fingerprint device, or of an iris device when started with `Iris`
// (`none`: no device). Their data, from data.json beside this file, lives in memory.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Mono.Security.Interface;

namespace Stubs
{
    class Reply
    {
        public int Status = 200;
        public string ContentType = "application/json";
        public string Body;

        public static Reply Json(object value, int status = 200) => new Reply { Status = status, Body = JsonConvert.SerializeObject(value) };
        public static Reply Xml(string xml) => new Reply { ContentType = "application/xml", Body = xml };
        public static Reply Text(string text) => new Reply { ContentType = "text/plain", Body = text };
    }

    static class Program
    {
        static readonly object Lock = new object();

        static void Main(string[] args)
        {
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
            PortalApi portal = new PortalApi(data);
            AuaServer aua = new AuaServer(data);
            Serve("https://127.0.0.1:8443/", (request, body) => request.Url.AbsolutePath.StartsWith("/api/aua/") ? aua.Handle(request, body) : portal.Handle(request, body));
            new SqlServer().Start();
            string modality = args.Length > 0 ? args[0] : "Finger";
            if (modality != "none")
                Serve("http://127.0.0.1:11100/", new RdService(modality).Handle);
            Console.WriteLine("stand-ins ready");
            Thread.Sleep(Timeout.Infinite);
        }

        static void Serve(string prefix, Func<HttpListenerRequest, string, Reply> handler)
        {
            HttpListener listener = prefix.StartsWith("https:")
                ? MonoTlsProviderFactory.CreateHttpListener(new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "https.pfx"), ""))
                : new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    _ = Task.Run(() => Answer(context, handler));
                }
            });
        }

        static void Answer(HttpListenerContext context, Func<HttpListenerRequest, string, Reply> handler)
        {
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            Reply reply;
            try
            {
                lock (Lock)
                    reply = handler(context.Request, body);
            }
            catch (Exception ex)
            {
                reply = new Reply { Status = 400, ContentType = "text/plain", Body = ex.Message };
            }
            Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery} -> {reply.Status}");
            byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
            context.Response.StatusCode = reply.Status;
            context.Response.ContentType = reply.ContentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
