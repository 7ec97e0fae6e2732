using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>Candidate logins, own data, sign-up, error and header pages.</summary>
    public class CandidateRuleTests : IClassFixture<Site>
    {
        readonly Site site;
        public CandidateRuleTests(Site site) { this.site = site; }

        static string Md5(string s) { return new dorralor.MySecurity().MD5(s); }

        static T C<T>(object p, string id) { return Behind.Control<T>(p, id); }

        string SeedCandidates()
        {
            if (Convert.ToInt64(site.Sql("select count(*) from IDocClass where Class_name='t24班'")) == 0)
            {
                site.Sql("insert into IDocClass (Class_name, isgb, isopen, xmID, xhid, F1, F2, F3, f7, f8, f9, f10, f11) values ('t24班', 1, 1, 1, 1, '身份证：', '相片：', '密码：', '邮箱：', '手机：', '电话：', 'QQ：', '城市：')");
                foreach (var n in new[] { "甲", "乙" })
                    site.Sql("insert into IDocUser (UserName, UserIdPortCard, UserPsd, UserPicUrl, UserClassXh) values ('t24' || @p0, 't24id' || @p0, @p1, '', (select ClassXh from IDocClass where Class_name='t24班'))", n, Md5("123456"));
                site.Sql("insert into [user] (username, [password], name, SN) values ('t24yi', @p0, '', 'T24SN')", Md5("123456"));
            }
            return site.Sql("select UserId from IDocUser where UserName='t24乙'").ToString();
        }

        Browser WithCookie(string name, string value)
        {
            var b = site.NewBrowser();
            b.Cookies.Add(new Uri("http://127.0.0.1:" + site.Port + "/"), new Cookie(name, value));
            return b;
        }

        // finds 9, 18, 29, 60, 61: the candidate cookies are signed by login.aspx / Force.aspx; a hand-made one is no login
        [Fact]
        public void HandMadeCandidateCookiesAreNoLogin_RealOnesStillAre()
        {
            string uid = SeedCandidates();
            Assert.Equal("/Force.aspx", WithCookie("dorralorDefaultCookieName", "Uid=" + uid).Get("usergroup/UserInfoEdit.aspx").Url.AbsolutePath);
            Assert.Equal("/Force.aspx", WithCookie("dorralorDefaultCookieName", "AAAA").Get("usergroup/UserInfoEdit.aspx").Url.AbsolutePath);
            Assert.Equal("/login.aspx", WithCookie("dorraloradmin", "username=t24yi&SqlSN=T24SN&UserID=1").Get("UserQ.aspx").Url.AbsolutePath);
            Assert.Equal("/login.aspx", WithCookie("dorraloradmin", "UserID=1").Get("PrintStuCard.aspx").Url.AbsolutePath);

            var b = site.NewBrowser();
            b.Get("Force.aspx");
            b.Post("BtnLogin", Browser.Fields("TbIdPort", "t24id乙", "TbPass", "123456"));
            Assert.Equal("/usergroup/UserInfoEdit.aspx", b.Last.Url.AbsolutePath);
            Assert.Contains("value=\"t24乙\"", b.Last.Html);
            b = site.NewBrowser();
            b.Get("login.aspx");
            b.Post("BtnLogin", Browser.Fields("TbName", "t24yi", "TbPass", "123456"));
            Assert.Equal("/UserQ.aspx", b.Last.Url.AbsolutePath);
            Assert.NotEqual("/login.aspx", b.Get("PrintStuCard.aspx").Url.AbsolutePath);
        }

        // Msg.CheckLogin reads the same cookie
        public static string CheckLogin()
        {
            var p = Behind.Page<System.Web.UI.Page>();
            var cookies = HttpContext.Current.Request.Cookies;
            cookies.Add(new HttpCookie("dorraloradmin", "userNameCookie=t24yi"));
            string r = Behind.Msg(p).CheckLogin() + "|";
            var login = Behind.Page<dorralor.login>();
            C<TextBox>(login, "TbName").Text = "t24yi";
            C<TextBox>(login, "TbPass").Text = "123456";
            Behind.Stops(login, "BtnLogin_Click");
            cookies.Set(HttpContext.Current.Response.Cookies["dorraloradmin"]);
            var m = Behind.Msg(p);
            return r + m.CheckLogin() + "|" + m.CookieUserName;
        }

        [Fact]
        public void CheckLoginRefusesAHandMadeCookie_AndTakesLoginsOwnWithoutCrash()
        {
            SeedCandidates();
            site.Sql("create table if not exists cs (csquerySetupReport TEXT)");
            Assert.StartsWith("False|True|\n", Behind.Host(site.Root).Run("/Default.aspx", "", null, null, null, typeof(CandidateRuleTests), nameof(CheckLogin)));
        }

        // finds 12, 16, 17: values from the settings cookie, the query string and a stored name are shown as text
        public static string ShownAsText()
        {
            var meta = new dorralor.meta();
            Behind.Set(meta, "Literal1", new Literal());
            var page = Behind.Page<System.Web.UI.Page>();
            page.Controls.Add(meta);
            HttpContext.Current.Handler = page;
            Behind.Call(meta, "Page_Load");
            var p = Behind.Markup<dorralor.AddInfo>("/AddInfo.aspx");
            Behind.Call(p, "Page_Load");
            return C<Literal>(meta, "Literal1").Text + "|" + C<Label>(p, "LbClassInfo").Text;
        }

        [Fact]
        public void MarkupInNamesAndMessagesIsShownAsText()
        {
            Assert.Contains(">1 &lt; 2</span>", site.Get("error.aspx?Err=" + Uri.EscapeDataString("1 < 2")).Html);
            site.Sql("update P_Code set Server='db<1>'");
            site.Sql("insert into webset (websetguid) values ('w24')");
            site.Sql("insert into uexam (uexamguid, uexambelong, inexamname, uexamclass, uexamname, cexamname, uexamwebid) values ('g24', 'w24', '考试', '一班', '王<五>', '默认班级', '主校区')");
            string r = Behind.Host(site.Root).Run("/AddInfo.aspx", "GUID=g24", null, null, null, typeof(CandidateRuleTests), nameof(ShownAsText));
            Assert.Contains("服务器地址:db&lt;1&gt;===", r);
            Assert.Contains("<b>考生姓名：</b>王&lt;五&gt;</p>", r);
        }

        // finds 28, 39: an uploaded photo stays in its folder whatever the name holds
        public static string AddInfoUpload()
        {
            Multipart.Use("/AddInfo.aspx", "GUID=g24", "upFilePic", "me.jpg", new byte[10]);
            var p = Behind.Markup<dorralor.AddInfo>("/AddInfo.aspx");
            C<TextBox>(p, "FormNameA").Text = "../王";
            return Behind.Stops(p, "BtnUpPic_Click") + "|" + C<System.Web.UI.HtmlControls.HtmlImage>(p, "PicStu").Src;
        }

        [Fact]
        public void UploadedPhotosStayInTheirFolder()
        {
            SeedCandidates();
            var b = site.NewBrowser();
            b.Get("Force.aspx");
            b.Post("BtnLogin", Browser.Fields("TbIdPort", "t24id甲", "TbPass", "123456"));
            b.Post("BtnUpPic", Browser.Fields("FormNameA", "../t24甲"), new Dictionary<string, Tuple<string, byte[]>> { { "upFilePic", Tuple.Create("me.png", new byte[100]) } });
            Assert.Single(Directory.GetFiles(Path.Combine(site.Root, "upload"), "t24甲*me.png"));
            Assert.Empty(Directory.GetFiles(site.Root, "t24甲*"));

            var r = Behind.Host(site.Root).Run("/AddInfo.aspx", "GUID=g24", null, null, null, typeof(CandidateRuleTests), nameof(AddInfoUpload));
            Assert.Contains("|expert/data/", r);
            Assert.Single(Directory.GetFiles(Path.Combine(site.Root, "expert", "data"), "*me.jpg"));
            Assert.Empty(Directory.GetFiles(Path.Combine(site.Root, "expert"), "*me.jpg"));
        }

        // UserCenter's login goes back to returl only when it is an address on this site
        public static string CenterLogin()
        {
            var p = Behind.Markup<dorralor.UserCenter>("/UserCenter.aspx");
            Behind.Call(p, "Page_Load");
            C<TextBox>(p, "TbName").Text = "t24id27";
            C<TextBox>(p, "TbPass").Text = "123456";
            C<TextBox>(p, "Tb_check").Text = C<dorralor.PanguYZM2>(p, "Yzm").GetValue();
            C<DropDownList>(p, "DdlClass").SelectedIndex = 0;
            p.Validate();
            return Behind.Stops(p, "BtnLogin_Click");
        }

        [Fact]
        public void UserCenterLoginReturnsOnlyToThisSite()
        {
            site.Sql("insert into c_class (classname, openstate, activity) values ('t24一班', 1, '1')");
            site.Sql("insert into c_apply values ('t24id27', @p0, (select classid from c_class where classname='t24一班'), 'h.gif', '周')", Md5("123456"));
            var host = Behind.Host(site.Root);
            Func<string, string> login = returl => host.Run("/UserCenter.aspx", "returl=" + Uri.EscapeDataString(returl), null, null, null, typeof(CandidateRuleTests), nameof(CenterLogin));
            Assert.EndsWith("\n/UserQ.aspx", login("/UserQ.aspx"));
            Assert.StartsWith("stopped at Msg\n", login("http://example.com/"));
            Assert.StartsWith("stopped at Msg\n", login("//example.com/"));
        }
    }
}
