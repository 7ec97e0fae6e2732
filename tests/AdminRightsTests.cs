using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>Admin accounts and their rights, password change, classes, channels, articles.</summary>
    public class AdminRightsTests : IClassFixture<Site>
    {
        readonly Site site;
        public AdminRightsTests(Site site) { this.site = site; }

        long Id(string name) { return (long)site.Sql("select id from admin where UserName=@p0", name); }

        // admin_info_edit as a browser posts it: the type list a non-系统管理员 cannot change is left out
        static Page Save(Browser b, string url, string realName)
        {
            b.Last.Html = Regex.Replace(b.Last.Html, "<select name=\"tbType\".*?</select>", "", RegexOptions.Singleline);
            b.Last.Url = new Uri(b.Last.Url, url);
            return b.Post("btnOK", Browser.Fields("TbRealName", realName));
        }

        [Fact]
        public void AdminInfoEditSavesOnlyOwnRecordsAndOnlyWhileEditingIsOn()
        {
            var b = site.Account("t25a", "管理员");
            site.Account("t25b", "管理员");
            long a = Id("t25a"), other = Id("t25b");
            b.Get("/administrator/admin_info_edit.aspx?id=" + a);
            Save(b, "admin_info_edit.aspx?id=" + other, "改别人");
            Assert.Equal("t25b", site.Sql("select UserName from admin where id=" + other));
            Assert.NotEqual("改别人", site.Sql("select RealName from admin where id=" + other));
            b.Get("/administrator/admin_info_edit.aspx?id=" + a);
            Save(b, "admin_info_edit.aspx?id=" + a, "改自己");
            Assert.Equal("改自己", site.Sql("select RealName from admin where id=" + a));

            // the switch is read where it is set: editing switched off after the page was opened saves nothing
            var s = site.Account("t25s", "系统管理员");
            long sid = Id("t25s");
            s.Get("/administrator/admin_info_edit.aspx?id=" + sid);
            site.Sql("update P_Code set SysConfig='管理员编辑否'");
            try
            {
                s.Post("btnOK", Browser.Fields("TbRealName", "关闭后"));
                Assert.NotEqual("关闭后", site.Sql("select RealName from admin where id=" + sid));
                Assert.Contains("该功能被禁用", s.Last.Html);
            }
            finally { site.Sql("update P_Code set SysConfig=''"); }
        }

        [Fact]
        public void PasswordChangeNeedsTheConfirmationToMatch()
        {
            var b = site.Account("t25p", "管理员");
            Func<object> hash = () => site.Sql("select [Password] from admin where UserName='t25p'");
            var before = hash();
            b.Get("/admin/changepassword.aspx");
            b.Post("btnSubmit", Browser.Fields("TBOriginalPass", "123456", "TBNew", "abc", "TBConfirm", "abd"));
            Assert.Equal(before, hash());
            b.Get("/admin/changepassword.aspx");
            b.Post("btnSubmit", Browser.Fields("TBOriginalPass", "123456", "TBNew", "abc", "TBConfirm", "abc"));
            Assert.Equal(new dorralor.MySecurity().MD5("abc"), hash());
        }

        [Fact]
        public void ClassesListAndInsertWithAnEmptyBatchSetting()
        {
            site.Sql("update P_Code set CurBktid=''");
            try
            {
                var b = site.Account("t25c", "系统管理员");
                Assert.Equal(HttpStatusCode.OK, b.Get("/administrator/ClassManage.aspx").Status);
                b.Get("/administrator/ClassManage.aspx?m=add");
                b.Post("BtnInsert", Browser.Fields("TbClassName", "空批次", "TbChannelOrder", "1", "TbStartTime", "2026-1-1", "TbEndTime", "2099-1-1"));
                Assert.Equal(0L, site.Sql("select BktID from dt_DorralorClass where classname='空批次'"));
            }
            finally { site.Sql("update P_Code set CurBktid='1'"); }
        }

        // ---- articleManage ----

        long Article(long sort, string title)
        {
            site.Sql("insert into dimac_Article (Article_slt,Article_Title,Article_Author,Article_Time,Article_Content,Article_IsLock) values (@p0,@p1,'a','2026-01-01 00:00:00','c',0)", sort, title);
            return (long)site.Sql("select max(Article_ID) from dimac_Article");
        }

        static List<string> Titles(Page p) { return Regex.Matches(p.Html, "<td>(t25[^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList(); }

        [Fact]
        public void ArticlesListOneCategoryAndRefuseWithoutThePermission()
        {
            site.Sql("insert or ignore into dimac_ArticleSort (Article_slt, Article_sltName) values (11, '十一')");
            Article(1, "t25一");
            Article(11, "t25十一");
            var b = site.Account("t25art", "系统管理员");
            b.Get("/administrator/articleManage.aspx");
            Assert.Equal(new[] { "t25一" }, Titles(b.Post(null, Browser.Fields("__EVENTTARGET", "DdlArticleSort", "DdlArticleSort", "1"))));
            var box = Regex.Match(b.Last.Html, "name=\"([^\"]*ItemChecked)\"").Groups[1].Value;

            site.Sql("update P_Code set userPermissionlst='10'");
            try
            {
                var n = site.Account("t25none", "系统管理员");
                var page = n.Get("/administrator/articleManage.aspx");
                Assert.Contains("你没有权限使用", page.Html);
                Assert.Empty(Titles(page));
                n.Last = b.Last;
                n.Post("BtnDelCmd", Browser.Fields(box, "on"));
                Assert.Equal(1L, site.Sql("select count(*) from dimac_Article where Article_Title='t25一'"));
            }
            finally { site.Sql("update P_Code set userPermissionlst=''"); }
        }

        [Fact]
        public void UploadedPictureKeepsToTheFolderAndItsNameToItsAttribute()
        {
            var b = site.Account("t25up", "系统管理员");
            b.Get("/administrator/articleManage.aspx");
            b.Post(null, Browser.Fields("__EVENTTARGET", "LbtnAddNews"));
            var gif = new byte[] { 71, 73, 70, 56, 57, 97 };
            var page = b.Post("BtnUppic", null, new Dictionary<string, Tuple<string, byte[]>> { { "upFilePic", Tuple.Create("sub/t25pic.png", gif) } });
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Single(Directory.GetFiles(Path.Combine(site.Root, "images", "articlePIC"), "*t25pic.png"));
            page = b.Post("BtnUppic", null, new Dictionary<string, Tuple<string, byte[]>> { { "upFilePic", Tuple.Create("t25's.jpg", gif) } });
            var content = WebUtility.HtmlDecode(Regex.Match(page.Html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value);
            Assert.Contains("t25&#39;s.jpg' width='400' border=0 alt='t25&#39;s.' />", content);
        }

        // behind the check: an article whose category is gone opens for editing under 未知栏目, keeping its category
        public static string EditArticleOfGoneCategory()
        {
            var p = Behind.Markup<System.Web.UI.Page>("~/administrator/articleManage.aspx");
            Behind.Call(p, "FillALstDropList");
            Behind.Call(p, "fillData", HttpContext.Current.Request.QueryString["id"]);
            var d = Behind.Control<DropDownList>(p, "DdlAlst");
            return d.SelectedItem.Text + "|" + d.SelectedValue;
        }

        [Fact]
        public void ArticleOfAGoneCategoryOpensForEditing()
        {
            long id = Article(99, "t25无类");
            var r = Behind.Host(site.Root).Run("administrator/articleManage.aspx", "id=" + id, null, "t25art", "系统管理员", typeof(AdminRightsTests), nameof(EditArticleOfGoneCategory));
            Assert.Equal("未知栏目|99", r.Split('\n')[0]);
        }

        // ---- pages whose Page_Load builds Msg first: their handlers behind the check ----

        public static string ChannelJobs()
        {
            var p = Behind.Markup<System.Web.UI.Page>("~/administrator/ChannelManage.aspx", false, "msg");
            Behind.Call(p, "BindToGrid");
            var g = Behind.Control<DataGrid>(p, "DataGrid1");
            var item = g.Items.Cast<DataGridItem>().First(i => i.Cells[0].Text == HttpContext.Current.Request.QueryString["id"]);
            Behind.Call(p, "DataGrid1_DeleteCommand", g, new DataGridCommandEventArgs(item, item, new CommandEventArgs("Delete", null)));
            Behind.Control<TextBox>(p, "TbChannelName").Text = "t25新栏目";
            Behind.Control<TextBox>(p, "TbChannelOrder").Text = "9";
            Behind.Call(p, "BtnInsert_Click");
            return "";
        }

        [Fact]
        public void ChannelsAreNotChangedWithoutTheRight()
        {
            site.Sql("insert into tblChannel (cname, corder, ChannelType, OpenType, modules) values ('t25栏目', 9, '1', '_self', '')");
            long id = (long)site.Sql("select max(id) from tblChannel");
            Func<string, long> count = name => (long)site.Sql("select count(*) from tblChannel where cname=@p0", name);
            var host = Behind.Host(site.Root);
            site.Sql("update P_Code set UserConfig='a5'");
            try
            {
                host.Run("administrator/ChannelManage.aspx", "id=" + id, null, "t25ch", "系统管理员", typeof(AdminRightsTests), nameof(ChannelJobs));
                Assert.Equal(1L, count("t25栏目"));
                Assert.Equal(0L, count("t25新栏目"));
            }
            finally { site.Sql("update P_Code set UserConfig=''"); }
            host.Run("administrator/ChannelManage.aspx", "id=" + id, null, "t25ch", "系统管理员", typeof(AdminRightsTests), nameof(ChannelJobs));
            Assert.Equal(0L, count("t25栏目"));
            Assert.Equal(1L, count("t25新栏目"));
        }

        // admin.aspx's grid update of one account, its name unchanged
        public static string UpdateAccount()
        {
            var p = Behind.Markup<System.Web.UI.Page>("~/admin/admin.aspx", false, "msg");
            var item = new DataGridItem(0, 0, ListItemType.EditItem);
            var type = new DropDownList();
            type.Items.Add("管理员");
            Control[][] cells = { new Control[0], new Control[] { new TextBox { Text = "t25u" } }, new Control[] { new TextBox { Text = "t25new" } }, new Control[] { new Literal(), type } };
            foreach (var cs in cells)
            {
                var c = new TableCell();
                foreach (var x in cs) c.Controls.Add(x);
                item.Cells.Add(c);
            }
            item.Cells[0].Text = HttpContext.Current.Request.QueryString["id"];
            Behind.Call(p, "DataGrid1_Update", Behind.Control<DataGrid>(p, "DataGrid1"), new DataGridCommandEventArgs(item, item, new CommandEventArgs("Update", null)));
            return "";
        }

        [Fact]
        public void AccountUpdateKeepingItsNameIsNotADuplicate()
        {
            site.Account("t25u", "管理员");
            Behind.Host(site.Root).Run("admin/admin.aspx", "id=" + Id("t25u"), null, "admin", "系统管理员", typeof(AdminRightsTests), nameof(UpdateAccount));
            Assert.Equal(new dorralor.MySecurity().MD5("t25new"), site.Sql("select [Password] from admin where UserName='t25u'"));
        }
    }
}
