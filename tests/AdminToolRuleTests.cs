using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Admin tools: SQL page, QQ widget, file manager, logs.</summary>
    public class AdminToolRuleTests : IClassFixture<Site>
    {
        readonly Site site;
        public AdminToolRuleTests(Site site) { this.site = site; }

        string Root(string path) { return Path.Combine(site.Root, path); }

        static Dictionary<string, Tuple<string, byte[]>> Upload(string name, string text)
        {
            return new Dictionary<string, Tuple<string, byte[]>> { { "FileFrom", Tuple.Create(name, Encoding.UTF8.GetBytes(text)) } };
        }

        [Fact]
        public void SqlCmdRunsNothingForARoleWhoseButtonIsDisabled()
        {
            long before = Convert.ToInt64(site.Sql("SELECT count(*) FROM title"));
            var b = site.Account("i23admin", "系统管理员");
            b.Get("/administrator/SqlCmd.aspx");
            b.Post("BtnCmdSql", Browser.Fields("TbSqlStr", "INSERT INTO title DEFAULT VALUES", "TbAdminPass", "nono"));
            Assert.Equal(before, Convert.ToInt64(site.Sql("SELECT count(*) FROM title")));
        }

        [Fact]
        public void QQKeepsItsScriptFileInTheJsFolder()
        {
            File.WriteAllText(Root("q23.htm"), "keep");
            var b = site.Account("i23admin", "系统管理员");
            b.Get("/administrator/QQ.aspx");
            Assert.Contains("src='js/QQq23.htm'", b.Post("BtnOK", Browser.Fields("TbTitle", "a/../../q23", "TbQQNo", "10001对话")).Form()["TbJS"]);
            Assert.Contains("p=1:10001:25", File.ReadAllText(Root("js/QQq23.htm")));
            Assert.Equal("keep", File.ReadAllText(Root("q23.htm")));
            Assert.Contains("p=1:10001:25", b.Post("BtnLoad").Form()["TbJS"]);
            b.Post("BtnDelJs");
            Assert.Equal("keep", File.ReadAllText(Root("q23.htm")));
            Assert.Equal("", File.ReadAllText(Root("js/QQq23.htm")).Trim());
        }

        [Fact]
        public void UpFilesStoresAFileByItsOwnNameAndNoPageToRun()
        {
            string dir = Root("administrator/data/UpDir/files");
            var b = site.Account("i23admin", "系统管理员");
            b.Get("/administrator/UpFiles.aspx");
            b.Post("BtnUpLoad", null, Upload("docs/u23.txt", "notice"));
            Assert.Equal("notice", File.ReadAllText(Path.Combine(dir, "u23.txt")));
            b.Get("UpFiles.aspx");
            b.Post("BtnUpLoad", null, Upload("u23.aspx", "<%= 6 * 7 %>"));
            Assert.False(File.Exists(Path.Combine(dir, "u23.aspx")));
        }

        [Fact]
        public void UpFilesListsAndChangesNothingWhileLocked()
        {
            string dir = Root("administrator/data/UpDir/images");
            File.WriteAllText(Path.Combine(dir, "lock23.txt"), "x");
            File.WriteAllText(Root("administrator/data/UpDir/files/lock23-f.txt"), "x");
            var early = site.Account("i23admin", "系统管理员");
            early.Get("/administrator/UpFiles.aspx");
            var list = early.Post(null, Browser.Fields("DdlPath", "images", "__EVENTTARGET", "DdlPath"));
            string prefix = "";
            foreach (Match tr in Regex.Matches(list.Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
                if (tr.Groups[1].Value.Contains("lock23.txt")) prefix = Regex.Match(tr.Groups[1].Value, "name=\"(DataGrid1\\$ctl\\d+)\\$").Groups[1].Value;
            site.Sql("UPDATE P_Code SET IsReadOnly='no'");
            try
            {
                var b = site.Account("i23lock", "系统管理员");
                var page = b.Get("/administrator/UpFiles.aspx");
                Assert.Contains("系统已经锁定", page.Html);
                Assert.DoesNotContain("lock23-f.txt", page.Html);
                b.Post("BtnUpLoad", null, Upload("lock23-new.txt", "x"));
                Assert.False(File.Exists(Root("administrator/data/UpDir/files/lock23-new.txt")));
                // deletes pressed on the list shown before the lock
                b.Last = list;
                b.Post(prefix + "$ctl00");
                Assert.True(File.Exists(Path.Combine(dir, "lock23.txt")));
                b.Last = list;
                b.Post("BtnDels", Browser.Fields(prefix + "$CheckItem", "on"));
                Assert.True(File.Exists(Path.Combine(dir, "lock23.txt")));
            }
            finally { site.Sql("UPDATE P_Code SET IsReadOnly=''"); }
        }

        [Fact]
        public void LogmanageFindsWithAnEmptyOrUnreadableDateBox()
        {
            site.Sql("INSERT INTO B_Baokao_Log VALUES ('系统设置', 'i23admin', 'cmd', 'month-old-23', -1, '"
                + DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss") + "')");
            var b = site.Account("i23admin", "系统管理员");
            b.Get("/administrator/Logmanage.aspx");
            var page = b.Post("BtnFind", Browser.Fields("TbStartTime", ""));
            Assert.Equal(System.Net.HttpStatusCode.OK, page.Status);
            Assert.Contains("month-old-23", page.Html);
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Post("BtnFind", Browser.Fields("TbEndTime", "next week")).Status);
        }
    }
}
