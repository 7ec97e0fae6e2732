using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests
{
    /// <summary>Issue 10: students (UserManage, StuList, StuInfo), cards, Excel export/import, payment counts (laaff).</summary>
    public class Issue10Tests : IClassFixture<Site>
    {
        readonly Site site;
        public Issue10Tests(Site site) { this.site = site; }

        public static object Sql(Site site, string sql)
        {
            using (var c = new SqliteConnection("Data Source=" + site.DbPath))
            {
                c.Open();
                using (var cmd = c.CreateCommand()) { cmd.CommandText = sql; return cmd.ExecuteScalar(); }
            }
        }

        object Sql(string sql) { return Sql(site, sql); }

        // an account of that role (password 123456), logged in over HTTP
        Browser Login(string name, string role)
        {
            Sql("CREATE TABLE IF NOT EXISTS admin (id INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, [Password] TEXT, UserType TEXT);"
                + "INSERT INTO admin (UserName, [Password], UserType) SELECT '" + name + "', CAST(X'E0AF8EE197BDE9AC85ED99A8E8A1B6E4B688E3B5BAE8B0BE' AS TEXT), '" + role + "'"
                + " WHERE NOT EXISTS (SELECT 1 FROM admin WHERE UserName='" + name + "')");
            var b = site.NewBrowser();
            b.Get("admin/adminlogin.aspx");
            b.Post("btnLogin", new Dictionary<string, string> { { "tbName", name }, { "tbPass", "123456" } });
            return b;
        }

        static string Labels(params string[] first)
        {
            var l = first.ToList();
            while (l.Count < 30) l.Add("'请输入|标签别名|0|不显示'");
            return string.Join(",", l);
        }

        static string Cols(string prefix, int n) { return string.Join(",", Enumerable.Range(1, n).Select(i => prefix + i)); }

        // a class (manager = the settings UserName) whose admins are the given account, its template, three students
        long UserManageClass(string admin)
        {
            Sql("INSERT INTO Baokao_Admin (Admin_Name) VALUES ('" + admin + "')");
            long adminId = (long)Sql("SELECT max(Admin_id) FROM Baokao_Admin");
            Sql("INSERT INTO colum (headmaster, columnname, name, nameen, namemachine, gender, nativeprovinces, native, " + Cols("labelname", 30) + ") VALUES "
                + "(70, '班级', '姓名', '英文名', '', '性别', '', '籍贯', " + Labels("'电话|tel|1|列表显示'", "'学校|sch|1|不显示'") + ")");
            Sql("INSERT INTO class (name, manager, headmastername, AdminUsers) VALUES ('一班', 'admin', 70, '" + adminId + "|')");
            long cls = (long)Sql("SELECT max(id) FROM class");
            Sql("INSERT INTO uchome_dorralor_items_db (name) VALUES ('笔试费')");
            long item = (long)Sql("SELECT max(id) FROM uchome_dorralor_items_db");
            Sql("INSERT INTO student (classid, Name, NameEn, Gender, Native, labelname1, labelname2, manager, isPay, Statement, ItemsId) VALUES "
                + "(" + cls + ", '张三', 'Zhang', '男', '北京', '13800000001', '一中', 'admin', 0, 0, " + item + "),"
                + "(" + cls + ", '李四', 'Li', '女', '上海', '13800000002', '二中', 'admin', -1, -1, 0),"
                + "(" + cls + ", '王五', 'Wang', '男', '天津', '13800000003', '三中', 'admin', -1, 0, 0)");
            return cls;
        }

        static List<string> Names(string html)
        {
            return System.Text.RegularExpressions.Regex.Matches(html, "<td>(张三|李四|王五)</td>").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToList();
        }

        [Fact]
        public void UserManageListsAClassWithItsTemplateAndFilters()
        {
            var b = Login("t10sys", "系统管理员");
            long cls = UserManageClass("t10sys");
            var page = b.Get("/administrator/UserManage.aspx");
            Assert.Contains("<option value=\"" + cls + "\">一班</option>", page.Html);
            Assert.Contains("<option selected=\"selected\" value=\"palse\">全部班级</option>", page.Html);
            Assert.Contains("BtnDelStu", page.Html);

            // picking the class reloads the page with ?classid=N and lists its students under the template's captions
            page = b.Post(null, new Dictionary<string, string> { { "DdlClass", cls.ToString() }, { "__EVENTTARGET", "DdlClass" } });
            Assert.EndsWith("UserManage.aspx?classid=" + cls, page.Url.ToString());
            Assert.Equal(new[] { "张三", "李四", "王五" }, Names(page.Html));
            Assert.Contains("<td>英文名</td>", page.Html);
            Assert.Contains("<td>电话</td><td>报名项目</td>", page.Html);   // 学校 is not 列表显示
            Assert.Contains("<td>笔试费</td>", page.Html);
            Assert.Contains("<option value=\"labelname2\">学校</option>", page.Html);

            Assert.Equal(new[] { "张三" }, Names(b.Post("BtnUnPay").Html));
            Assert.Equal(new[] { "张三", "王五" }, Names(b.Post("BtnUnShenHe").Html));
            Assert.Equal(new[] { "张三", "李四", "王五" }, Names(b.Post("BtnAllStu").Html));
            page = b.Post("BtnFind", new Dictionary<string, string> { { "DdlFinfInfo", "labelname2" }, { "tbFindInfo", "二" } });
            Assert.Equal(new[] { "李四" }, Names(page.Html));

            // 全部班级 puts no "palse" into the SQL: the list is simply empty
            page = b.Get("/administrator/UserManage.aspx?classid=palse");
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Empty(Names(page.Html));
            page = b.Post("BtnUnPay");
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Empty(Names(page.Html));

            // only a 系统管理员 may delete ticked students
            var zs = Login("t10zs", "招生管理员");
            Assert.DoesNotContain("BtnDelStu", zs.Get("/administrator/UserManage.aspx").Html);
        }

        // the grid's row of that student, as posted names: its checkbox and its buttons by caption
        static string Row(Page page, string name, string what)
        {
            var row = System.Text.RegularExpressions.Regex.Match(page.Html, "<tr[^>]*>((?:(?!</tr>).)*<td>" + name + "</td>(?:(?!</tr>).)*)</tr>", System.Text.RegularExpressions.RegexOptions.Singleline).Groups[1].Value;
            var m = what == "CheckBox1"
                ? System.Text.RegularExpressions.Regex.Match(row, "name=\"([^\"]*CheckBox1)\"")
                : System.Text.RegularExpressions.Regex.Match(row, "name=\"([^\"]+)\" value=\"" + what + "\"");
            Assert.True(m.Success, name + " " + what);
            return m.Groups[1].Value;
        }

        [Fact]
        public void UserManageDeletesApprovesAndTogglesPayment()
        {
            var b = Login("t10sys2", "系统管理员");
            long cls = UserManageClass("t10sys2");
            Func<string, object> stu = col => Sql("SELECT " + col + "<>0 FROM student WHERE classid=" + cls + " AND Name='张三'");
            Func<Page> list = () => b.Get("/administrator/UserManage.aspx?classid=" + cls);

            // each action does its work, then stops at the expiry check in new Msg (the alert it would show)
            var page = list();
            b.Post("BtnShenHeStu", new Dictionary<string, string> { { Row(page, "张三", "CheckBox1"), "on" } });
            Assert.Equal(1L, stu("Statement"));
            page = list();
            b.Post("BtnNotShenHeStu", new Dictionary<string, string> { { Row(page, "张三", "CheckBox1"), "on" } });
            Assert.Equal(0L, stu("Statement"));

            page = list();
            b.Post(Row(page, "张三", "审核"));
            Assert.Equal(1L, stu("Statement"));
            Assert.Equal(1L, Sql("SELECT count(*) FROM B_Baokao_Log WHERE LogType='审核设置' AND LogUser='t10sys2' AND LogTarget LIKE '张三的报名编号：%'"));

            page = list();
            b.Post(Row(page, "张三", "考试费"));
            Assert.Equal(1L, stu("isPay"));
            page = list();
            b.Post(Row(page, "张三", "面试费"));
            Assert.Equal(0L, stu("isPay"));
            Assert.Equal(2L, Sql("SELECT count(*) FROM B_Baokao_Log WHERE LogType='缴费设置' AND LogUser='t10sys2'"));

            page = list();
            b.Post("BtnDelStu", new Dictionary<string, string> { { Row(page, "张三", "CheckBox1"), "on" } });
            Assert.Equal(0L, Sql("SELECT count(*) FROM student WHERE classid=" + cls + " AND Name='张三'"));
            page = list();
            b.Post(Row(page, "李四", "删除"));
            Assert.Equal(new[] { "王五" }, Names(list().Html));
        }
    }
}
