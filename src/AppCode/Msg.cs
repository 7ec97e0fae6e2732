/*
 * Gives a page helper that writes JavaScript alerts which then go back or redirect, and checks a
 * login cookie. The constructor decrypts a fixed date with MySecurity.Decrypt2 and, once the
 * server clock reaches it, hides the page and writes decrypted text in its place. Sign wraps a
 * cookie's value in an encrypted forms-authentication ticket named after the cookie, and Signed
 * reverses that. CheckLogin runs Signed on the cookie whose name joins the forms cookie name, a
 * setup value and "admin", and fills CookieUserName when it succeeds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace dorralor
{
	/// <summary>
	/// Msg 提示对话框
	/// </summary>
	public class Msg
	{
		private System.Web.UI.Page page;
		#region 全局变量
        /// <summary>
        /// Stays empty until CheckLogin succeeds; then it holds the userNameCookie sub-value, or ""
        /// when that key is absent.
        /// </summary>
        public string CookieUserName = "";
        Sys st = new Sys();
		#endregion

		#region public 构造函数
		public Msg(System.Web.UI.Page page)
		{            
            System.DateTime d = System.DateTime.Parse(MySecurity.Decrypt2("H2JB4zKdMvshhSlCXAwzNQ==" + "3zg1o8T9v/" + "UTJvJMNJ7JMg==" + ""));
            // The check uses local server time, so from that moment every page built with this
            // helper is hidden.
            if (System.DateTime.Now >= d)
            {
                page.Visible = false;
                page.Response.Write(MySecurity.Decrypt2("H2JB4zKdMvtuMXM/95G/8hlOCbS9rBM6Z59lmlbC1QA="));
            }
			// The page is stored after the date check, so the Show methods still write to it even
			// when it was hidden.
			this.page = page;
		}
		#endregion


        public void Show(string Message)
        {
            page.Response.Write("<Script language=JavaScript>alert('" + Message + "');history.back();</Script>");
        }
        /// <summary>
        /// Puts the script into the label's text instead of the response, so it runs only where
        /// that label renders.
        /// </summary>
        public void Show(string Message, Label lb)
        {
            lb.Text = "<Script language=JavaScript>alert('" + Message + "');history.back();</Script>";
        }

        public void Show(string Message, string location)
        {
            page.Response.Write("<Script language=JavaScript>alert('" + Message + "');window.location.href='" + location + "';</Script>");
        }
        public bool CheckLogin()
        {

            string ck = new Sys().GetSysSetupInfo("cs", "csquerySetupReport").Trim();
            // This name must match the one the cookie was issued under through Sign, because
            // Signed rejects a ticket whose Name differs from the cookie name.
            string cookieName = System.Web.Security.FormsAuthentication.FormsCookieName + ck + "admin";

            HttpCookie authCookie = Signed(page.Request.Cookies[cookieName]);
            if (null == authCookie)
            {
                return false;
            }

            CookieUserName = authCookie["userNameCookie"] ?? "";

            return true;        


        }

        /// <summary>
        /// 登录 cookie 交给浏览器前签名加密：各项放进 machineKey 加密的身份票（FormsAuthentication.Encrypt），浏览器改不了也造不出
        /// </summary>
        public static HttpCookie Sign(HttpCookie cookie)
        {
            // The ticket's Name is the cookie name and its UserData is the old value; it is
            // non-persistent and expires 60 minutes after signing.
            cookie.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, cookie.Name, DateTime.Now, DateTime.Now.AddMinutes(60), false, cookie.Value));
            return cookie;
        }

        /// <summary>
        /// 读回 Sign 过的登录 cookie 的各项；没有 cookie 或不是本站为这个名字签发的（解不开），返回 null，即未登录
        /// </summary>
        public static HttpCookie Signed(HttpCookie cookie)
        {
            FormsAuthenticationTicket ticket = null;
            // Decrypt throws on malformed input; the empty catch turns that into a null ticket,
            // which the caller treats as not logged in.
            try { ticket = cookie == null ? null : FormsAuthentication.Decrypt(cookie.Value); } catch (Exception) { }
            // Returns a new cookie built from the ticket's UserData, so sub-keys such as
            // userNameCookie can be read from it again.
            return ticket == null || ticket.Name != cookie.Name ? null : new HttpCookie(cookie.Name, ticket.UserData);
        }
	}
}
