// Stand-in for the cellar server: HTTP on the loopback address and SOAP 1.1 RPC/literal, read and
// written with the proxy's own method signatures (src/ixlalio/MobileWebService.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using PistolGrip.ixlalio;

namespace MobileServer
{
    /// <summary>
    /// Serves a Service at a URL's port and path on 127.0.0.1. Requests are handled one at a time
    /// on one thread, so the service's state needs no locks.
    /// </summary>
    public class Server
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Ns = "http://mobile.wms.vendor.example/jaws";
        const string SessionCookie = "JSESSIONID";

        private HttpListener listener = new HttpListener();
        private Service service;
        private HashSet<string> sessions = new HashSet<string>();
        private Dictionary<string, XmlSerializer[]> serializers = new Dictionary<string, XmlSerializer[]>();

        public Server(string prefixUrl, string seedFile)
        {
            service = new Service(State.Load(seedFile));
            Uri uri = new Uri(prefixUrl.TrimEnd('/') + "/");
            // The proxy names the host "localhost", Mono's listener matches the Host header: both
            // names bind to the loopback address only.
            listener.Prefixes.Add("http://127.0.0.1:" + uri.Port + uri.AbsolutePath);
            listener.Prefixes.Add("http://localhost:" + uri.Port + uri.AbsolutePath);
        }

        public void Start()
        {
            listener.Start();
            new Thread(run) { IsBackground = true, Name = "MobileServer" }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void run()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { handle(ctx); }
                catch (Exception e) { Console.WriteLine(e); }
                finally { ctx.Response.Close(); }
            }
        }

        private void handle(HttpListenerContext ctx)
        {
            Cookie cookie = ctx.Request.Cookies[SessionCookie];
            string session = cookie != null ? cookie.Value : null;
            XmlElement op = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ctx.Request.InputStream);
                XmlNodeList bodies = doc.GetElementsByTagName("Body", SoapNs);
                if (bodies.Count > 0)
                {
                    foreach (XmlNode n in bodies[0].ChildNodes)
                    {
                        if (n is XmlElement) { op = (XmlElement)n; break; }
                    }
                }
            }
            catch (XmlException e)
            {
                reply(ctx, 500, w => fault(w, "soap:Client", e.Message));
                return;
            }
            string name = op == null ? "" : op.LocalName;
            MethodInfo proxy = op != null && op.NamespaceURI == Ns ? typeof(MobileWebService).GetMethod(name) : null;
            MethodInfo impl = typeof(Service).GetMethod(name);
            if (proxy == null || impl == null)
            {
                reply(ctx, 500, w => fault(w, "soap:Client", "Unknown operation '" + name + "'"));
                return;
            }
            if (name != "login" && (session == null || !sessions.Contains(session)))
            {
                reply(ctx, 500, w => fault(w, "NO_AUTH", "Not logged in or the session has ended"));
                return;
            }
            XmlSerializer[] xs;
            object result;
            try
            {
                xs = serializersFor(proxy);
                object[] args = (object[])xs[0].Deserialize(new XmlNodeReader(op));
                result = impl.Invoke(service, args);
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                reply(ctx, 500, w => fault(w, "soap:Server", cause.Message));
                return;
            }
            AuthResponse auth = result as AuthResponse;
            if (auth != null && auth.authMessage == "AUTH")
            {
                // A later login keeps the client's cookie live: the proxy keeps the first cookie
                // it was given for good.
                if (session == null)
                {
                    session = Guid.NewGuid().ToString("N");
                }
                sessions.Add(session);
                ctx.Response.Headers.Add("Set-Cookie", SessionCookie + "=" + session + "; Path=/");
            }
            object[] values = proxy.ReturnType == typeof(void) ? new object[0] : new object[] { result };
            reply(ctx, 200, w => xs[1].Serialize(w, values));
        }

        /// <summary>
        /// The request and the {operation}Response element, mapped as the proxy maps them: the
        /// parameters as arg0..argN with their XML attributes, the result as "return" with the
        /// method's return attributes.
        /// </summary>
        private XmlSerializer[] serializersFor(MethodInfo m)
        {
            XmlSerializer[] xs;
            if (!serializers.TryGetValue(m.Name, out xs))
            {
                List<XmlReflectionMember> inMembers = new List<XmlReflectionMember>();
                foreach (ParameterInfo p in m.GetParameters())
                {
                    inMembers.Add(new XmlReflectionMember { MemberName = p.Name, MemberType = p.ParameterType, XmlAttributes = new XmlAttributes(p) });
                }
                List<XmlReflectionMember> outMembers = new List<XmlReflectionMember>();
                if (m.ReturnType != typeof(void))
                {
                    outMembers.Add(new XmlReflectionMember { MemberName = "return", MemberType = m.ReturnType, XmlAttributes = new XmlAttributes(m.ReturnTypeCustomAttributes) });
                }
                // One serializer per mapping: Mono's FromMappings fails when two share a type.
                xs = new XmlSerializer[] { serializer(m.Name, inMembers), serializer(m.Name + "Response", outMembers) };
                serializers[m.Name] = xs;
            }
            return xs;
        }

        private static XmlSerializer serializer(string element, List<XmlReflectionMember> members)
        {
            XmlReflectionImporter importer = new XmlReflectionImporter();
            importer.IncludeTypes(typeof(MobileWebService));
            XmlMembersMapping mapping = importer.ImportMembersMapping(element, Ns, members.ToArray(), true, true);
            return XmlSerializer.FromMappings(new XmlMapping[] { mapping })[0];
        }

        private static void fault(XmlWriter w, string code, string message)
        {
            w.WriteStartElement("soap", "Fault", SoapNs);
            w.WriteElementString("faultcode", "", code);
            w.WriteElementString("faultstring", "", message);
            w.WriteElementString("detail", "", "");
            w.WriteEndElement();
        }

        private static void reply(HttpListenerContext ctx, int status, Action<XmlWriter> body)
        {
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = ms.Length;
            ms.WriteTo(ctx.Response.OutputStream);
        }
    }
}
