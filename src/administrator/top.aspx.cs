namespace dorralor.administrator
{
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using XenoCode.Profiling;
    using XenoCode.User.Profile;

    public class top : Page
    {
        protected Label LbAdminName;
        protected Label LbAdminRole;
        protected Label LbSysName;

        private void Page_Load(object sender, EventArgs e)
        {
            MethodDefine1.Null();
            long profileToken = Profile.OnEntry(0x11a);
            if (!base.IsPostBack)
            {
                System.Web.Security.FormsIdentity identity = (System.Web.Security.FormsIdentity) base.User.Identity;
                System.Web.Security.FormsAuthenticationTicket ticket = identity.Ticket;
                this.LbAdminName.Text = identity.Name;
                this.LbAdminRole.Text = identity.Ticket.UserData;
                this.LbSysName.Text = Sys.GetSysConfigCookie(this, "SysName");
                Profile.OnExit(profileToken);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            MethodDefine1.Null();
            long profileToken = Profile.OnEntry(0x11b);
            this.InitializeComponent();
            base.OnInit(e);
            Profile.OnExit(profileToken);
        }

        private void InitializeComponent()
        {
            MethodDefine1.Null();
            long profileToken = Profile.OnEntry(0x11c);
            base.Load += new EventHandler(this.Page_Load);
            Profile.OnExit(profileToken);
        }

        public top()
        {
            MethodDefine1.Null();
            long profileToken = Profile.OnEntry(0x11d);
            Profile.OnExit(profileToken);
        }
    }
}
