namespace dorralor
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class bottom : UserControl
    {
        protected Literal Literal111;
        private DAL dal;

        public bottom()
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(388);
            this.dal = new DAL();
            XenoCode.User.Profile.Profile.OnExit(a);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(385);
            XenoCode.User.Profile.Profile.OnExit(a);
        }

        private void InitializeComponent()
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(387);
            base.Load += new EventHandler(this.Page_Load);
            XenoCode.User.Profile.Profile.OnExit(a);
        }

        protected override void OnInit(EventArgs e)
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(386);
            this.InitializeComponent();
            base.OnInit(e);
            XenoCode.User.Profile.Profile.OnExit(a);
        }
    }
}
