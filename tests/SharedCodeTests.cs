using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Shared code under every page: the SQL filter (Sys.CheckSql), the cookie cipher's keys (DorraLorSecurity).</summary>
    public class SharedCodeTests : IClassFixture<Site>
    {
        readonly Site site;
        public SharedCodeTests(Site site) { this.site = site; }

        [Fact]
        public void SqlFilterRemovesNestedAndUpperCaseTokens()
        {
            Assert.Equal("ab", dorralor.Sys.CheckSql("a<<<>>>b"));
            Assert.Equal("", dorralor.Sys.CheckSql("SCRIPT>"));
            Assert.Equal("AB12CD34-EF56", dorralor.Sys.CheckSql("AB12CD34-EF56"));
        }

        public static string EncryptSysOne() { return dorralor.MySecurity.EncryptSys("1") + "|" + dorralor.MySecurity.DecryptSys(dorralor.MySecurity.EncryptSys("1")); }

        // a site with its own DesKeySys in web.config encrypts its cookies with that key, not the built-in one
        [Fact]
        public void CookieKeyComesFromTheSetting()
        {
            string root = site.Root + "-key";
            if (Directory.Exists(root)) Directory.Delete(root, true);
            foreach (var d in Directory.GetDirectories(site.Root, "*", SearchOption.AllDirectories)) Directory.CreateDirectory(d.Replace(site.Root, root));
            foreach (var f in Directory.GetFiles(site.Root, "*", SearchOption.AllDirectories)) File.Copy(f, f.Replace(site.Root, root));
            string config = Path.Combine(root, "web.config");
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "\\s*<add key=\"DesKeySys\"[^>]*>", "")
                .Replace("<appSettings>", "<appSettings><add key=\"DesKeySys\" value=\"k26k26k2\" />"));
            try
            {
                string[] there = Behind.Host(root).Run("/Default.aspx", "", null, null, null, typeof(SharedCodeTests), "EncryptSysOne").Split('\n')[0].Split('|');
                Assert.Equal("1", there[1]);
                Assert.NotEqual(dorralor.MySecurity.EncryptSys("1"), there[0]);
            }
            finally { Directory.Delete(root, true); }
        }
    }
}
