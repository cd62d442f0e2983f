// Stand-in of the product's web server: serves GITWebService's .asmx files through ASP.NET's
// hosting API from an HttpListener (Debian's xsp4 does not start on this Mono).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Rallelix.StubServer
{
    public class Host : MarshalByRefObject
    {
        /// <summary>
        /// Rallelix.StubServer.exe [port]: serves http://+:port/GITWebService/ (port 80 by default).
        /// </summary>
        public static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "80";
            string physicalDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/GITWebService", physicalDir);
            host.Run("http://*:" + port + "/GITWebService/");
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Run(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(state => Process(context));
            }
        }

        private static void Process(HttpListenerContext context)
        {
            try
            {
                HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                context.Response.Abort();
            }
        }
    }

    /// <summary>
    /// One HttpListener request handed to ASP.NET: the body is read up front, the answer buffered
    /// and sent when ASP.NET ends the request.
    /// </summary>
    internal class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private HttpListenerContext context;
        private byte[] body;
        private MemoryStream output = new MemoryStream();

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.Substring(HttpRuntime.AppDomainAppVirtualPath.Length).TrimStart('/'),
                   context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.context = context;
            using (MemoryStream ms = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
        }

        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return context.Request.Url.Host; }
        public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }
        public override string[][] GetUnknownRequestHeaders()
        {
            return context.Request.Headers.AllKeys.Where(k => GetKnownRequestHeaderIndex(k) < 0)
                .Select(k => new[] { k, context.Request.Headers[k] }).ToArray();
        }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        /// <summary>
        /// The status description is ignored in this stub, so HttpListener sends its own default
        /// reason phrase rather than the one ASP.NET chose.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription) { context.Response.StatusCode = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }
        public override void SendUnknownResponseHeader(string name, string value)
        {
            // These three headers from ASP.NET are dropped in this stub; HttpListener manages
            // them, and EndOfRequest sets the length from the buffered output.
            if (name == "Content-Length" || name == "Transfer-Encoding" || name == "Connection") return;
            if (name == "Content-Type") context.Response.ContentType = value;
            else context.Response.Headers[name] = value;
        }
        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }
        /// <summary>
        /// Flushes are ignored in this stub: all output stays in the memory buffer until
        /// EndOfRequest, so a response is never streamed in parts as ASP.NET's flushes would allow.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest()
        {
            context.Response.ContentLength64 = output.Length;
            output.WriteTo(context.Response.OutputStream);
            context.Response.OutputStream.Close();
        }
    }
}
