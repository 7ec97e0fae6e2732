using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>Admin login and logout, the admin frames, admin accounts.</summary>
    public class AdminLoginTests : IClassFixture<Site>
    {
        readonly Site site;
        public AdminLoginTests(Site site) { this.site = site; }

        // ---- login as several roles, the frames show who is logged in; the menu follows the role

        [Fact]
        public void LoginAsSeveralRoles_OpensTheFramesWithNameAndRole()
        {
            foreach (var a in new[] { new[] { "admin", "admin888", "系统管理员" }, new[] { "jfzy", "123456", "缴费专员" }, new[] { "setup0", "123456", "0" } })
            {
                var b = site.Login(a[0], a[1]);
                Assert.Equal("/administrator/Default.aspx", b.Last.Url.AbsolutePath);
                Assert.Contains("<frameset cols=\"180,*\">\r\n<frame name=\"menuFrame\"", b.Last.Html);
                Assert.Contains("src=\"common/Left.aspx\"", b.Last.Html);
                Assert.Contains("src=\"main.aspx\"", b.Last.Html);
                Assert.Equal(System.Net.HttpStatusCode.OK, b.Get("/administrator/bottom.aspx").Status);
                var top = b.Get("/administrator/top.aspx");
                Assert.Contains("id=\"LbAdminName\">" + a[0] + "<", top.Html);
                Assert.Contains("id=\"LbAdminRole\">" + a[2] + "<", top.Html);
                var left = b.Get("/administrator/common/Left.aspx");
                Assert.Equal(System.Net.HttpStatusCode.OK, left.Status);
                Assert.Contains("UserManage.aspx", left.Html);
                var main = b.Get("/administrator/main.aspx");
                Assert.Contains("个班级0个学员", main.Html);
                Assert.Contains("images/baobiao.gif", b.Get("/admin/index.aspx").Html);
            }
        }

        [Fact]
        public void WrongPasswordOrUnknownName_StaysOnTheLoginWithAMessage()
        {
            foreach (var a in new[] { new[] { "admin", "123456" }, new[] { "nobody", "admin888" } })
            {
                var b = site.Login(a[0], a[1]);
                Assert.Equal("/admin/adminlogin.aspx", b.Last.Url.AbsolutePath);
                Assert.Contains("用户名或密码错误", b.Last.Html);
                Assert.Equal("/admin/adminlogin.aspx", b.Get("/administrator/top.aspx").Url.AbsolutePath);
            }
        }

        [Fact]
        public void Login_GoesBackToTheReturnUrl()
        {
            var b = site.NewBrowser();
            var p = b.Get("/administrator/main.aspx");
            Assert.Equal("/admin/adminlogin.aspx", p.Url.AbsolutePath);
            Assert.Contains("ReturnUrl=", p.Url.Query);
            b.Post("btnLogin", new Dictionary<string, string> { { "tbName", "gly" }, { "tbPass", "123456" } });
            Assert.Equal("/administrator/main.aspx", b.Last.Url.AbsolutePath);
            Assert.Contains("个班级", b.Last.Html);
        }

        // ---- logout

        [Fact]
        public void Logout_LogsAndSignsOut()
        {
            var b = site.Login("luru", "123456");
            Assert.Contains("luru", b.Get("/administrator/top.aspx").Html);
            var p = b.Get("/admin/out.aspx");
            Assert.Equal("/Default.aspx", p.Url.AbsolutePath);
            Assert.Equal(1L, site.Sql("select count(*) from B_Baokao_Log where LogType='管理员退出' and LogUser='luru'"));
            Assert.Equal("/admin/adminlogin.aspx", b.Get("/administrator/top.aspx").Url.AbsolutePath);
        }

        // ---- admin/admin.aspx, behind the expiry check in its Page_Load

        static string Rows(dorralor.admin.admin p)
        {
            Behind.Call(p, "BindDataGrid");
            var s = new StringBuilder();
            foreach (DataGridItem i in Behind.Control<DataGrid>(p, "DataGrid1").Items)
                s.Append(i.Cells[1].Text + "|" + (i.Cells[3].HasControls() ? ((System.Web.UI.DataBoundLiteralControl)i.Cells[3].Controls[0]).Text : i.Cells[3].Text) + "|" + i.Cells[4].Text + "|" + i.Cells[5].Text + ";");
            return s.ToString();
        }

        public static string List() { return Rows(Behind.Markup<dorralor.admin.admin>("/admin/admin.aspx", true, "msg")); }

        [Fact]
        public void AccountList_ShowsEveryAccount_OthersMayNotDelete()
        {
            var host = Behind.Host(site.Root);
            var all = host.Run("/admin/admin.aspx", "", null, "admin", "系统管理员", typeof(AdminLoginTests), nameof(List));
            Assert.Contains("admin|系统管理员||;", all);
            Assert.Contains("setup0|<font color=#ff3300>设置管理员</font>||;", all);
            Assert.DoesNotContain("禁止", all);
            var other = host.Run("/admin/admin.aspx", "", null, "jfzy", "缴费专员", typeof(AdminLoginTests), nameof(List));
            Assert.Contains("jfzy|缴费专员||<font color='#ff3300'>禁止</font>;", other);
            Assert.Contains("gly|管理员|<font color='#ff3300' title='", other);
        }

        public static string Add()
        {
            var p = Behind.Markup<dorralor.admin.admin>("/admin/admin.aspx", true, "msg");
            Behind.Control<TextBox>(p, "tbName").Text = "newadm";
            Behind.Control<TextBox>(p, "tbPass").Text = "pw1";
            Behind.Control<DropDownList>(p, "tbType").SelectedValue = "招生管理员";
            Behind.Control<TextBox>(p, "tbEmail").Text = "n@x.cn";
            Behind.Control<TextBox>(p, "tbQQ").Text = "1001";
            Behind.Control<TextBox>(p, "tbTel").Text = "010-1";
            Behind.Control<TextBox>(p, "TbRealName").Text = "新管理员";
            Behind.Call(p, "btnOK_Click", null, EventArgs.Empty);
            return "";
        }

        public static string AddDuplicate()
        {
            var p = Behind.Markup<dorralor.admin.admin>("/admin/admin.aspx", true, "msg");
            Behind.Control<TextBox>(p, "tbName").Text = "gly";
            Behind.Control<TextBox>(p, "tbPass").Text = "x";
            Behind.Call(p, "btnOK_Click", null, EventArgs.Empty);
            return "";
        }

        [Fact]
        public void AddAccount_ThenItLogsInWithItsRole_DuplicateRefused()
        {
            var host = Behind.Host(site.Root);
            var r = host.Run("/admin/admin.aspx", "", null, "admin", "系统管理员", typeof(AdminLoginTests), nameof(Add));
            Assert.Contains("操作成功", r);
            Assert.Equal("新管理员|n@x.cn|1001|010-1", site.Sql("select RealName||'|'||email||'|'||QQ||'|'||Tel from admin where UserName='newadm'"));
            var b = site.Login("newadm", "pw1");
            Assert.Contains("id=\"LbAdminRole\">招生管理员<", b.Get("/administrator/top.aspx").Html);

            r = host.Run("/admin/admin.aspx", "", null, "admin", "系统管理员", typeof(AdminLoginTests), nameof(AddDuplicate));
            Assert.Contains("用户重复", r);
            Assert.Equal(1L, site.Sql("select count(*) from admin where UserName='gly'"));
        }

        static string Command(string handler, string user)
        {
            var p = Behind.Markup<dorralor.admin.admin>("/admin/admin.aspx", true, "msg");
            Behind.Call(p, "BindDataGrid");
            var grid = Behind.Control<DataGrid>(p, "DataGrid1");
            DataGridItem item = null;
            foreach (DataGridItem i in grid.Items)
                if (i.Cells[1].Text == user) item = i;
            Behind.Call(p, handler, grid, new DataGridCommandEventArgs(item, grid, new CommandEventArgs(handler, null)));
            return "";
        }

        public static string DeleteSupervise() { return Command("DataGrid1_Delete", "supervise"); }
        public static string DeleteAdmin() { return Command("DataGrid1_Delete", "admin"); }
        public static string EditMan() { return Command("DataGrid1_Edit", "man"); }

        [Fact]
        public void DeleteAccount_AdminRefused_EditGoesToTheEditPage()
        {
            var host = Behind.Host(site.Root);
            var r = host.Run("/admin/admin.aspx", "", null, "admin", "系统管理员", typeof(AdminLoginTests), nameof(DeleteSupervise));
            Assert.Contains("操作成功", r);
            Assert.Equal(0L, site.Sql("select count(*) from admin where UserName='supervise'"));
            Assert.Equal(1L, site.Sql("select count(*) from B_Baokao_Log where LogType='删除用户' and LogTarget='supervise'"));

            r = host.Run("/admin/admin.aspx", "", null, "admin", "系统管理员", typeof(AdminLoginTests), nameof(DeleteAdmin));
            Assert.Contains("对不起", r);
            Assert.Equal(1L, site.Sql("select count(*) from admin where UserName='admin'"));

            r = host.Run("/admin/admin.aspx", "", null, "admin", "系统管理员", typeof(AdminLoginTests), nameof(EditMan));
            Assert.EndsWith("\n/administrator/admin_info_edit.aspx?id=" + site.Sql("select id from admin where UserName='man'"), r);
        }

        // ---- administrator/admin_info_edit.aspx through the site (its Msg comes after the save)

        [Fact]
        public void EditAccount_ChangesWhatTheLoginChecks_BackGoesToTheList()
        {
            var id = site.Sql("select id from admin where UserName='women'");
            var b = site.Login("admin", "admin888");
            var p = b.Get("/administrator/admin_info_edit.aspx?id=" + id);
            Assert.Contains("value=\"women\"", p.Html);
            Assert.DoesNotContain("disabled", p.Html);
            b.Post("btnOK", new Dictionary<string, string> { { "tbName", "women2" }, { "tbPass", "pw2" }, { "tbType", "登陆员" }, { "TbRealName", "女" }, { "tbQQ", "2002" } });
            Assert.Equal("women2|登陆员|女|2002", site.Sql("select UserName||'|'||UserType||'|'||RealName||'|'||QQ from admin where id=" + id));
            Assert.Equal(1L, site.Sql("select count(*) from B_Baokao_Log where LogCmd='修改管理员信息' and LogTarget='women2' and LogSuccess=-1"));
            Assert.Contains("id=\"LbAdminRole\">登陆员<", site.Login("women2", "pw2").Get("/administrator/top.aspx").Html);
            Assert.Equal("/admin/adminlogin.aspx", site.Login("women2", "123456").Last.Url.AbsolutePath);

            b.Get("/administrator/admin_info_edit.aspx?id=" + id);
            b.Post("btnCancle");
            Assert.Equal("/admin/admin.aspx", b.Last.Url.AbsolutePath);
        }

        [Fact]
        public void EditAccount_OtherRolesMayNotChangeTypeOrPasswordNorOthersRecords()
        {
            var b = site.Login("xxjs", "123456");
            var own = b.Get("/administrator/admin_info_edit.aspx?id=" + site.Sql("select id from admin where UserName='xxjs'")).Html;
            Assert.Matches("name=\"tbPass\"[^>]*disabled", own);
            Assert.Matches("name=\"tbType\"[^>]*[dD]isabled", own); // Mono marks a disabled select with class aspNetDisabled
            Assert.DoesNotMatch("name=\"btnOK\"[^>]*disabled", own);
            var other = b.Get("/administrator/admin_info_edit.aspx?id=" + site.Sql("select id from admin where UserName='xxgly'")).Html;
            Assert.Matches("name=\"btnOK\"[^>]*disabled", other);
        }

        // ---- admin/changepassword.aspx through the site (its Msg comes after the update)

        [Fact]
        public void ChangePassword_WrongOldRefused_ThenOnlyTheNewOneLogsIn()
        {
            var b = site.Login("dly", "123456");
            b.Get("/admin/changepassword.aspx");
            b.Post("btnSubmit", new Dictionary<string, string> { { "TBOriginalPass", "bad" }, { "TBNew", "n1" }, { "TBConfirm", "n1" } });
            Assert.Equal("/administrator/Default.aspx", site.Login("dly", "123456").Last.Url.AbsolutePath);

            b.Get("/admin/changepassword.aspx");
            b.Post("btnSubmit", new Dictionary<string, string> { { "TBOriginalPass", "123456" }, { "TBNew", "n1" }, { "TBConfirm", "n1" } });
            Assert.Equal("/admin/adminlogin.aspx", site.Login("dly", "123456").Last.Url.AbsolutePath);
            Assert.Equal("/administrator/Default.aspx", site.Login("dly", "n1").Last.Url.AbsolutePath);
        }
    }
}
