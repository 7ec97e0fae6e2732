using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the site as README does (start.sh), on a free port, over a fresh copy of web/ and its database.</summary>
    public class Site : IDisposable
    {
        public static readonly string Repo = FindRepo();
        public readonly string Root;
        public readonly int Port;

        public Site()
        {
            Port = FreePort();
            Root = Path.Combine(Path.GetTempPath(), "dorralor-site-" + Port);
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Copy(Path.Combine(Repo, "web"), Root);
            foreach (var db in Directory.GetFiles(Path.Combine(Root, "App_Data"), "*.db")) File.Delete(db);
            // the test assemblies Behind hosts go into bin before the site starts: copied later, they restart the running site
            foreach (var f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                if (!File.Exists(Path.Combine(Root, "bin", Path.GetFileName(f)))) File.Copy(f, Path.Combine(Root, "bin", Path.GetFileName(f)));
            Run("start.sh", "");
            for (int i = 0; i < 100; i++)
            {
                try { using (var c = new TcpClient("127.0.0.1", Port)) break; } catch (SocketException) { System.Threading.Thread.Sleep(200); }
            }
        }

        public string DbPath { get { return Path.Combine(Root, "App_Data", "dorralor.db"); } }

        void Run(string script, string arg)
        {
            var psi = new ProcessStartInfo("/bin/sh", Path.Combine(Repo, script) + " " + arg) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["PORT"] = Port.ToString();
            psi.EnvironmentVariables["SITE_ROOT"] = Root;
            psi.EnvironmentVariables["NO_BUILD"] = "1";
            psi.EnvironmentVariables.Remove("MONO_MANAGED_WATCHER");
            using (var p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd() + p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(script + " failed: " + err);
            }
        }

        public void Dispose() { Run("start.sh", "stop"); }

        public Browser NewBrowser() { return new Browser("http://127.0.0.1:" + Port + "/"); }

        public Page Get(string path) { return NewBrowser().Get(path); }

        /// <summary>Runs the SQL on the site's database (args as @p0, @p1, …); returns the first value it selects.</summary>
        public object Sql(string sql, params object[] args)
        {
            using (var c = new SqliteConnection("Data Source=" + DbPath))
            {
                c.Open();
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>A new browser, logged in at admin/adminlogin.aspx.</summary>
        public Browser Login(string name, string pass)
        {
            var b = NewBrowser();
            b.Get("admin/adminlogin.aspx");
            b.Post("btnLogin", Browser.Fields("tbName", name, "tbPass", pass));
            return b;
        }

        /// <summary>An admin account of that role (added unless there, its password stored as MySecurity.MD5), logged in.</summary>
        public Browser Account(string name, string role, string pass = "123456")
        {
            Sql("INSERT INTO admin (UserName, [Password], UserType) SELECT @p0, @p1, @p2 WHERE NOT EXISTS (SELECT 1 FROM admin WHERE UserName=@p0)",
                name, new dorralor.MySecurity().MD5(pass), role);
            return Login(name, pass);
        }

        static string FindRepo()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "start.sh"))) d = d.Parent;
            return d.FullName;
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (var d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }
    }

    public class Page
    {
        public HttpStatusCode Status;
        public string Html;
        public Uri Url;
        public Uri Location;

        /// <summary>The hidden and named inputs of the page's form, as a browser would post them.</summary>
        public Dictionary<string, string> Form()
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
                if (name == null || type == "submit" || type == "button" || type == "image" || type == "file") continue;
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, "\\schecked", RegexOptions.IgnoreCase)) continue;
                form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match m in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "^\r?\n", ""));   // a browser drops the newline after <textarea>
            foreach (Match m in Regex.Matches(Html, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                var opt = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected", RegexOptions.IgnoreCase);
                if (!opt.Success) opt = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                if (opt.Success) form[m.Groups[1].Value] = WebUtility.HtmlDecode(opt.Groups[1].Success && opt.Groups[1].Value != "" ? opt.Groups[1].Value : opt.Groups[2].Value);
            }
            return form;
        }

        static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }
    }

    /// <summary>A browser: keeps cookies, follows redirects, posts forms back with their hidden fields.</summary>
    public class Browser
    {
        readonly HttpClient http;
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly Uri baseUri;
        public Page Last;

        public Browser(string baseUrl)
        {
            baseUri = new Uri(baseUrl);
            http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false });
        }

        public Page Get(string path) { return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Last != null ? Last.Url : baseUri, path))); }

        /// <summary>Form fields from name, value, name, value, …</summary>
        public static Dictionary<string, string> Fields(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>Posts the last page's form with the given fields changed and the named button pressed.</summary>
        public Page Post(string button, Dictionary<string, string> fields = null, Dictionary<string, Tuple<string, byte[]>> files = null)
        {
            var form = Last.Form();
            if (fields != null) foreach (var f in fields) form[f.Key] = f.Value;
            if (button != null) form[button] = "x";
            HttpContent content;
            if (files == null) content = new FormUrlEncodedContent(form);
            else
            {
                var multi = new MultipartFormDataContent();
                foreach (var f in form) multi.Add(new StringContent(f.Value), f.Key);
                foreach (var f in files) multi.Add(new ByteArrayContent(f.Value.Item2), f.Key, f.Value.Item1);
                content = multi;
            }
            return Send(new HttpRequestMessage(HttpMethod.Post, Last.Url) { Content = content });
        }

        Page Send(HttpRequestMessage req)
        {
            for (int hops = 0; ; hops++)
            {
                var resp = http.SendAsync(req).Result;
                var page = new Page { Status = resp.StatusCode, Html = resp.Content.ReadAsStringAsync().Result, Url = req.RequestUri, Location = resp.Headers.Location };
                if ((int)resp.StatusCode / 100 != 3 || resp.Headers.Location == null || hops > 5) return Last = page;
                req = new HttpRequestMessage(HttpMethod.Get, new Uri(req.RequestUri, resp.Headers.Location));
            }
        }
    }
}
