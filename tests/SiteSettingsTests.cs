using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>Site settings (site_info, log_sys_btn, Setup) and the public entry pages (Default, menu, DorraLor, top/bottom, list-xueke).</summary>
    public class SiteSettingsTests : IClassFixture<Site>
    {
        readonly Site site;
        public SiteSettingsTests(Site site) { this.site = site; }

        string Run(string path, string query, string method)
        {
            return Behind.Host(site.Root).Run(path, query, null, "admin", "系统管理员", typeof(SiteSettingsTests), method);
        }

        /// <summary>In a Run method: the page built from its markup (its controls, static list items and user controls).</summary>
        static T Markup<T>(string path) where T : System.Web.UI.Page
        {
            var p = Behind.Markup<T>(path);
            HttpContext.Current.Handler = p;
            return p;
        }

        static T C<T>(object page, string name) { return Behind.Control<T>(page, name); }

        // ---- admin/site_info.aspx ----

        public static string SaveBasicInfo()
        {
            var p = Markup<dorralor.admin.site_info>("~/admin/site_info.aspx");
            C<TextBox>(p, "tbSite_name").Text = "  某某学院网上报名  ";
            C<TextBox>(p, "tbbanner").Text = "images/banner.jpg";
            C<TextBox>(p, "tbemail").Text = "bm@school.example";
            C<TextBox>(p, "FtbCopyRight").Text = "版权所有 O'Neil 学院";
            C<TextBox>(p, "tbMeta").Text = "报名,考试";
            C<TextBox>(p, "tbUrl").Text = "bm.school.example";
            C<TextBox>(p, "tbQq").Text = "10001";
            C<TextBox>(p, "TbTel").Text = "010-12345678";
            C<TextBox>(p, "TbAdress").Text = "某某路1号";
            string stop = Behind.Stops(p, "btOK_Click", null, EventArgs.Empty);
            return stop + "|" + C<TextBox>(p, "tbSite_name").Text + "|" + C<TextBox>(p, "FtbCopyRight").Text;
        }

        [Fact]
        public void SiteInfoBasicInfoSavesLogsAndReloads()
        {
            string r = Run("admin/site_info.aspx", "ot=0", nameof(SaveBasicInfo));
            Assert.StartsWith("stopped at Msg|某某学院网上报名|版权所有 O'Neil 学院\n", r);
            Assert.Equal("某某学院网上报名|images/banner.jpg|bm@school.example|版权所有 O'Neil 学院|报名,考试|bm.school.example|10001|010-12345678|某某路1号",
                site.Sql("select sitename||'|'||siteban||'|'||sitemail||'|'||copyright||'|'||keywords||'|'||siteurl||'|'||qq||'|'||tel||'|'||address from X_SingleSheet where SingleName='Setup'"));
            Assert.Equal(1L, site.Sql("select count(*) from B_Baokao_Log where LogType='其他' and LogUser='admin' and LogCmd='更新系统基本信息' and LogTarget='基本信息更新了'"));
        }

        public static string SaveSystemSettings()
        {
            var p = Markup<dorralor.admin.site_info>("~/admin/site_info.aspx");
            Behind.Set(p, "MessageBox", Behind.Msg(p));
            Behind.Call(p, "InitCity");
            var pro = C<DropDownList>(p, "ddPro");
            var city = C<DropDownList>(p, "ddCity");
            string picker = string.Join(",", ItemsOf(pro)) + "/" + string.Join(",", ItemsOf(city));
            pro.SelectedValue = "河北";
            Behind.Call(p, "ddPro_SelectedIndexChanged", null, EventArgs.Empty);
            picker += "/" + string.Join(",", ItemsOf(city));
            city.SelectedValue = city.Items.FindByText("保定市").Value;
            C<DropDownList>(p, "CbUnlockSignUp").SelectedValue = "False";
            C<DropDownList>(p, "CbEmail").SelectedValue = "True";
            C<DropDownList>(p, "CbKinescope").SelectedValue = "False";
            C<TextBox>(p, "TbCloseInfo").Text = "报名已经结束";
            C<TextBox>(p, "TbIndexUrl").Text = "Default.aspx";
            C<TextBox>(p, "TbNotice").Text = "报名公告";
            C<TextBox>(p, "tbSingnUpInfo").Text = "报名须知";
            C<FreeTextBoxControls.FreeTextBox>(p, "TbXy_Content").Text = "<p>报名协议：考生须如实填写个人信息。</p>";
            C<TextBox>(p, "tbDorralorText").Text = "注册说明";
            C<TextBox>(p, "tbClassText").Text = "选择专业说明";
            C<TextBox>(p, "TbCookieName").Text = "dorralor";
            Behind.Call(p, "BtnOk2_Click", null, EventArgs.Empty);
            return picker;
        }

        static IEnumerable<string> ItemsOf(DropDownList l)
        {
            foreach (ListItem i in l.Items) yield return i.Text + "=" + i.Value;
        }

        [Fact]
        public void SiteInfoSystemSettingsSave()
        {
            string r = Run("admin/site_info.aspx", "ot=1", nameof(SaveSystemSettings));
            string baoding = site.Sql("select ID from X_City where CityName='保定市'").ToString();
            Assert.StartsWith("北京=北京,河北=河北/北京市=2/石家庄市=4,保定市=" + baoding + "\n", r);
            Assert.Contains("alert('相关配置更新成功！');window.location.href='site_info.aspx'", r);
            Assert.Equal("报名已经结束|Default.aspx|报名公告|报名须知|河北|" + baoding + "|注册说明|选择专业说明|dorralor|<p>报名协议：考生须如实填写个人信息。</p>",
                site.Sql("select CloseInfo||'|'||IndexUrl||'|'||Notice||'|'||SingnUpInfo||'|'||ChildSp||'|'||ChildSpCity||'|'||zhuce_demo||'|'||ChooseClass_demo||'|'||CookiesName||'|'||dorralorxy from X_SysConfig where ID=1"));
            Assert.Equal("0|-1|0", site.Sql("select IsUnlockSign||'|'||IsUseEmail||'|'||IsHaveKinescope from X_SysConfig where ID=1"));
            Assert.Equal(1L, site.Sql("select count(*) from B_Baokao_Log where LogType='系统设置' and LogUser='admin' and LogSuccess=-1"));
        }

        public static string SavePayNewKey() { return SavePay("key-2024", "10012345"); }
        public static string SavePayMasked() { return SavePay("CD5C6DA7C5CA4704A6A20731CCE5C9B8", "10054321"); }

        static string SavePay(string key, string account)
        {
            var p = Markup<dorralor.admin.site_info>("~/admin/site_info.aspx");
            Behind.Set(p, "MessageBox", Behind.Msg(p));
            C<TextBox>(p, "TbWangYinMd5").Text = key;
            C<TextBox>(p, "TbWangYinAccounts").Text = account;
            C<TextBox>(p, "TbZfInfo").Text = "网银支付";
            C<CheckBox>(p, "CbIsShenhe").Checked = true;
            Behind.Call(p, "BtnSign_Click", null, EventArgs.Empty);
            return "";
        }

        [Fact]
        public void SiteInfoPaymentKeepsMaskedKey()
        {
            Assert.Contains("支付设置信息更新成功", Run("admin/site_info.aspx", "ot=2", nameof(SavePayNewKey)));
            string stored = (string)site.Sql("select WangYinMd5 from X_SysConfig where ID=1");
            Assert.Equal("key-2024", dorralor.MySecurity.DecryptSys(stored));
            Assert.Contains("支付设置信息更新成功", Run("admin/site_info.aspx", "ot=2", nameof(SavePayMasked)));
            Assert.Equal(stored + "|10054321|网银支付|-1", site.Sql("select WangYinMd5||'|'||WangYinAccounts||'|'||ZhifuInfo||'|'||IsNeedShenhe from X_SysConfig where ID=1"));
        }

        // ---- admin/log_sys_btn.aspx ----

        [Fact]
        public void LogSysBtnSavesContactRow()
        {
            var b = site.Login("admin", "admin888");
            long rows = (long)site.Sql("select count(*) from Admin");
            b.Get("/admin/log_sys_btn.aspx");
            Assert.Contains("name=\"tbPhone\"", b.Last.Html);
            var saved = b.Post("btnSubmit", new Dictionary<string, string> { { "tbPhone", "010-87654321" }, { "tbEmail", "bm@school.example" }, { "tbAddress", "O'Hara 路2号" }, { "tbSN", "SN-0001" } });
            Assert.Contains(Behind.StoppedAtMsg, saved.Html);
            Assert.Equal(rows, site.Sql("select count(*) from Admin"));
            Assert.Equal("010-87654321|bm@school.example|O'Hara 路2号|SN-0001", site.Sql("select Tel||'|'||Email||'|'||Address||'|'||SN from Admin where DeName='admin'"));
            var again = b.Get("/admin/log_sys_btn.aspx");
            Assert.Contains("value=\"010-87654321\"", again.Html);
            Assert.Contains("value=\"O&#39;Hara 路2号\"", again.Html);
            Assert.EndsWith("/admin/adminlogin.aspx", b.Post("BtnBack").Url.AbsolutePath);
        }

        // ---- Setup.aspx ----

        [Fact]
        public void SetupUpdatesSerialNumber()
        {
            var b = site.NewBrowser();
            b.Get("Setup.aspx");
            var r = b.Post("BtnTj", new Dictionary<string, string> { { "TbSn", " SN'2024 " } });
            Assert.Contains(Behind.StoppedAtMsg, r.Html);
            Assert.Equal("SN'2024", site.Sql("select SerialNumber from SYSCONFIG where id=1"));
        }

        // ---- Default.aspx, menu.aspx, top.ascx ----

        [Fact]
        public void DefaultFramesetLoadsMenuAndMain()
        {
            site.Sql("update P_Code set banner='images/banner.jpg'");
            var b = site.NewBrowser();
            var d = b.Get("");
            Assert.Contains("<frame name=topFrame scrolling=No noresize target=\"mainFrame\" src=\"menu.aspx\">", d.Html);
            Assert.Contains("<frame name=\"mainFrame\" src=\"DorraLor.aspx\"></frameset>", d.Html);
            var menu = b.Get("menu.aspx");
            Assert.Equal(System.Net.HttpStatusCode.OK, menu.Status);
            Assert.Contains("href=\"DorraLor.aspx\" target=\"mainFrame\"", menu.Html);
            Assert.Contains("<img id=\"Top1_imgbanner\" src=\"images/banner.jpg\"", menu.Html);
        }

        // ---- list-xueke.aspx and its meta control ----

        public static string ListXuekeBehind()
        {
            var p = Markup<dorralor.list_xueke>("~/list-xueke.aspx");
            var mt = C<dorralor.meta>(p, "mt");
            string same = (p.FindControl("mt") == mt).ToString();
            Behind.Call(mt, "Page_Load", null, EventArgs.Empty);
            return same + "|" + C<Literal>(mt, "Literal1").Text.Contains("服务器:") + "|" + Behind.Stops(new dorralor.Sys(), "CheckVersion", p);
        }

        [Fact]
        public void ListXuekeStopsAtExpiryAndVersionChecks()
        {
            Assert.Contains(Behind.StoppedAtMsg, site.Get("list-xueke.aspx").Html);
            Assert.StartsWith("True|True|stopped at Msg\n", Run("list-xueke.aspx", "", nameof(ListXuekeBehind)));
        }
    }
}
