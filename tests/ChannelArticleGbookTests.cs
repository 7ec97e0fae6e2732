using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>Channels, articles, help and the guestbook, admin and public sides.</summary>
    public class ChannelArticleGbookTests : IClassFixture<Site>
    {
        readonly Site site;
        public ChannelArticleGbookTests(Site site) { this.site = site; }

        string Run(string path, string query, string method)
        {
            return Behind.Host(site.Root).Run(path, query, null, "admin", "系统管理员", typeof(ChannelArticleGbookTests), method);
        }

        static Dictionary<string, string> Event(string target, params string[] more)
        {
            var d = new Dictionary<string, string> { { "__EVENTTARGET", target } };
            for (int i = 0; i < more.Length; i += 2) d[more[i]] = more[i + 1];
            return d;
        }

        /// <summary>The texts of the page's labels, literals, text boxes, joined by |.</summary>
        static string Texts(object p, params string[] names)
        {
            return string.Join("|", Array.ConvertAll(names, n => ((ITextControl)Behind.Control<Control>(p, n)).Text));
        }

        static string Html(Control c)
        {
            var sw = new StringWriter();
            c.RenderControl(new HtmlTextWriter(sw));
            return sw.ToString();
        }

        /// <summary>The __doPostBack target of the link with this text in the grid row holding the cell text.</summary>
        static string Target(string html, string cell, string link)
        {
            foreach (Match tr in Regex.Matches(html, "<tr>(.*?)</tr>", RegexOptions.Singleline))
                if (tr.Value.Contains("<td>" + cell + "</td>"))
                    return Regex.Match(tr.Value, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">" + link + "<").Groups[1].Value;
            return null;
        }

        // ---- 1, 2: channels -------------------------------------------------------------------------------

        public static string AddChannel()
        {
            var p = Behind.Markup<dorralor.administrator.ChannelManage>("~/administrator/ChannelManage.aspx", true, "msg");
            Behind.Control<TextBox>(p, "TbChannelName").Text = "招生简章";
            Behind.Control<FreeTextBoxControls.FreeTextBox>(p, "TbChannelContent").Text = "<p>今年招收<b>100</b>人</p>";
            Behind.Control<TextBox>(p, "TbChannelOrder").Text = "3";
            Behind.Call(p, "BtnInsert_Click", null, EventArgs.Empty);
            return "";
        }

        public static string ShowChannel()
        {
            var p = Behind.Markup<dorralor.ChannelShow>("~/ChannelShow.aspx", true);
            Behind.Call(p, "Page_Load", null, EventArgs.Empty);
            return Texts(p, "LbTitle", "LtConnect", "LbGbNo", "LbPage") + "|" + Html(Behind.Control<DataList>(p, "DataList1"));
        }

        [Fact]
        public void ChannelAddedInChannelManageIsWhatChannelShowShows()
        {
            string r = Run("administrator/ChannelManage.aspx", "", nameof(AddChannel));
            Assert.Contains("alert('栏目添加一条记录！');window.location.href='ChannelManage.aspx'", r);
            var id = site.Sql("select id from tblChannel where cname='招生简章' and ChannelType='1' and corder=3 and modules='' and IsSystem=0");

            r = Run("ChannelShow.aspx", "id=" + id, nameof(ShowChannel));
            Assert.StartsWith("招生简章|<p>今年招收<b>100</b>人</p>|", r);
            Assert.Contains("<script>document.title='3';</script>", r);
        }

        public static string ListAndDeleteChannels()
        {
            var p = Behind.Markup<dorralor.administrator.ChannelManage>("~/administrator/ChannelManage.aspx", true, "msg");
            Behind.Call(p, "BindToGrid");
            string list = "";
            var items = new List<DataGridItem>();
            foreach (DataGridItem item in Behind.Control<DataGrid>(p, "DataGrid1").Items) items.Add(item);
            foreach (var item in items)
            {
                string name = ((HyperLink)item.Cells[1].Controls[0]).Text;
                list += name + ":" + item.Cells[3].Text + ":" + item.Cells[5].Text + ":" + item.Cells[7].HasControls() + ";";
                if (name == "网站公告" || name == "外链")
                    Behind.Call(p, "DataGrid1_DeleteCommand", item, new DataGridCommandEventArgs(item, item, new CommandEventArgs("Delete", "")));
            }
            return list;
        }

        [Fact]
        public void ChannelManageMarksSystemChannelsAndDeletesOnlyTheOthers()
        {
            site.Sql("insert into tblChannel (cname, cconnect, modules, cRedirectUrl, corder, ChannelType, OpenType, IsSystem) values"
                + " ('外链', '', '', 'http://x.example/', 8, '2', '_blank', 0), ('保留栏目', '', '', '', 9, '1', '_self', 0)");
            string r = Run("administrator/ChannelManage.aspx", "", nameof(ListAndDeleteChannels));
            Assert.Contains("网站公告:内部链接:<font color='red'>系统栏目</font>:False;", r);
            Assert.Contains("外链:<span style='color:blue;'><u>外部链接</u></span>::True;", r);
            // the system channel is refused, the others go
            Assert.Contains("系统栏目不允许删除！", r);
            Assert.Contains("您成功删除了一条记录", r);
            Assert.Equal(1L, site.Sql("select count(*) from tblChannel where cname='网站公告'"));
            Assert.Equal(0L, site.Sql("select count(*) from tblChannel where cname='外链'"));
            Assert.Equal(1L, site.Sql("select count(*) from B_Baokao_Log where LogCmd='Run::Proc_Channel_DeleteByID' and LogSuccess=0 and LogUser='admin'"));
        }

        public static string EditChannel()
        {
            var p = Behind.Markup<dorralor.administrator.ChannelManage>("~/administrator/ChannelManage.aspx", true, "msg");
            Behind.Call(p, "GetOnetoEdite", int.Parse(HttpContext.Current.Request.QueryString["Id"]));
            string loaded = Texts(p, "TbChannelName", "TbChannelLink") + "|" + Behind.Control<DropDownList>(p, "DdlOpenType").SelectedValue + "|" + Behind.Control<CheckBox>(p, "CbIsUsed").Checked;
            Behind.Control<TextBox>(p, "TbChannelName").Text = "旧栏目";
            Behind.Control<CheckBox>(p, "CbIsUsed").Checked = false;
            Behind.Call(p, "BtnUpdate_Click", null, EventArgs.Empty);
            return loaded;
        }

        [Fact]
        public void ChannelEditedOutOfUseIsStoppedOnChannelShow()
        {
            site.Sql("insert into tblChannel (cname, cconnect, modules, cRedirectUrl, corder, ChannelType, OpenType, IsSystem) values ('改名', 'x', '', 'error.aspx?Err=moved', 4, '2', '_blank', 0)");
            var id = site.Sql("select id from tblChannel where cname='改名'");
            string r = Run("administrator/ChannelManage.aspx", "Id=" + id, nameof(EditChannel));
            Assert.StartsWith("改名|error.aspx?Err=moved|_blank|True", r);
            Assert.Contains("栏目修改成功！", r);
            Assert.Equal("旧栏目|stop", site.Sql("select cname || '|' || modules from tblChannel where id=" + id));

            // a stopped channel sends the visitor to its link, or is missing without one
            var page = site.Get("ChannelShow.aspx?id=" + id);
            Assert.Contains("<span id=\"ErrInfo\">moved</span>", page.Html);
            site.Sql("update tblChannel set cRedirectUrl='' where id=" + id);
            Assert.StartsWith("栏目不存在！", site.Get("ChannelShow.aspx?id=" + id).Html);
            Assert.StartsWith("栏目不存在！", site.Get("ChannelShow.aspx?id=9999").Html);
            Assert.StartsWith("不存在的栏目！", site.Get("ChannelShow.aspx").Html);
        }

        [Fact]
        public void ChannelShowListsItsNewsTwentyAPage()
        {
            site.Sql("insert into tblChannel (cname, showtype, modules, corder) values ('通知', 'newsXy', '', 0)");
            var id = site.Sql("select id from tblChannel where cname='通知'");
            for (int i = 1; i <= 25; i++)
                site.Sql("insert into tblNews (cSortID, ctitle, cconnect, csendtime, corder) values (" + id + ", '通知" + i + "号', '', '2026-01-01 00:00:00', " + i + ")");
            string r = Run("ChannelShow.aspx", "id=" + id + "&NPageid=2", nameof(ShowChannel));
            Assert.StartsWith("通知||25|", r);
            Assert.Contains("href=\"ChannelShow.aspx?NPageid=2&id=" + id + "\" title=\"第2页\"><font color=#9b2890>[2]</font>", r);
            Assert.Contains("通知5号", r);
            Assert.DoesNotContain("通知6号", r);
            Assert.Equal(5, Regex.Matches(r, "通知\\d+号").Count);
            // the first visit lists the newest 20
            r = Run("ChannelShow.aspx", "id=" + id, nameof(ShowChannel));
            Assert.Contains("通知6号", r);
            Assert.DoesNotContain("通知5号", r);
            Assert.Equal(20, Regex.Matches(r, "通知\\d+号").Count);
        }

        // ---- 3, 4: articles -------------------------------------------------------------------------------

        [Fact]
        public void ArticleManageAddsAnArticle()
        {
            var b = site.Login("admin", "admin888");
            Assert.Contains("<option selected=\"selected\" value=\"1\">新闻公告</option>", b.Get("/administrator/articleManage.aspx").Html);
            Assert.Contains("value=\"admin\"", b.Post(null, Event("LbtnAddNews")).Html);
            var page = b.Post("BtnAdd", new Dictionary<string, string> {
                { "TbArticle_Title", "报名开始" }, { "TbArticle_Content", "<p>请于五月报名</p>" }, { "DdlAlst", "2" } });
            // the article is saved; the request then stops at the expiry check (new Msg)
            Assert.Contains("Msg..ctor", page.Html);
            Assert.NotNull(site.Sql("select Article_ID from dimac_Article where Article_Title='报名开始' and Article_slt=2 and Article_Author='admin' and Article_link='' and Article_IsLock=0"));
        }

        [Fact]
        public void ArticleManageEditsAndDeletesButKeepsLockedArticles()
        {
            site.Sql("insert into dimac_Article (Article_slt, Article_Title, Article_IsLock) values (2, '甲', 0), (2, '乙', 0), (2, '丁', -1)");
            Func<string, object> id = t => site.Sql("select Article_ID from dimac_Article where Article_Title='" + t + "'");
            var b = site.Login("admin", "admin888");
            b.Get("/administrator/articleManage.aspx");
            var list = b.Post(null, Event("DdlArticleSort", "DdlArticleSort", "2")).Html;
            Assert.Contains("<td><span style='color:blue'>[锁]</span>丁</td>", list);

            // edit: the article comes into the editor and goes back changed, into the "删除文章" category
            var page = b.Post(null, Event(Target(list, id("甲").ToString(), "编辑")));
            Assert.Contains("value=\"甲\" name=\"TbArticle_Title\"", page.Html);
            b.Post("BtnEdit", new Dictionary<string, string> { { "TbArticle_Title", "甲改" }, { "DdlAlst", "10101" } });
            Assert.Equal(10101L, site.Sql("select Article_slt from dimac_Article where Article_Title='甲改'"));

            // delete one; a locked one is refused
            b.Get("/administrator/articleManage.aspx");
            list = b.Post(null, Event("DdlArticleSort", "DdlArticleSort", "2")).Html;
            b.Post(null, Event(Target(list, id("乙").ToString(), "删除")));
            Assert.Null(id("乙"));
            // the locked row shows no delete link; its button posted all the same is refused
            b.Get("/administrator/articleManage.aspx");
            list = b.Post(null, Event("DdlArticleSort", "DdlArticleSort", "2")).Html;
            string edit = Target(list, id("丁").ToString(), "编辑");
            Assert.Contains("ArticleManage.DataGrid1_ItemCommand", b.Post(null, Event(edit.Substring(0, edit.Length - 1) + "1")).Html);
            Assert.NotNull(id("丁"));
        }

        [Fact]
        public void ArticleManageDeletesTheTickedRows()
        {
            site.Sql("insert into dimac_Article (Article_slt, Article_Title, Article_IsLock) values (1, '批一', 0), (1, '批二', 0), (1, '批三', 0)");
            var b = site.Login("admin", "admin888");
            var html = b.Get("/administrator/articleManage.aspx").Html;
            var ticks = new Dictionary<string, string>();
            foreach (var t in new[] { "批一", "批三" })
            {
                var row = Regex.Match(html, "name=\"([^\"]+ItemChecked)\" /></td><td>" + site.Sql("select Article_ID from dimac_Article where Article_Title='" + t + "'") + "</td>");
                ticks[row.Groups[1].Value] = "on";
            }
            var page = b.Post("BtnDelCmd", ticks);
            Assert.Contains("Msg..ctor", page.Html);
            Assert.Equal("批二", site.Sql("select group_concat(Article_Title) from dimac_Article where Article_Title like '批%'"));
        }

        [Fact]
        public void ArticleImageUploadGoesIntoTheContent()
        {
            var b = site.Login("admin", "admin888");
            b.Get("/administrator/articleManage.aspx");
            b.Post(null, Event("LbtnAddNews"));
            var page = b.Post("BtnUppic", new Dictionary<string, string> { { "TbArticle_Content", "正文" } },
                new Dictionary<string, Tuple<string, byte[]>> { { "upFilePic", Tuple.Create("photo.jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }) } });
            Assert.Equal(HttpStatusCode.OK, page.Status);
            var img = Regex.Match(page.Html, "&lt;img src=&#39;../images/articlePIC/(\\d+photo\\.jpg)&#39; width=&#39;400&#39; border=0 alt=&#39;photo.&#39; /&gt;正文");
            Assert.True(img.Success, page.Html);
            Assert.Equal(4, new FileInfo(Path.Combine(site.Root, "images", "articlePIC", img.Groups[1].Value)).Length);
        }

        // ---- 5: help -------------------------------------------------------------------------------------

        public static string ShowHelp()
        {
            var p = Behind.Markup<dorralor.HelpCenter>("~/soft_help/HelpCenter.aspx", true);
            Behind.Call(p, "Page_Load", null, EventArgs.Empty);
            return Texts(p, "LtConnect", "LbGbNo", "LbPage") + "|" + Html(Behind.Control<DataList>(p, "DataList1"));
        }

        [Fact]
        public void HelpCenterListsTheNewestTwentyAPage()
        {
            site.Sql("delete from ff_help");
            Assert.Contains("<br>暂无帮助内容|0|", Run("soft_help/HelpCenter.aspx", "", nameof(ShowHelp)));
            for (int i = 1; i <= 25; i++) site.Sql("insert into ff_help (n_title, n_content) values ('帮助" + i + "条', '')");

            string r = Run("soft_help/HelpCenter.aspx", "", nameof(ShowHelp));
            Assert.Contains("|25|&nbsp<a href='.?PageNum=1'><font color='#7E9F2D'>1</font></a>&nbsp<a href='.?PageNum=2'>", r);
            Assert.Equal(20, Regex.Matches(r, "帮助\\d+条").Count);
            Assert.Contains("帮助25条", r);
            Assert.DoesNotContain("帮助5条", r);

            r = Run("soft_help/HelpCenter.aspx", "PageNum=2", nameof(ShowHelp));
            Assert.Equal(5, Regex.Matches(r, "帮助\\d+条").Count);
            Assert.Contains("帮助5条", r);

            // the page link ".?PageNum=2" is the folder's default document: the request reaches HelpCenter (and stops at the expiry check)
            var page = site.Get("soft_help/?PageNum=x");
            Assert.Contains("dorralor.HelpCenter.ShowHelpList", page.Html);
            Assert.Contains("PageBase.Render", site.Get("soft_help/?PageNum=2").Html);
        }

        // ---- 6, 7: guestbook -----------------------------------------------------------------------------

        /// <summary>The captcha question's answer as a visitor reads it, -1 if it shows no operands.</summary>
        static int Answer(string question)
        {
            var m = Regex.Match(question, "^(\\d+|[一二三四五六七八九])\\s*([+×－÷加乘减除])\\s*(\\d+|[一二三四五六七八九])");
            if (!m.Success) return -1;
            Func<string, int> n = s => char.IsDigit(s[0]) ? int.Parse(s) : "零一二三四五六七八九".IndexOf(s[0]);
            int a = n(m.Groups[1].Value), c = n(m.Groups[3].Value);
            switch (m.Groups[2].Value) { case "+": case "加": return a + c; case "×": case "乘": return a * c; case "÷": case "除": return a / c; default: return a - c; }
        }

        public static string PostMessage()
        {
            string ops = "";
            var q = HttpContext.Current.Request.QueryString;
            for (int i = 0; i < int.Parse(q["n"] ?? "30"); i++, System.Threading.Thread.Sleep(20))
            {
                var g = Behind.Markup<dorralor.Gbook>("~/Gbook.aspx", true);
                Behind.Call(g, "Page_Load", null, EventArgs.Empty);
                string question = Texts(g, "LbYz1");
                if (Answer(question) + "" != Behind.Control<dorralor.PanguYZM2>(g, "Yzm").GetValue()) return "unanswerable: " + question;
                ops += Regex.Match(question, "[+×－÷加乘减除]").Value;
            }
            var p = Behind.Markup<dorralor.Gbook>("~/Gbook.aspx", true);
            Behind.Call(p, "Page_Load", null, EventArgs.Empty);
            Behind.Control<TextBox>(p, "TbNc").Text = "小王";
            Behind.Control<TextBox>(p, "TbLxfs").Text = "13800000000";
            Behind.Control<TextBox>(p, "TbTitle").Text = q["t"];
            Behind.Control<TextBox>(p, "TbNr").Text = "什么时候考试";
            Behind.Control<CheckBox>(p, "CbQqh").Checked = q["q"] == "1";
            Behind.Control<TextBox>(p, "tbyz").Text = Answer(Texts(p, "LbYz1")) + (q["a"] == "wrong" ? 1 : 0) + "";
            try { Behind.Call(p, "BtnLiuYan_Click", null, EventArgs.Empty); }
            catch (TargetInvocationException e) { return ops + " stopped at " + e.InnerException.StackTrace.Contains("dorralor.Msg..ctor"); }
            return ops;
        }

        public static string ShowMessages()
        {
            var p = Behind.Markup<dorralor.Gbook>("~/Gbook.aspx", true);
            Behind.Call(p, "Page_Load", null, EventArgs.Empty);
            return Texts(p, "LbGbNo", "LbPage") + "|" + Html(Behind.Control<Repeater>(p, "Repeater1"));
        }

        [Fact]
        public void PostedMessageReachesGbookAdminAndShowsOnceApprovedAndAnswered()
        {
            // each captcha question can be answered (the 加/乘/减 ones show Chinese digits); a wrong answer is refused
            string r = Run("Gbook.aspx", "t=" + Uri.EscapeDataString("错答") + "&a=wrong", nameof(PostMessage));
            Assert.Contains("stopped at True", r);
            Assert.Matches("[加乘减除]", r);
            Assert.Equal(0L, site.Sql("select count(*) from Gbook where GbookTitle='错答'"));
            r = Run("Gbook.aspx", "t=" + Uri.EscapeDataString("考试时间"), nameof(PostMessage));
            Assert.Contains("stopped at True", r);
            Assert.Equal("小王|13800000000|什么时候考试|0|0", site.Sql("select GbookName||'|'||GbookContact||'|'||GbookContent||'|'||GBookQQH||'|'||GbookCheck from Gbook where GbookTitle='考试时间'"));
            Assert.DoesNotContain("考试时间", Run("Gbook.aspx", "", nameof(ShowMessages)));
            Run("Gbook.aspx", "t=" + Uri.EscapeDataString("私信") + "&q=1&n=0", nameof(PostMessage));
            Assert.Equal("-1|0", site.Sql("select GBookQQH||'|'||GbookCheck from Gbook where GbookTitle='私信'"));

            // the administrator opens it, answers and approves
            var id = site.Sql("select GbookID from Gbook where GbookTitle='考试时间'").ToString();
            var b = site.Login("admin", "admin888");
            var list = b.Get("/administrator/GbookAdmin.aspx").Html;
            Assert.DoesNotContain("当前状态无法操作数据", list);
            var page = b.Post(null, Event(Target(list, id, "查看")));
            Assert.Contains("<span id=\"LbContact\">13800000000</span>", page.Html);
            Assert.Contains("<span id=\"LbContent\">什么时候考试</span>", page.Html);
            page = b.Post("Button1", new Dictionary<string, string> { { "TbAdminBack", "六月十日" }, { "CbShenhe", "on" } });
            Assert.Contains("Msg..ctor", page.Html);
            Assert.Equal("六月十日|-1", site.Sql("select GbookBack||'|'||GbookCheck from Gbook where GbookID=" + id));

            r = Run("Gbook.aspx", "", nameof(ShowMessages));
            Assert.Contains("<b>考试时间</b> — 小王<br />什么时候考试<br />回复：六月十日", r);
        }

        [Fact]
        public void GbookShowsApprovedPublicMessagesTenAPage()
        {
            site.Sql("delete from Gbook");
            for (int i = 1; i <= 13; i++)
                site.Sql("insert into Gbook (GbookName, GbookTitle, GbookContent, GBookQQH, GbookCheck, GbookTime) values ('n', '公开" + i + "号', '', 0, -1, '2026-01-01 00:00:" + (10 + i) + "')");
            site.Sql("insert into Gbook (GbookName, GbookTitle, GbookContent, GBookQQH, GbookCheck) values ('n', '悄悄话', '', -1, -1), ('n', '未审核', '', 0, 0), ('n', '旧留言', '', null, -1)");
            string r = Run("Gbook.aspx", "", nameof(ShowMessages));
            Assert.StartsWith("14|&nbsp;<a href=\"?ShowType=ShowPage&Page=1\" title=\"第1页\">[1]</a>&nbsp;<a href=\"?ShowType=ShowPage&Page=2\"", r);
            Assert.DoesNotContain("悄悄话", r);
            Assert.DoesNotContain("未审核", r);
            Assert.Contains("旧留言", r);

            r = Run("Gbook.aspx", "Page=2", nameof(ShowMessages));
            Assert.Equal(4, Regex.Matches(r, "<p><b>").Count);
            Assert.Contains("公开4号", r);
            Assert.DoesNotContain("公开5号", r);
        }

        [Fact]
        public void GbookAdminFiltersKeepsAndDeletesMessages()
        {
            site.Sql("insert into Gbook (GbookName, GbookTitle, GbookContent, GBookQQH, GbookCheck) values ('n', '待处理甲', '', -1, 0), ('n', '将删除乙', '', 0, -1)");
            string keep = site.Sql("select GbookID from Gbook where GbookTitle='待处理甲'").ToString(), gone = site.Sql("select GbookID from Gbook where GbookTitle='将删除乙'").ToString();
            var b = site.Login("admin", "admin888");
            b.Get("/administrator/GbookAdmin.aspx");
            var html = b.Post(null, Event("DdlGbookSee", "DdlGbookSee", "select * from Gbook where GbookCheck=False order by GbookID desc")).Html;
            Assert.Contains("<td style=\"color:Gold;\">待处理甲</td>", html);
            Assert.DoesNotContain("将删除乙", html);

            Assert.Contains("Msg..ctor", b.Post(null, Event(Target(html, keep, "不删除"))).Html);
            Assert.Equal(1L, site.Sql("select count(*) from Gbook where gbookState=-1 and GbookID=" + keep));

            html = b.Get("/administrator/GbookAdmin.aspx").Html;
            b.Post(null, Event(Target(html, gone, "删除")));
            Assert.Equal(0L, site.Sql("select count(*) from Gbook where GbookID=" + gone));
            Assert.Equal("留言管理", site.Sql("select LogType from B_Baokao_Log where LogTarget='将删除乙(ID:" + gone + ")被删除'"));
        }
    }
}
