namespace dorralor
{
    using admin;
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class DorraLor : PageBase
    {
        protected Label LbXy;
        protected Literal literXy;
        protected Label LbNotice;
        protected HtmlGenericControl d;

        public DorraLor()
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(384);
            XenoCode.User.Profile.Profile.OnExit(a);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(381);
            string sql = new Sys().GetSysSetupInfo(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1941295330), d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1587549868));
            if (sql.Length < 20)
            {
                base.Response.Redirect(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 904002342));
                XenoCode.User.Profile.Profile.OnExit(a);
            }
            else
            {
                this.literXy.Text = sql;
                Sys.SetNotice(this, this.LbNotice);
                XenoCode.User.Profile.Profile.OnExit(a);
            }
        }

        private void InitializeComponent()
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(383);
            base.Load += new EventHandler(this.Page_Load);
            XenoCode.User.Profile.Profile.OnExit(a);
        }

        protected override void OnInit(EventArgs e)
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(382);
            this.InitializeComponent();
            base.OnInit(e);
            XenoCode.User.Profile.Profile.OnExit(a);
        }
    }
}
