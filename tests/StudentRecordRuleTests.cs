using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>Sign-up records, students, cards, Excel export and mail to students.</summary>
    public class StudentRecordRuleTests : IClassFixture<Site>
    {
        readonly Site site;
        public StudentRecordRuleTests(Site site) { this.site = site; }

        static string Repeat(string value, int n) { return string.Join(",", Enumerable.Repeat(value, n)); }
        static string Cols(string prefix, int from, int to) { return string.Join(",", Enumerable.Range(from, to - from + 1).Select(i => prefix + i)); }
        static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F' };

        [Fact]
        public void OutPutExcelListsOnlyTheRecordsOfItsForm()
        {
            var b = site.Account("t22out", "admin");
            long form = (long)site.Sql("INSERT INTO dorralor_form (col2, col3, col8, " + Cols("col", 11, 40) + ") VALUES ('姓名', '电话', '审核', " + Repeat("'无|1'", 30) + "); SELECT last_insert_rowid()");
            site.Sql("INSERT INTO dorralor_list (beian, col2) VALUES (" + form + ", '本表甲'), (" + (form + 100) + ", '别表乙')");
            string url = "/administrator/OutPutExcel.aspx?beian=" + form + "&xqsel=0&fsret=0&fsres=0&fsdat=0&lst=";
            var page = b.Get(url + Uri.EscapeDataString("* from dorralor_list where beian=" + form));
            Assert.Contains("本表甲", page.Html);
            page = b.Get(url + Uri.EscapeDataString("* from dorralor_list"));
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("本表甲", page.Html);
            Assert.DoesNotContain("别表乙", page.Html);
        }

        [Fact]
        public void UserManageQuotesNamesInScriptAndSearchesWithAllClassesSelected()
        {
            var b = site.Account("t22zs", "招生管理员");
            long adminId = (long)site.Sql("INSERT INTO Baokao_Admin (Admin_Name) VALUES ('t22zs'); SELECT last_insert_rowid()");
            site.Sql("INSERT INTO colum (headmaster, columnname, name, nameen, namemachine, gender, nativeprovinces, native, " + Cols("labelname", 1, 30) + ") VALUES "
                + "(72, '班级', '姓名', '', '', '', '', '', " + Repeat("'请输入|标签别名|0|不显示'", 30) + ")");
            long cls = (long)site.Sql("INSERT INTO class (name, manager, headmastername, AdminUsers) VALUES ('二班', 'admin', 72, '" + adminId + "|'); SELECT last_insert_rowid()");
            site.Sql("INSERT INTO student (classid, Name, manager, isPay, Statement, ItemsId) VALUES (" + cls + ", 'O''Brien', 'admin', 0, 0, 0)");
            var page = b.Get("/administrator/UserManage.aspx?classid=" + cls);
            Assert.Contains("UserDetails.aspx?id=O\\u0027Brien&amp;Class=class&amp;Type=2", page.Html);
            Assert.DoesNotContain("id=O&#39;Brien", page.Html);

            b = site.Login("admin", "admin888");
            b.Get("/administrator/UserManage.aspx");
            page = b.Post("BtnFind", Browser.Fields("tbFindInfo", "Brien"));
            Assert.Equal(HttpStatusCode.OK, page.Status);
        }

        [Fact]
        public void MailtoStudentGivesASubAdminTheAddressesOfAllHisClassesOnly()
        {
            site.Sql("INSERT INTO Baokao_Admin (Admin_id, Admin_Name) VALUES (221, 't22sub')");
            site.Sql("INSERT INTO zt_Class (clsid, clsname, admin_id, isDelete, finish, clstype) VALUES (2201, '甲', 221, 0, 0, 0), (2202, '乙', 221, 0, 0, 0), (2203, '丙', 99, 0, 0, 0)");
            site.Sql("INSERT INTO zt_Student (clsID, Email, type) VALUES (2201, 'a@example.com', 2), (2202, 'b@example.com', 2), (2203, 'c@example.com', 2)");
            Func<string, string> addresses = name =>
            {
                var b = site.Account(name, "subadmin");
                b.Get("/admin/MailtoStudent.aspx");
                var page = b.Post("BtnGetemail");
                return WebUtility.HtmlDecode(Regex.Match(page.Html, "name=\"txtTo\"[^>]*>([^<]*)</textarea>").Groups[1].Value).Trim();
            };
            Assert.Equal("a@example.com;b@example.com;", addresses("t22sub"));
            Assert.Equal("", addresses("t22none"));
        }

        public static string SendWithAnotherMethod()
        {
            var settings = ConfigurationManager.AppSettings;
            typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
            settings["SendMethod"] = "SendFangShi2";
            settings["SendFangShi2"] = "Server=127.0.0.1;ServerPort=2525;From=bm@dorralor.local";
            var p = Behind.Page<dorralor.admin.MailtoStudent>();
            return Behind.Stops(p, "send", "a@example.com");
        }

        [Fact]
        public void MailtoStudentReportsAMailNotSent()
        {
            var host = Behind.Host(site.Root);
            Assert.StartsWith("stopped at Msg", host.Run("admin/MailtoStudent.aspx", "", null, "admin", "系统管理员", typeof(StudentRecordRuleTests), nameof(SendWithAnotherMethod)));
        }

        // the edit page's photo upload with no file, or a file without extension
        public static string EditPageUploads()
        {
            Func<string, string> upload = file =>
            {
                if (file != null) Multipart.Use("administrator/UserInfoAdd_None_.aspx", "ID=1", "upFilePic", file, Jpeg);
                var p = Behind.Page<dorralor.administrator.UserInfoEdit>();
                Behind.Control<Label>(p, "LbZjzSize").Text = "100";
                return Behind.Stops(p, "BtnUpPic_Click");
            };
            return upload(null) + "|" + upload("photo");
        }

        [Fact]
        public void EditPagePhotoStaysInItsFolderAndAMissingFileIsRefused()
        {
            var host = Behind.Host(site.Root);
            Assert.StartsWith("stopped at Msg|stopped at Msg\n", host.Run("administrator/UserInfoAdd_None_.aspx", "ID=1", "", "dly", "登陆员", typeof(StudentRecordRuleTests), nameof(EditPageUploads)));

            long id = (long)site.Sql("INSERT INTO [T09基本信息] (a001, A002, A009, A009_id, a011, A080, A140_id, A142) VALUES ('钱二', 1, 'gly', 1, 0, '广东广州', 1, '|1|'); SELECT last_insert_rowid()");
            var b = site.Login("gly", "123456");
            b.Get("/administrator/UserInfoAdd_None_.aspx?ID=" + id);
            var page = b.Post("BtnUpPic", Browser.Fields("FormNameA", "一/二"), new Dictionary<string, Tuple<string, byte[]>> { { "upFilePic", Tuple.Create("me.jpg", Jpeg) } });
            var file = Regex.Match(page.Html, "value=\"(二\\d+me\\.jpg)\" name=\"FormPicA\"").Groups[1].Value;
            Assert.NotEqual("", file);
            Assert.True(File.Exists(Path.Combine(site.Root, "UploadPicture", file)));
        }

        [Fact]
        public void AddPagePhotoStaysInItsFolder()
        {
            var b = site.Login("dly", "123456");
            b.Get("/administrator/UserInfoAdd.aspx?AddClass=1");
            var page = b.Post("BtnUpPic", Browser.Fields("FormNameA", "一/二"), new Dictionary<string, Tuple<string, byte[]>> { { "upFilePic", Tuple.Create("me.jpg", Jpeg) } });
            var src = Regex.Match(page.Html, "<img src=\"(/Stu/二\\d+me\\.jpg)\"").Groups[1].Value;
            Assert.NotEqual("", src);
            Assert.True(File.Exists(Path.Combine(site.Root, src.TrimStart('/'))));
        }

        [Fact]
        public void StuInfoShowsStoredValuesAsText()
        {
            var b = site.Account("t22info", "系统管理员");
            long set = (long)site.Sql("INSERT INTO BM_FieldSet (FieldName, FieldName1, FieldName2, FieldName3, " + Cols("FieldName", 4, 32) + ") VALUES ('表', '身份证号', '', '电话|1', " + Repeat("'$NOSHOW$'", 29) + "); SELECT last_insert_rowid()");
            long type = (long)site.Sql("INSERT INTO BM_MessionType (ISGD) VALUES ('GD'); SELECT last_insert_rowid()");
            long col = (long)site.Sql("INSERT INTO BM_College (StuName, IDport, Field1, FieldShow, ISGD) VALUES ('Tom <Zhao>', '1101', 'A&B', " + set + ", 'GD'); SELECT last_insert_rowid()");
            var html = b.Get("/administrator/StuInfo.aspx?messtypeid=" + type + "&colid=" + col).Html;
            Assert.Contains("：Tom &lt;Zhao&gt;", html);
            Assert.Contains("：A&amp;B", html);
        }

        public static string PrintCards()
        {
            var q = HttpContext.Current.Request.QueryString;
            var p = Behind.Page<dorralor.administrator.AdminPrintStuCard>();
            if (q["sname"] != null) Behind.Call(p, "SearchPrint", q["sname"]); else Behind.Call(p, "PrintStuCard2", q["dadorralor"]);
            return "";
        }

        [Fact]
        public void PrintCardsCutThePostcodeBlockAtItsClosingMarker()
        {
            site.Sql("INSERT INTO agent2008 (autoid, authname, expvalues, expname, heads) VALUES (32, '6', '页头', '标题', '页脚');"
                + "INSERT INTO template VALUES (6, 12, '姓名[char1] [地市邮编]|010-5550|北京[/地市邮编] 完');"
                + "INSERT INTO enter2007_settxttype (idx, expvalues, expname) VALUES (3, '100000', '北京市海淀区');"
                + "INSERT INTO enter2007_master (num, uid, authid, txttype_2007, smobile, positiontype, batch, char1) VALUES (4026001, 'u41', 32, 3, '2026-12-01 09:00:00', 0, 1, '孙一')");
            var host = Behind.Host(site.Root);
            foreach (var query in new[] { "dadorralor=u41", "sname=4026" })
            {
                var html = host.Run("administrator/AdminPrintStuCard.aspx", query, null, "admin", "系统管理员", typeof(StudentRecordRuleTests), nameof(PrintCards));
                Assert.Contains("姓名孙一 <span class='Add6' style='display:block;overflow:hidden'>100000&nbsp;<br>联系电话：010-5550&nbsp;北京</span> 完", html);
            }
        }

        // StuList: a subject with a pager, a confirmed student in the batch delete; an admin without rights pages and searches
        public static string StuListJobs()
        {
            var p = Behind.Markup<System.Web.UI.Page>("~/administrator/StuList.aspx", false, "msg");
            var g = Behind.Control<DataGrid>(p, "DataGrid1");
            Func<string, string> stops = name => Behind.Stops(p, name, null, EventArgs.Empty) + ":" + Behind.Control<Label>(p, "lblError").Text;
            if (HttpContext.Current.User.Identity.Name == "t22none")
                return Behind.Stops(p, "DataGrid1_PageIndexChanged", g, new DataGridPageChangedEventArgs(null, 1)) + ":" + Behind.Control<Label>(p, "lblError").Text + "|" + stops("btSearch_Click");
            string r;
            try { typeof(dorralor.administrator.StuList).GetMethod("BindStuList", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(p, null); r = "bound:" + g.Items.Count; }
            catch (TargetInvocationException e) { return e.InnerException.ToString(); }
            ((CheckBox)g.Items.Cast<DataGridItem>().First(x => x.Cells[2].Text == "2201").FindControl("CheckBox1")).Checked = true;
            ((CheckBox)g.Items.Cast<DataGridItem>().First(x => x.Cells[2].Text == "2202").FindControl("CheckBox1")).Checked = true;
            Behind.Call(p, "btnDeleteSelect_Click", null, EventArgs.Empty);
            return r;
        }

        [Fact]
        public void StuListPagesKeepsConfirmedStudentsAndRefusesOtherSubjects()
        {
            site.Sql("INSERT INTO xueke (Xkbh, XkName, powerType, strSqlStuTable, strSql) VALUES (42, '语文', 'p3', 'student where XkName=''语文''', 'where XkName=''语文''');"
                + "INSERT INTO sysSetup VALUES ('t22xk', 'p3');"
                + "INSERT INTO student (Sbh, Name, XkName, StuIsConfirmed) VALUES (2201, '周一', '语文', -1), (2202, '周二', '语文', 0)");
            for (int i = 3; i <= 21; i++) site.Sql("INSERT INTO student (Sbh, Name, XkName, StuIsConfirmed) VALUES (" + (2200 + i) + ", '周', '语文', 0)");
            var host = Behind.Host(site.Root);
            Assert.StartsWith("bound:20\n", host.Run("administrator/StuList.aspx", "Xkbh=42", null, "t22xk", "招生管理员", typeof(StudentRecordRuleTests), nameof(StuListJobs)));
            Assert.Equal("2201", Convert.ToString(site.Sql("SELECT group_concat(Sbh) FROM student WHERE Sbh IN (2201, 2202)")));
            Assert.StartsWith("ran through:权限不够!|ran through:权限不够!\n", host.Run("administrator/StuList.aspx", "Xkbh=42", null, "t22none", "招生管理员", typeof(StudentRecordRuleTests), nameof(StuListJobs)));
        }
    }
}
