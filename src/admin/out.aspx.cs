/*
 * Signs out the current forms-authenticated administrator, logs the logout under their user name,
 * and redirects to the site's Default.aspx.
 */
namespace dorralor.admin {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class _out : Page {
        private void Page_Load(object sender, EventArgs e) {
            FormsIdentity user = (FormsIdentity) base.User.Identity;
            FormsAuthenticationTicket ticket = user.Ticket;
            // The name is read into a local before SignOut so it can still be written to the log.
            string username = user.Name;
            FormsAuthentication.SignOut();
            Sys.WriteLog("管理员退出", username, "退出系统", "成功", true, DateTime.Now);
            base.Response.Redirect("../Default.aspx");
        }

        protected override void OnInit(EventArgs e) {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
