using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>Students (UserManage, StuList, StuInfo), cards, Excel export.</summary>
    public class StudentTests : IClassFixture<Site>
    {
        readonly Site site;
        public StudentTests(Site site) { this.site = site; }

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
            site.Sql("INSERT INTO Baokao_Admin (Admin_Name) VALUES ('" + admin + "')");
            long adminId = (long)site.Sql("SELECT max(Admin_id) FROM Baokao_Admin");
            site.Sql("INSERT INTO colum (headmaster, columnname, name, nameen, namemachine, gender, nativeprovinces, native, " + Cols("labelname", 30) + ") VALUES "
                + "(70, '班级', '姓名', '英文名', '', '性别', '', '籍贯', " + Labels("'电话|tel|1|列表显示'", "'学校|sch|1|不显示'") + ")");
            site.Sql("INSERT INTO class (name, manager, headmastername, AdminUsers) VALUES ('一班', 'admin', 70, '" + adminId + "|')");
            long cls = (long)site.Sql("SELECT max(id) FROM class");
            site.Sql("INSERT INTO uchome_dorralor_items_db (name) VALUES ('笔试费')");
            long item = (long)site.Sql("SELECT max(id) FROM uchome_dorralor_items_db");
            site.Sql("INSERT INTO student (classid, Name, NameEn, Gender, Native, labelname1, labelname2, manager, isPay, Statement, ItemsId) VALUES "
                + "(" + cls + ", '张三', 'Zhang', '男', '北京', '13800000001', '一中', 'admin', 0, 0, " + item + "),"
                + "(" + cls + ", '李四', 'Li', '女', '上海', '13800000002', '二中', 'admin', -1, -1, 0),"
                + "(" + cls + ", '王五', 'Wang', '男', '天津', '13800000003', '三中', 'admin', -1, 0, 0)");
            return cls;
        }

        static List<string> Names(string html)
        {
            return Regex.Matches(html, "<td>(张三|李四|王五)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        [Fact]
        public void UserManageListsAClassWithItsTemplateAndFilters()
        {
            var b = site.Account("t10sys", "系统管理员");
            long cls = UserManageClass("t10sys");
            var page = b.Get("/administrator/UserManage.aspx");
            Assert.Contains("<option value=\"" + cls + "\">一班</option>", page.Html);
            Assert.Contains("BtnDelStu", page.Html);

            // picking the class reloads the page with ?classid=N and lists its students under the template's captions
            page = b.Post(null, new Dictionary<string, string> { { "DdlClass", cls.ToString() }, { "__EVENTTARGET", "DdlClass" } });
            Assert.EndsWith("UserManage.aspx?classid=" + cls, page.Url.ToString());
            Assert.Equal(new[] { "张三", "李四", "王五" }, Names(page.Html));
            Assert.Contains("<td>英文名</td>", page.Html);
            Assert.Contains("<td>电话</td><td>报名项目</td>", page.Html);   // 学校 is not 列表显示
            Assert.Contains("<td>笔试费</td>", page.Html);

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
            var zs = site.Account("t10zs", "招生管理员");
            Assert.DoesNotContain("BtnDelStu", zs.Get("/administrator/UserManage.aspx").Html);
        }

        // the grid's row of that student, as posted names: its checkbox and its buttons by caption
        static string Row(Page page, string name, string what)
        {
            var row = Regex.Match(page.Html, "<tr[^>]*>((?:(?!</tr>).)*<td>" + name + "</td>(?:(?!</tr>).)*)</tr>", RegexOptions.Singleline).Groups[1].Value;
            var m = what == "CheckBox1"
                ? Regex.Match(row, "name=\"([^\"]*CheckBox1)\"")
                : Regex.Match(row, "name=\"([^\"]+)\" value=\"" + what + "\"");
            Assert.True(m.Success, name + " " + what);
            return m.Groups[1].Value;
        }

        [Fact]
        public void UserManageDeletesApprovesAndTogglesPayment()
        {
            var b = site.Account("t10sys2", "系统管理员");
            long cls = UserManageClass("t10sys2");
            Func<string, object> stu = col => site.Sql("SELECT " + col + "<>0 FROM student WHERE classid=" + cls + " AND Name='张三'");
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
            Assert.Equal(1L, site.Sql("SELECT count(*) FROM B_Baokao_Log WHERE LogType='审核设置' AND LogUser='t10sys2' AND LogTarget LIKE '张三的报名编号：%'"));

            page = list();
            b.Post(Row(page, "张三", "考试费"));
            Assert.Equal(1L, stu("isPay"));
            page = list();
            b.Post(Row(page, "张三", "面试费"));
            Assert.Equal(0L, stu("isPay"));
            Assert.Equal(2L, site.Sql("SELECT count(*) FROM B_Baokao_Log WHERE LogType='缴费设置' AND LogUser='t10sys2'"));

            page = list();
            b.Post("BtnDelStu", new Dictionary<string, string> { { Row(page, "张三", "CheckBox1"), "on" } });
            Assert.Equal(0L, site.Sql("SELECT count(*) FROM student WHERE classid=" + cls + " AND Name='张三'"));
            page = list();
            b.Post(Row(page, "李四", "删除"));
            Assert.Equal(new[] { "王五" }, Names(list().Html));
        }

        [Fact]
        public void StuInfoShowsOneApplicantWithTheLabelsOfItsFieldSet()
        {
            var b = site.Account("t10info", "系统管理员");
            site.Sql("INSERT INTO BM_FieldSet (FieldName, FieldName1, FieldName2, FieldName3, FieldName4, " + Cols("FieldName", 32).Substring(Cols("FieldName", 4).Length + 1) + ") VALUES ('表', '身份证号', '照片', '电话|1', '$NOSHOW$'"
                + string.Concat(Enumerable.Repeat(", '$NOSHOW$'", 28)) + ")");
            long set = (long)site.Sql("SELECT max(id) FROM BM_FieldSet");
            site.Sql("INSERT INTO BM_MessionType (ISGD) VALUES ('GD')");
            long type = (long)site.Sql("SELECT max(id) FROM BM_MessionType");
            site.Sql("INSERT INTO BM_College (StuName, IDport, Field1, Field2, Pic, FieldShow, ISGD) VALUES ('赵六', '110101200001010011', '13900000009', '隐藏值', 'upload/zl.jpg', " + set + ", 'GD')");
            long col = (long)site.Sql("SELECT max(id) FROM BM_College");
            var html = b.Get("/administrator/StuInfo.aspx?messtypeid=" + type + "&colid=" + col).Html;
            Assert.Contains("<span id=\"LabelName\">姓名</span>：赵六", html);
            Assert.Contains("<span id=\"LabelIDport\">身份证号</span>：110101200001010011", html);
            Assert.Contains("<img src=../../upload/zl.jpg", html);
            Assert.Contains("<span id=\"Label1\">电话</span>：13900000009", html);
            Assert.DoesNotContain("Div2", html);
            Assert.DoesNotContain("隐藏值", html);
        }

        [Fact]
        public void OutPutExcelShowsSearchesChoosesColumnsAndDownloads()
        {
            var b = site.Account("t10out", "admin");
            site.Sql("INSERT INTO dorralor_form (col2, col3, col4, col5, col6, col7, col8, col10, " + Cols("col", 40).Substring(Cols("col", 10).Length + 1) + ") VALUES "
                + "('姓名', '电话', '', '', '', '', '审核', '', '血型|1', '备用|2'" + string.Concat(Enumerable.Repeat(", '无|1'", 28)) + ")");
            long form = (long)site.Sql("SELECT max(id) FROM dorralor_form");
            site.Sql("INSERT INTO dorralor_list (beian, col1, col2, col9, col31, 冬训预约表1, 冬训预约表2) VALUES "
                + "(" + form + ", '010', '陈一', '13700000001', '备注一', 'A型', 'x'), (" + form + ", '021', '陈二', '13700000002', '', 'B型', 'y'), (0, '', '别的表', '', '', '', '')");
            string url = "/administrator/OutPutExcel.aspx?beian=" + form + "&lst=" + Uri.EscapeDataString("* from dorralor_list where beian=" + form) + "&xqsel=1&fsret=1&fsres=1&fsdat=1";
            var page = b.Get(url);
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("<td>姓名</td><td>电话</td>", page.Html);
            Assert.Contains("<td>血型</td>", page.Html);
            Assert.DoesNotContain("<td>备用</td>", page.Html);
            Assert.Contains("陈一", page.Html);
            Assert.DoesNotContain("别的表", page.Html);
            Assert.Contains("<option value=\"冬训预约表1\">血型</option>", page.Html);

            page = b.Post("BtnGl", new Dictionary<string, string> { { "DdlFinfInfo", "冬训预约表1" }, { "tbFindInfo", "B" } });
            Assert.Contains("陈二", page.Html);
            Assert.DoesNotContain("陈一", page.Html);

            // the column chooser hides 电话 (its box unticked), then the download is that grid as an .xls named by the form
            page = b.Get(url);
            var box = Regex.Match(page.Html, "<input [^>]*checked=\"checked\"[^>]*/><label[^>]*>电话</label>");
            Assert.True(box.Success);
            page.Html = page.Html.Replace(box.Value, box.Value.Replace(" checked=\"checked\"", ""));
            page = b.Post("Button4");
            Assert.Contains("<td>姓名</td><td>区号</td><td>血型</td>", page.Html);
            Assert.DoesNotContain("13700000001", page.Html);
            page = b.Post("Button1");
            Assert.Contains("陈一", page.Html);
            Assert.DoesNotContain("13700000001", page.Html);
            Assert.DoesNotContain("<form", page.Html);
            b.Get(url);
            Assert.EndsWith("/administrator/beiansel.aspx", b.Post("Button2").Url.AbsolutePath);
        }

        // StuList with its markup's grid, behind the expiry check (Page_Load builds Msg first): list, search, date
        // filter, confirm, delete (a confirmed one refused), batch delete, cancel all confirmations
        public static string StuListJobs()
        {
            var p = Behind.Markup<System.Web.UI.Page>("~/administrator/StuList.aspx", false, "msg");
            var g = Behind.Control<DataGrid>(p, "DataGrid1");
            Action bind = () => typeof(dorralor.administrator.StuList).GetMethod("BindStuList", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(p, null);
            Func<string> rows = () => "[" + string.Join(",", g.Items.Cast<DataGridItem>().Select(i => i.Cells[2].Text)) + "]";
            Func<string, string, object[]> cmd = (sbh, name) => { var i = g.Items.Cast<DataGridItem>().First(x => x.Cells[2].Text == sbh); return new object[] { g, new DataGridCommandEventArgs(i, i, new CommandEventArgs(name, null)) }; };
            bind();
            if (HttpContext.Current.User.Identity.Name == "t10none") return Behind.Control<Label>(p, "lblError").Text;
            Behind.Call(p, "GetXueKeSetup");
            string r = Behind.Control<Label>(p, "LbXueKeName").Text + rows();
            Behind.Control<TextBox>(p, "tbSearch").Text = "张";
            Behind.Call(p, "btSearch_Click", null, EventArgs.Empty);
            r += rows();
            Behind.Control<DropDownList>(p, "DdlDaoQi").SelectedValue = "-3";
            Behind.Call(p, "BtnFindDaoQi_ServerClick", null, EventArgs.Empty);
            r += rows();
            bind();
            try { Behind.Call(p, "DataGrid1_ItemCommand", cmd("902", "CheckIsConfirmed")); } catch (TargetInvocationException) { r += "stop"; }
            bind();
            Behind.Call(p, "DeleteCommand", cmd("901", "Delete"));
            Behind.Call(p, "DeleteCommand", cmd("903", "Delete"));
            bind();
            ((CheckBox)g.Items.Cast<DataGridItem>().First(x => x.Cells[2].Text == "902").FindControl("CheckBox1")).Checked = true;
            Behind.Call(p, "btnDeleteSelect_Click", null, EventArgs.Empty);
            Behind.Call(p, "Button2_Click", null, EventArgs.Empty);
            return r;
        }

        [Fact]
        public void StuListManagesTheStudentsOfOneSubject()
        {
            site.Sql("INSERT INTO xueke (Xkbh, XkName, powerType, strSqlStuTable, strSql) VALUES (41, '数学', 'p1,p2', 'student where XkName=''数学''', 'where XkName=''数学''');"
                + "INSERT INTO sysSetup VALUES ('t10xk', 'p9'), ('t10xk', 'p2');"
                + "INSERT INTO student (Sbh, Name, XkName, StuIsConfirmed, AddTime) VALUES (901, '张一', '数学', -1, datetime('now', 'localtime', '-1 day')),"
                + "(902, '张二', '数学', 0, datetime('now', 'localtime', '-10 days')), (903, '李三', '数学', 0, datetime('now', 'localtime')), (904, '张四', '物理', -1, datetime('now', 'localtime'))");
            var host = Behind.Host(site.Root);
            var r = host.Run("administrator/StuList.aspx", "Xkbh=41", null, "t10xk", "招生管理员", typeof(StudentTests), nameof(StuListJobs));
            Assert.StartsWith("数学[901,902,903][901,902][901,904]stop\n", r);
            Assert.Contains("opener.document.getElementById('xk').innerHTML='数学'", r);
            Assert.Contains("alert('该学生已经被您确认", r);
            Assert.Equal("901:0|904:1", site.Sql("SELECT group_concat(Sbh || ':' || (StuIsConfirmed<>0), '|') FROM student WHERE Sbh>900"));
            Assert.Equal(2L, site.Sql("SELECT count(*) FROM B_Baokao_Log WHERE LogUser='t10xk' AND LogCmd='删除学生'"));
            Assert.StartsWith("权限不够!", host.Run("administrator/StuList.aspx", "Xkbh=41", null, "t10none", "招生管理员", typeof(StudentTests), nameof(StuListJobs)));
        }

        public static string PrintCards()
        {
            var q = HttpContext.Current.Request.QueryString;
            if (q["Stuno"] != null || q["Kmid"] != null)
            {
                var p2 = Behind.Page<dorralor.administrator.AdminPrintStuCard2>();
                if (q["Stuno"] != null) Behind.Call(p2, "Search", q["Stuno"]); else Behind.Call(p2, "Search2", q["Kmid"]);
                return Behind.Control<TextBox>(p2, "TextBox1").Text;
            }
            var p = Behind.Page<dorralor.administrator.AdminPrintStuCard>();
            if (q["sname"] != null) Behind.Call(p, "SearchPrint", q["sname"]); else Behind.Call(p, "PrintStuCard2", q["dadorralor"]);
            return "";
        }

        [Fact]
        public void PrintCardsFillTheTemplatesWithEachMatchedRecord()
        {
            site.Sql("INSERT INTO agent2008 (autoid, authname, txttype, expvalues, expname, heads) VALUES (31, '5', '笔试', '页头', '标题', '页脚');"
                + "INSERT INTO template VALUES (5, 12, '姓名[char1] 考点[examvenue] 号[num]-[idx] [txtorderName] [tmname]');"
                + "INSERT OR REPLACE INTO sysconfig (id, param3) VALUES (1, 'BK'), (2, 'XH'); INSERT INTO agent VALUES (7, '代理甲'); INSERT INTO enter2007_ttype VALUES (2, '初试');"
                + "INSERT INTO enter2007_master (num, uid, authid, ttype2007, smobile, positiontype, batch, examvenue, txtorder, char1) VALUES"
                + " (2026001, 'u31', 31, 2, '2026-12-01 09:00:00', 0, 1, '一号楼', 7, '孙九'), (2026002, 'u32', 31, 2, '2026-12-01 09:00:00', 0, 1, '二号楼', 0, '钱十'),"
                + " (3026003, 'u33', 31, 2, '2026-12-01 09:00:00', 0, 1, '三号楼', 0, '李十一');"
                + "INSERT INTO SysBmb VALUES (3, '{jsxgzbstuname}{jsxgzbsex}{jsxgzbjslx}{jsxgzbzw}{jsxgzbks}', '头|副|尾'); INSERT INTO SysJslx VALUES (1, '教师'); INSERT INTO SysWork VALUES (1, '讲师');"
                + "INSERT INTO Stu_message (Stuno, Kmid, chushua, baokaopici, stuName, Sex, jslx, ddakssj, ddajssj, zw, ks) VALUES"
                + " (51, 8, -1, 3, '冯一', 1, 1, '2026-12-01 09:00:00', '2026-12-01 11:00:00', 1, '高级职称考试'), (52, 8, 0, 3, '冯二', 2, 1, '2026-12-01 09:00:00', '2026-12-01 11:00:00', NULL, ''),"
                + " (53, 9, -1, 3, '冯三', 1, 1, '2026-12-01 09:00:00', '2026-12-01 11:00:00', NULL, '')");
            var host = Behind.Host(site.Root);
            Func<string, string> run = query => host.Run("administrator/AdminPrintStuCard.aspx", query, null, "t10card", "系统管理员", typeof(StudentTests), nameof(PrintCards));
            var one = run("dadorralor=u31");
            Assert.Contains("页头</td>", one);
            Assert.Contains("姓名孙九 考点一号楼 号BK-XH 代理甲 初试", one);
            Assert.DoesNotContain("钱十", one);
            var all = run("sname=2026");
            Assert.Contains("姓名钱十 考点二号楼 号BK-XH  初试", all);
            Assert.DoesNotContain("李十一", all);

            Assert.Equal("<div align=\"center\">头</div><div align=\"center\">副</div><table width=\"100%\"><tr><td>冯一男教师讲师（高级职称考试）</td></tr></table><div align=\"right\">尾</div></br>",
                run("Stuno=51,52").Split('\n')[0]);
            var exam = run("Kmid=8");
            Assert.Contains("冯二女教师</td>", exam);
            Assert.DoesNotContain("冯三", exam);
        }
    }
}
