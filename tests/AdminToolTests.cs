using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.UI.WebControls;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests
{
    /// <summary>Admin tools: mail, files, temp folders, database backup and purge, SQL, QQ widget, logs.</summary>
    public class AdminToolTests : IClassFixture<Site>
    {
        readonly Site site;
        public AdminToolTests(Site site) { this.site = site; }

        long Count(string sql) { return Convert.ToInt64(site.Sql(sql)); }

        static Dictionary<string, Tuple<string, byte[]>> Upload(string input, string name, string text)
        {
            return new Dictionary<string, Tuple<string, byte[]>> { { input, Tuple.Create(name, Encoding.UTF8.GetBytes(text)) } };
        }

        // the naming prefix of the grid row showing that text, e.g. DataGrid1$ctl03
        static string Row(Page page, string text)
        {
            foreach (Match tr in Regex.Matches(page.Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
                if (tr.Groups[1].Value.Contains(text)) return Regex.Match(tr.Groups[1].Value, "name=\"(DataGrid1\\$ctl\\d+)\\$").Groups[1].Value;
            throw new Exception("no row " + text);
        }

        string Root(string path) { return Path.Combine(site.Root, path); }

        static Behind host;
        static string hostRoot;
        Behind Host()
        {
            if (hostRoot != site.Root) { host = Behind.Host(site.Root); hostRoot = site.Root; }
            return host;
        }

        string Run(string path, string query, Func<string> method)
        {
            return Host().Run(path, query, null, "i11admin", "系统管理员", typeof(AdminToolTests), method.Method.Name);
        }

        /// <summary>A minimal SMTP server on 127.0.0.1:2525 (web.config's mail server) keeping each mail's dialogue.</summary>
        class Sink : IDisposable
        {
            readonly TcpListener l = new TcpListener(IPAddress.Loopback, 2525);
            public readonly List<string> Mails = new List<string>();
            public Sink() { l.Start(); new Thread(Serve) { IsBackground = true }.Start(); }
            void Serve()
            {
                try
                {
                    while (true)
                        using (var c = l.AcceptTcpClient())
                        using (var s = c.GetStream())
                        {
                            var r = new StreamReader(s, Encoding.ASCII);
                            var w = new StreamWriter(s, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                            var mail = new StringBuilder();
                            bool data = false;
                            w.WriteLine("220 test");
                            for (string line; (line = r.ReadLine()) != null;)
                            {
                                mail.AppendLine(line);
                                if (data) { if (line == ".") { data = false; w.WriteLine("250 ok"); } }
                                else if (line.StartsWith("DATA")) { data = true; w.WriteLine("354 go"); }
                                else if (line.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                                else w.WriteLine("250 ok");
                            }
                            lock (Mails) Mails.Add(mail.ToString());
                        }
                }
                catch (Exception) { }
            }
            public void Dispose() { l.Stop(); }
        }

        // ---- admin/MailtoStudent.aspx

        [Fact]
        public void MailtoStudentGathersAndClearsAddresses()
        {
            site.Sql("INSERT INTO zt_Class (clsid, clsname, schoolnum, admin_id, isDelete, finish, clstype) VALUES (101, '一班', 2026, 0, 0, 0, 0), (102, '二班', 2026, 0, 0, 0, 0)");
            site.Sql("INSERT INTO zt_Student (clsID, Email, type) VALUES (101, 's1@bm.cn', 2), (101, 'no-address', 2), (102, 's2@bm.cn', 3)");
            site.Sql("INSERT INTO zt_administrator (Email) VALUES ('boss@bm.cn')");
            var b = site.Account("i11setup", "0");
            var page = b.Get("/admin/MailtoStudent.aspx?emailto=Some@BM.cn");
            Assert.Equal("some@bm.cn", page.Form()["txtTo"]);
            Assert.Contains(">二班</option>", page.Html);

            // 全部班级 drops the class filter; all admins are added; text without @ and . is left out
            var to = b.Post("BtnGetemail", Browser.Fields("DdlClass", "0", "DdlUserType", "1", "DdlAdmin", "1")).Form()["txtTo"];
            foreach (var a in new[] { "s1@bm.cn;", "s2@bm.cn;", "boss@bm.cn;" }) Assert.Contains(a, to);
            Assert.DoesNotContain("no-address", to);
            Assert.Equal("s2@bm.cn;", b.Post("BtnGetemail", Browser.Fields("DdlClass", "102", "DdlUserType", "1", "DdlAdmin", "0")).Form()["txtTo"]);
            Assert.Equal("s2@bm.cn;", b.Post("BtnGetemail", Browser.Fields("DdlClass", "0", "DdlUserType", "3", "DdlAdmin", "0")).Form()["txtTo"]);
            Assert.Equal("", b.Post("BtnQk").Form()["txtTo"]);
        }

        [Fact]
        public void MailtoStudentKeepsASubAdminToTheClassHeAdministers()
        {
            site.Sql("INSERT INTO Baokao_Admin (Admin_Name) VALUES ('i11sub')");
            long id = Count("SELECT Admin_id FROM Baokao_Admin WHERE Admin_Name='i11sub'");
            site.Sql("INSERT INTO zt_Class (clsid, clsname, schoolnum, admin_id, isDelete, finish, clstype) VALUES (201, '三班', 2026, " + id + ", 0, 0, 0), (202, '四班', 2026, 0, 0, 0, 0)");
            site.Sql("INSERT INTO zt_Student (clsID, Email, type) VALUES (201, 'c3@bm.cn', 2), (202, 'c4@bm.cn', 2)");
            var b = site.Account("i11sub", "subadmin");
            b.Get("/admin/MailtoStudent.aspx");
            Assert.Equal("c3@bm.cn;", b.Post("BtnGetemail", Browser.Fields("DdlClass", "0", "DdlUserType", "1", "DdlAdmin", "0")).Form()["txtTo"]);
        }

        [Fact]
        public void MailtoStudentSendsSubjectBodyAndAttachmentToEachAddress()
        {
            using (var smtp = new Sink())
            {
                var b = site.Account("i11setup", "0");
                b.Get("/admin/MailtoStudent.aspx");
                // the mails go out before the success report, which stops at the expiry check
                b.Post("btnSend", Browser.Fields("txtTo", "x1@bm.cn;x2@bm.cn", "txtSubject", "考试通知", "txtBody", "明天八点考试"), Upload("File1", "notice.txt", "带上准考证"));
                Assert.Equal(2, smtp.Mails.Count);
                var gb = Encoding.GetEncoding("GB2312");
                string body = string.Concat(gb.GetBytes("明天八点考试").Select(x => "=" + x.ToString("X2")));
                string file = Convert.ToBase64String(Encoding.UTF8.GetBytes("带上准考证"));
                foreach (var to in new[] { "x1@bm.cn", "x2@bm.cn" })
                {
                    var mail = smtp.Mails.Single(m => m.Contains("RCPT TO:<" + to + ">"));
                    Assert.Contains("MAIL FROM:<bm@dorralor.local>", mail);
                    Assert.Contains(body, mail);
                    Assert.Contains(file, mail);
                }
            }
        }

        [Fact]
        public void MailtoStudentReportsAFailedSendAsAFailure()
        {
            var b = site.Account("i11setup", "0");
            b.Get("/admin/MailtoStudent.aspx");
            // no SMTP server: the send's own failure report is reached (it stops at the expiry check), not the success one
            var page = b.Post("btnSend", Browser.Fields("txtTo", "x3@bm.cn", "txtSubject", "s", "txtBody", "b"));
            Assert.Matches("Msg..ctor[^\\n]*\\n?\\s*at dorralor.admin.MailtoStudent.send", WebUtility.HtmlDecode(page.Html));
        }

        // ---- administrator/UpFiles.aspx, CleartempFiles.aspx

        [Fact]
        public void UpFilesUploadsAndListsNewestFirst()
        {
            string dir = Root("administrator/data/UpDir/files");
            File.WriteAllText(Path.Combine(dir, "older.txt"), "x");
            File.SetLastWriteTime(Path.Combine(dir, "older.txt"), new DateTime(2020, 1, 1));
            var b = site.Account("i11admin", "系统管理员");
            b.Get("/administrator/UpFiles.aspx");
            string name = "exam-registration-notice-for-all-candidates.txt";
            b.Post("BtnUpLoad", null, Upload("FileFrom", name, "须知"));
            Assert.Equal("须知", File.ReadAllText(Path.Combine(dir, name)));
            var html = b.Get("UpFiles.aspx").Html;
            // the long path is shown cut after 33 characters, with its extension
            Assert.Contains(">data/UpDir/files/exam-registratio...txt<", html);
            Assert.True(html.IndexOf(name) < html.IndexOf("older.txt"));
        }

        [Fact]
        public void UpFilesDeletesTickedFilesAndOneRow()
        {
            string dir = Root("administrator/data/UpDir/images");
            foreach (var f in new[] { "a.txt", "b.txt", "c.txt" }) File.WriteAllText(Path.Combine(dir, f), f);
            var b = site.Account("i11admin", "系统管理员");
            b.Get("/administrator/UpFiles.aspx");
            var list = b.Post(null, Browser.Fields("DdlPath", "images", "__EVENTTARGET", "DdlPath"));
            b.Post("BtnDels", Browser.Fields(Row(list, "a.txt") + "$CheckItem", "on"));
            Assert.False(File.Exists(Path.Combine(dir, "a.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "b.txt")));
            b.Last = list;
            b.Post(Row(list, "b.txt") + "$ctl00");
            Assert.False(File.Exists(Path.Combine(dir, "b.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "c.txt")));
        }

        [Fact]
        public void CleartempFilesShowsAndEmptiesBothTempFolders()
        {
            Directory.CreateDirectory(Root("administrator/Temp/sub"));
            File.WriteAllBytes(Root("administrator/Temp/sub/x.bin"), new byte[5000]);
            File.WriteAllBytes(Root("sh/honor/Temp/y.bin"), new byte[2048]);
            var b = site.Account("i11admin", "系统管理员");
            var page = b.Get("/administrator/CleartempFiles.aspx");
            Assert.Contains("<span id=\"Label1\">4Kb</span>", page.Html);
            Assert.Contains("<span id=\"Label2\">2Kb</span>", page.Html);
            page = b.Post("Button1");
            Assert.Contains("<span id=\"Label1\">0Kb</span>", page.Html);
            Assert.Empty(Directory.GetFileSystemEntries(Root("administrator/Temp")));
            Assert.True(File.Exists(Root("sh/honor/Temp/y.bin")));
            Assert.Contains("<span id=\"Label2\">0Kb</span>", b.Post("Button2").Html);
            Assert.Empty(Directory.GetFileSystemEntries(Root("sh/honor/Temp")));
        }

        // ---- admin/dbmanage.aspx and administrator/delDb.aspx: their Page_Load stops at the expiry check, so these begin behind it

        static T Page<T>(string msgField) where T : System.Web.UI.Page, new()
        {
            var p = Behind.Page<T>();
            Behind.Set(p, msgField, Behind.Msg(p));
            return p;
        }

        static string Q(string key) { return HttpContext.Current.Request[key]; }

        public static string Backup()
        {
            var p = Page<dorralor.admin.dbmanage>("MessageBox");
            Behind.Control<TextBox>(p, "TextBox1").Text = Q("name");
            Behind.Call(p, Q("button"));
            return "";
        }

        public static string Backups()
        {
            var p = Page<dorralor.admin.dbmanage>("MessageBox");
            Behind.Call(p, "DataBindGrid");
            return string.Join(",", Behind.Control<DataGrid>(p, "DataGrid1").Items.Cast<DataGridItem>().Select(i => i.Cells[0].Text));
        }

        public static string Command()
        {
            var p = Page<dorralor.admin.dbmanage>("MessageBox");
            var item = new DataGridItem(0, 0, ListItemType.Item);
            item.Cells.Add(new TableCell { Text = Q("name") });
            Behind.Call(p, "DataGrid1_ItemCommand", item, new DataGridCommandEventArgs(item, item, new CommandEventArgs(Q("cmd"), null)));
            return "";
        }

        public static string UploadDb()
        {
            var user = HttpContext.Current.User;
            Multipart.Use("admin/dbmanage.aspx", "", "File1", Path.GetFileName(Q("file")), File.ReadAllBytes(Q("file")));
            HttpContext.Current.User = user;
            Behind.Call(Page<dorralor.admin.dbmanage>("MessageBox"), "BtnUp_Click");
            return "";
        }

        [Fact]
        public void DbmanageBacksUpUnderANewNameOnlyAndListsBackups()
        {
            string bk = Root("DBAccess/AccessBackup/bk1.mdb");
            // the copy is made; its success report then stops at the expiry check
            Assert.ThrowsAny<Exception>(() => Run("admin/dbmanage.aspx", "name=bk1&button=btnBackup_Click", Backup));
            Assert.Equal(File.ReadAllBytes(site.DbPath), File.ReadAllBytes(bk));
            site.Sql("UPDATE P_Code SET xxmc='备份之后'");
            Assert.Contains("已存在同名的备份文件", Run("admin/dbmanage.aspx", "name=bk1&button=btnBackup_Click", Backup));
            Assert.NotEqual(File.ReadAllBytes(site.DbPath), File.ReadAllBytes(bk));
            site.Sql("UPDATE P_Code SET xxmc='示例学校'");
            Assert.Contains("请输入合法的文件名", Run("admin/dbmanage.aspx", "name=../x&button=btnBackup_Click", Backup));
            Assert.Contains("bk1", Run("admin/dbmanage.aspx", null, Backups).Split('\n')[0].Split(','));
        }

        [Fact]
        public void DbmanageRestoresDownloadsAndDeletesABackup()
        {
            Assert.ThrowsAny<Exception>(() => Run("admin/dbmanage.aspx", "name=bk2&button=btnBackup_Click", Backup));
            site.Sql("UPDATE P_Code SET xxmc='恢复之前'");
            Assert.Contains("数据库恢复成功", Run("admin/dbmanage.aspx", "cmd=backup&name=bk2", Command));
            Assert.Equal("示例学校", site.Sql("SELECT xxmc FROM P_Code"));
            Assert.Equal(1L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogType='数据库恢复' AND LogUser='i11admin' AND LogSuccess"));

            Assert.StartsWith("SQLite format 3", Run("admin/dbmanage.aspx", "cmd=Download&name=bk2", Download).Split('\n')[1]);
            Assert.Empty(Directory.GetFiles(Root("temp"), "*.bak"));

            Assert.Contains("数据库备份文件删除成功", Run("admin/dbmanage.aspx", "cmd=delete&name=bk2", Command));
            Assert.False(File.Exists(Root("DBAccess/AccessBackup/bk2.mdb")));
        }

        public static string Download() { return Command(); }

        [Fact]
        public void DbmanageSendsTheLiveDatabase()
        {
            var output = Run("admin/dbmanage.aspx", "name=live&button=BtnDown_Click", Backup).Split('\n')[1];
            Assert.StartsWith("SQLite format 3", output);
            Assert.DoesNotContain("<Script", output);
            Assert.Empty(Directory.GetFiles(Root("temp"), "*.mdb"));
            Assert.Equal(1L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogCmd='本地下载备份' AND LogTarget LIKE '%live'"));
        }

        [Fact]
        public void DbmanageRestoresAnUploadedDatabase()
        {
            string file = Path.Combine(Path.GetTempPath(), "i11-upload.mdb");
            File.Copy(site.DbPath, file, true);
            using (var c = new SqliteConnection("Data Source=" + file)) { c.Open(); using (var cmd = c.CreateCommand()) { cmd.CommandText = "UPDATE P_Code SET xxmc='上传的库'"; cmd.ExecuteNonQuery(); } }
            // the uploaded file replaces the live one; the success report then stops at the expiry check
            Assert.ThrowsAny<Exception>(() => Run("admin/dbmanage.aspx", "file=" + HttpUtility.UrlEncode(file), UploadDb));
            Assert.Equal("上传的库", site.Sql("SELECT xxmc FROM P_Code"));
            Assert.Empty(Directory.GetFiles(Root("temp"), "*.mdb"));
            site.Sql("UPDATE P_Code SET xxmc='示例学校'");
        }

        public static string Purge()
        {
            var p = Page<dorralor.administrator.delDb>("cms");
            foreach (var b in new[] { "Button1_Click", "Button2_Click", "Button5_Click", "Button6_Click" }) Behind.Call(p, b);
            return "";
        }

        [Fact]
        public void DelDbEmptiesEachTableAndLogsIt()
        {
            foreach (var t in new[] { "dorralordb", "title", "xuexiao_class", "xuexiao" }) site.Sql("INSERT INTO " + t + " DEFAULT VALUES");
            var output = Run("administrator/delDb.aspx", null, Purge);
            foreach (var t in new[] { "dorralordb", "title", "xuexiao_class", "xuexiao" }) Assert.Equal(0L, Count("SELECT count(*) FROM " + t));
            Assert.Equal(4, Regex.Matches(output, "alert\\('回收已成功'\\)").Count);
            Assert.Equal(4L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogType='System' AND LogUser='i11admin' AND LogCmd='delete' AND LogSuccess"));
            Assert.Equal(1L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogTarget='清空报名信息表'"));
        }

        // ---- administrator/DbEdit.aspx, SqlCmd.aspx

        [Fact]
        public void DbEditRunsAStatementForAnAdminAndLogsItWithTheAddress()
        {
            long before = Count("SELECT count(*) FROM xuexiao");
            var b = site.Account("i11db", "admin");
            b.Get("/administrator/DbEdit.aspx");
            b.Post("BtnCmdSql", Browser.Fields("TbSqlStr", "INSERT INTO xuexiao DEFAULT VALUES"));
            Assert.Equal(before + 1, Count("SELECT count(*) FROM xuexiao"));
            Assert.Equal(1L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogType='NO' AND LogUser='i11db' AND LogCmd='127.0.0.1' AND LogTarget='INSERT INTO xuexiao DEFAULT VALUES'"));

            var other = site.Account("i11admin", "系统管理员").Get("/administrator/DbEdit.aspx").Html;
            Assert.Contains("请联系管理员以获得更多信息!", other);
            Assert.Matches("<input[^>]*disabled[^>]*BtnCmdSql|<input[^>]*BtnCmdSql[^>]*disabled", other);
        }

        [Fact]
        public void SqlCmdRunsAStatementWithTheRightPasswordOnly()
        {
            long before = Count("SELECT count(*) FROM title");
            var b = site.Account("i11sql", "4");
            b.Get("/administrator/SqlCmd.aspx");
            b.Post("BtnCmdSql", Browser.Fields("TbSqlStr", "INSERT INTO title DEFAULT VALUES", "TbAdminPass", "wrong"));
            Assert.Equal(before, Count("SELECT count(*) FROM title"));
            b.Get("SqlCmd.aspx");
            b.Post("BtnCmdSql", Browser.Fields("TbSqlStr", "INSERT INTO title DEFAULT VALUES", "TbAdminPass", "nono"));
            Assert.Equal(before + 1, Count("SELECT count(*) FROM title"));
            Assert.Matches("<textarea[^>]*disabled", site.Account("i11admin", "系统管理员").Get("/administrator/SqlCmd.aspx").Html);
        }

        // ---- administrator/QQ.aspx

        [Fact]
        public void QQWritesLoadsAndEmptiesItsOwnScriptFile()
        {
            File.WriteAllText(Root("js/other.htm"), "other");
            var b = site.Account("i11admin", "系统管理员");
            b.Get("/administrator/QQ.aspx");
            var page = b.Post("BtnOK", Browser.Fields("TbTitle", "客服", "TbQQNo", "10001对话\r\n10002座机\r\n10003国际"));
            string js = page.Form()["TbJS"];
            Assert.Contains("src='js/QQ客服.htm'", js);
            foreach (var p in new[] { "p=1:10001:25", "p=2:10002:25", "p=12:10003:25" }) Assert.Contains(p, js);
            Assert.Contains("<span id=\"LbInfo\"><script language=\"JavaScript\"", page.Html);
            Assert.Contains("p=2:10002:25", File.ReadAllText(Root("js/QQ客服.htm")));
            Assert.Equal("other", File.ReadAllText(Root("js/other.htm")));

            Assert.Contains("文件已经成功清空文件所有内容", b.Post("BtnDelJs").Html);
            Assert.Equal("", File.ReadAllText(Root("js/QQ客服.htm")).Trim());
            Assert.Equal("other", File.ReadAllText(Root("js/other.htm")));
            File.WriteAllText(Root("js/QQ客服.htm"), "var saved;");
            Assert.Equal("var saved;", b.Post("BtnLoad").Form()["TbJS"]);
        }

        // ---- administrator/Logmanage.aspx over B_Baokao_Log

        void Log(string type, string target, int daysAgo, int seconds = 0)
        {
            site.Sql("INSERT INTO B_Baokao_Log VALUES ('" + type + "', 'i11admin', 'cmd', '" + target + "', -1, '"
                + DateTime.Now.AddDays(-daysAgo).AddSeconds(-seconds).ToString("yyyy-MM-dd HH:mm:ss") + "')");
        }

        [Fact]
        public void LogmanageListsTheLastWeekFiltersByTypeAndPages()
        {
            Log("系统设置", "last-week", 2);
            Log("系统设置", "two-weeks-ago", 14);
            for (int i = 0; i < 24; i++) Log("登记表管理", "page-" + i, 3, i);
            var b = site.Account("i11admin", "系统管理员");
            var page = b.Get("/administrator/Logmanage.aspx");
            Assert.Equal(DateTime.Now.AddDays(-7).ToString("yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture), page.Form()["TbStartTime"]);
            Assert.Contains("last-week", page.Html);
            Assert.DoesNotContain("two-weeks-ago", page.Html);

            page = b.Post("BtnFind", Browser.Fields("TbStartTime", DateTime.Now.AddDays(-30).ToString("yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture), "DdlSort", "系统设置"));
            Assert.Contains("two-weeks-ago", page.Html);
            Assert.DoesNotContain("page-0", page.Html);

            page = b.Post("BtnFind", Browser.Fields("DdlSort", "登记表管理"));
            Assert.Equal(20, Regex.Matches(page.Html, "\\$DelCheck\"").Count);
            string next = Regex.Match(page.Html, "__doPostBack\\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>&gt;<").Groups[1].Value;
            page = b.Post(null, Browser.Fields("__EVENTTARGET", next));
            Assert.Equal(4, Regex.Matches(page.Html, "\\$DelCheck\"").Count);
        }

        [Fact]
        public void LogmanageDeletesSelectedOneAndOlderThanAWeek()
        {
            Log("数据库备份", "old-selected", 10);
            Log("数据库备份", "old-one", 12);
            Log("数据库备份", "old-all", 20);
            Log("数据库备份", "recent", 1);
            var b = site.Account("i11admin", "系统管理员");
            b.Get("/administrator/Logmanage.aspx");
            var list = b.Post("BtnFind", Browser.Fields("TbStartTime", DateTime.Now.AddDays(-30).ToString("yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture), "DdlSort", "数据库备份"));
            // each delete is done before its report, which stops at the expiry check
            b.Post("BtnDelSelected", Browser.Fields(Row(list, "old-selected") + "$DelCheck", "on"));
            Assert.Equal(0L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogTarget='old-selected'"));
            b.Last = list;
            b.Post(Row(list, "old-one") + "$ctl00");
            Assert.Equal(0L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogTarget='old-one'"));
            Assert.Equal(1L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogType='删除管理日志' AND LogTarget LIKE '删除日志记录ID为：%'"));
            b.Get("Logmanage.aspx");
            b.Post("BtnDelAll");
            Assert.Equal(0L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogTarget='old-all'"));
            Assert.Equal(1L, Count("SELECT count(*) FROM B_Baokao_Log WHERE LogTarget='recent'"));
        }
    }
}
