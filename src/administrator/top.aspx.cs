/*
 * Header page that shows the signed-in admin's name, the role text stored in the forms ticket's
 * UserData and the system name read from the SysName config cookie, filling the labels only on the
 * first request.
 */
namespace dorralor.administrator
{
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class top : Page
    {
        protected Label LbAdminName;
        protected Label LbAdminRole;
        protected Label LbSysName;

        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // The cast expects forms authentication; any other identity type throws an
                // InvalidCastException here.
                System.Web.Security.FormsIdentity identity = (System.Web.Security.FormsIdentity) base.User.Identity;
                System.Web.Security.FormsAuthenticationTicket ticket = identity.Ticket;
                this.LbAdminName.Text = identity.Name;
                this.LbAdminRole.Text = identity.Ticket.UserData;
                this.LbSysName.Text = Sys.GetSysConfigCookie(this, "SysName");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }
    }
}
