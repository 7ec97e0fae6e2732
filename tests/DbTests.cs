using System;
using System.Net;
using Xunit;

namespace Tests
{
    /// <summary>The Jet stand-in, the settings cookie, error.aspx and SignSuccess.aspx.</summary>
    public class DbTests : IClassFixture<Site>
    {
        readonly Site site;
        public DbTests(Site site) { this.site = site; }

        [Fact]
        public void ErrorPageShowsTheTextAndTheGreetingFromTheSettings()
        {
            var browser = site.NewBrowser();
            var page = browser.Get("error.aspx?Err=" + Uri.EscapeDataString("数据库出错了"));
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("<span id=\"ErrInfo\">数据库出错了</span>", page.Html);
            Assert.Contains("你好admin 正在操作“1财务网络管理系统”您的身份是招生老师 示例学校", page.Html);

            // the browser keeps the settings cookie and the next request reads it back, not the table
            site.Sql("update P_Code set xxmc='另一学校'");
            Assert.Contains("招生老师 示例学校", browser.Get("error.aspx?Err=x").Html);
            Assert.Contains("招生老师 另一学校", site.Get("error.aspx?Err=x").Html);
        }

        [Fact]
        public void SignSuccessRedirectsToTheUrlInTheSettings()
        {
            site.Sql("update P_Code set SignSuccessMsg='URL勿删除:error.aspx?Err=signed'");
            var page = site.Get("SignSuccess.aspx");
            Assert.EndsWith("/error.aspx?Err=signed", page.Url.ToString());
            Assert.Contains("<span id=\"ErrInfo\">signed</span>", page.Html);
        }

        [Fact]
        public void StandInStoresAndTypesValuesAsJet()
        {
            var dal = new dorralor.DAL(site.DbPath, true);
            // the statement Sys.WriteLog makes under zh-CN
            dal.ExecuteCmd("insert into B_Baokao_Log values('t','u3','c','x','True','2026/12/10 15:04:05')");
            Assert.Equal("-1|2026-12-10 15:04:05", site.Sql("select LogSuccess || '|' || LogTime from B_Baokao_Log where LogUser='u3'"));

            dal.FillDataTable("select top 1 * from B_Baokao_Log where LogSuccess=True and LogTime>='2026/12/10'"
                + " and LogUser in (select top 1 LogUser from [B_Baokao_Log] where Left(LogUser,1)='u' order by LogTime desc)", "log");
            Assert.Equal(true, dal.dt.Rows[0]["LogSuccess"]);
            Assert.Equal(new DateTime(2026, 12, 10, 15, 4, 5), dal.dt.Rows[0]["LogTime"]);
        }
    }
}
