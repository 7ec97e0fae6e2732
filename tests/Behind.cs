using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.UI;

namespace Tests
{
    /// <summary>
    /// Runs a job's own code in-process, behind the expiry check in Msg's constructor (README): an ASP.NET
    /// host over the test's copy of web/, one request context (path, query, posted form, Forms identity),
    /// the page class with its controls, then the job's handler.
    /// </summary>
    public class Behind : MarshalByRefObject
    {
        public static Behind Host(string root)
        {
            // hosts here watch no files: a host's watchers hold inotify instances, 128 for all this user's processes, the sites' too
            Environment.SetEnvironmentVariable("MONO_MANAGED_WATCHER", "disabled");
            return (Behind)ApplicationHost.CreateApplicationHost(typeof(Behind), "/", root);
        }

        public override object InitializeLifetimeService() { return null; }

        /// <summary>Calls the static method type.method(), in a request for path?query posted with form, as user in role; returns what it returned and what was written.</summary>
        public string Run(string path, string query, string form, string user, string role, Type type, string method)
        {
            var output = new StringWriter();
            var ctx = new HttpContext(new Request(path, query, form, output));
            HttpContext.Current = ctx;
            if (user != null)
                ctx.User = new GenericPrincipal(new FormsIdentity(new FormsAuthenticationTicket(1, user, DateTime.Now, DateTime.Now.AddHours(1), false, role)), role.Split(','));
            string result = "";
            try { result = (string)type.GetMethod(method).Invoke(null, null); }
            catch (TargetInvocationException e) when (e.InnerException is ThreadAbortException) { Thread.ResetAbort(); }
            try { ctx.Response.Flush(); } catch (HttpException) { }
            return result + "\n" + output + "\n" + ctx.Response.RedirectLocation;
        }

        class Request : SimpleWorkerRequest
        {
            readonly byte[] body;
            public Request(string path, string query, string form, TextWriter output) : base(path, query, output)
            {
                body = form == null ? null : Encoding.UTF8.GetBytes(form);
            }
            public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
            public override string GetKnownRequestHeader(int index)
            {
                if (body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (body != null && index == HeaderContentLength) return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
            public override byte[] GetPreloadedEntityBody() { return body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return body != null; }
        }

        /// <summary>In a Run method: the page class of the current request, its declared controls created, ready for its handlers.</summary>
        public static T Page<T>() where T : System.Web.UI.Page, new()
        {
            var page = new T();
            typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
            for (var t = typeof(T); t != typeof(System.Web.UI.Page); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(page) == null)
                    {
                        var c = (Control)Activator.CreateInstance(f.FieldType);
                        c.ID = f.Name;
                        page.Controls.Add(c);
                        f.SetValue(page, c);
                    }
            return page;
        }

        /// <summary>
        /// In a Run method: the page built from its markup (controls, list items, grid columns, templates, user controls), as the site
        /// compiles it; wired: its events wired (InitializeComponent); msg: that field set to a Msg past the expiry check.
        /// </summary>
        public static T Markup<T>(string path, bool wired = false, string msg = null) where T : System.Web.UI.Page
        {
            var p = (T)BuildManager.CreateInstanceFromVirtualPath(path, typeof(System.Web.UI.Page));
            typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p, new object[] { HttpContext.Current });
            Call(p, "FrameworkInitialize");
            if (wired) Call(p, "InitializeComponent");
            if (msg != null) Set(p, msg, Msg(p));
            return p;
        }

        /// <summary>A page's declared control (or other field) by name.</summary>
        public static T Control<T>(object page, string name)
        {
            return (T)Field(page, name).GetValue(page);
        }

        /// <summary>Sets a page's field by name (e.g. its msg).</summary>
        public static void Set(object page, string name, object value)
        {
            Field(page, name).SetValue(page, value);
        }

        static FieldInfo Field(object page, string name)
        {
            for (var t = page.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f;
            }
            throw new MissingFieldException(page.GetType().Name, name);
        }

        /// <summary>Calls a page's (private) member by name, as its event wiring would.</summary>
        public static object Call(object page, string name, params object[] args)
        {
            for (var t = page.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m == null) continue;
                if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { null, EventArgs.Empty };
                return m.Invoke(page, args);
            }
            throw new MissingMethodException(page.GetType().Name, name);
        }

        /// <summary>Where a request stops at the expiry check: new Msg (in a stack trace or an error page).</summary>
        public const string StoppedAtMsg = "dorralor.Msg..ctor";

        /// <summary>Calls a member whose request goes on into new Msg: says where it stopped.</summary>
        public static string Stops(object target, string name, params object[] args)
        {
            try { Call(target, name, args); return "ran through"; }
            catch (TargetInvocationException e) { return e.InnerException.StackTrace.Contains(StoppedAtMsg) ? "stopped at Msg" : e.InnerException.ToString(); }
        }

        /// <summary>The page's Msg, as it stands once its constructor's expiry check has passed.</summary>
        public static dorralor.Msg Msg(System.Web.UI.Page page)
        {
            var msg = (dorralor.Msg)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(dorralor.Msg));
            typeof(dorralor.Msg).GetField("page", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(msg, page);
            return msg;
        }
    }

    /// <summary>A request posting one file (multipart), made the current one for the rest of a Run method.</summary>
    public class Multipart : SimpleWorkerRequest
    {
        readonly byte[] body;
        const string Boundary = "----multipart";

        Multipart(string path, string query, byte[] body) : base(path.TrimStart('/'), query, new StringWriter()) { this.body = body; }

        public static void Use(string path, string query, string input, string file, byte[] data)
        {
            var s = new MemoryStream();
            var head = Encoding.UTF8.GetBytes("--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + input + "\"; filename=\"" + file + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            s.Write(head, 0, head.Length);
            s.Write(data, 0, data.Length);
            var tail = Encoding.UTF8.GetBytes("\r\n--" + Boundary + "--\r\n");
            s.Write(tail, 0, tail.Length);
            HttpContext.Current = new HttpContext(new Multipart(path, query, s.ToArray()));
        }

        public override string GetHttpVerbName() { return "POST"; }
        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType) return "multipart/form-data; boundary=" + Boundary;
            if (index == HeaderContentLength) return body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
    }
}
