// Stand-in for the real mail service, which can't be had here: hosts Mono's ASP.NET in this
// program and feeds it the requests of an HttpListener on 127.0.0.1, so that MailService.asmx
// answers the MailWebService proxy. Usage: mono bin/MailService.exe PORT
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace ContextWebService {
    public class Host : MarshalByRefObject {
        public static void Main(string[] args) {
            // ASP.NET's root is this folder; the program itself sits in its bin/.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            host.Serve("http://127.0.0.1:" + args[0] + "/");
        }

        public void Serve(string prefix) {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Serving " + prefix + "MailService.asmx");
            while (true) {
                HttpRuntime.ProcessRequest(new ListenerWorkerRequest(listener.GetContext()));
            }
        }
    }

    /// <summary>
    /// Hands one HttpListener request to ASP.NET and its answer back to the listener.
    /// </summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest {
        private HttpListenerContext context;

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), null) {
            this.context = context;
        }

        public override string GetHttpVerbName() {
            return this.context.Request.HttpMethod;
        }

        public override string GetKnownRequestHeader(int index) {
            return this.context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name) {
            return this.context.Request.Headers[name];
        }

        public override int ReadEntityBody(byte[] buffer, int size) {
            return this.context.Request.InputStream.Read(buffer, 0, size);
        }

        public override void SendStatus(int statusCode, string statusDescription) {
            this.context.Response.StatusCode = statusCode;
            this.context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) {
            this.SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value) {
            if (name == "Content-Length") {
                this.context.Response.ContentLength64 = long.Parse(value);
            } else {
                this.context.Response.AddHeader(name, value);
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length) {
            this.context.Response.OutputStream.Write(data, 0, length);
        }

        public override void FlushResponse(bool finalFlush) {
        }

        public override void EndOfRequest() {
            this.context.Response.Close();
        }
    }
}
