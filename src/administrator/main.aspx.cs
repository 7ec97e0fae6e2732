/*
 * Admin home page that shows the login name, error text, login time, login URL and school number
 * from the system config cookie, plus a class and student count.
 */
namespace dorralor.administrator {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class main : Page {
        protected HtmlGenericControl GuanFangSysInfo;
        protected Label Label1;
        protected DAL myDB;
        protected DAL myDB2;
        protected DAL myDB3;
        protected HyperLink Hl;
        protected Label LbInfo;
        protected Label LbName;
        protected Label LbSysE;
        protected Label LbTime;
        protected Label LbUrl;
        protected HyperLink HyClassText;

        private Sys sys;

        /// <summary>
        /// Each query gets its own DAL, so both dt tables are still filled when the counts are
        /// read.
        /// </summary>
        public main()
        {
            myDB = new DAL();
            myDB2 = new DAL();
            myDB3 = new DAL();
            sys = new Sys();
        }

        private void Page_Load(object sender, EventArgs e) {
            this.LbName.Text = Sys.GetSysConfigCookie(this, "username");
            this.LbSysE.Text = Sys.GetSysConfigCookie(this, "SysError");
            this.LbTime.Text = Sys.GetSysConfigCookie(this, "LoginTime");
            this.LbUrl.Text = Sys.GetSysConfigCookie(this, "LoginUrl");
            this.HyClassText.Text = Sys.GetSysConfigCookie(this, "schoolnum") + "届毕业生调查";
            // Every row of both tables is loaded just to count them. The counts cover the whole
            // tables, not only the school number shown beside them.
            string strSql = "select * from zt_Student";
            string classSql = "select * from zt_Class";
            this.myDB2.FillDataTable(strSql, "Student");
            this.myDB3.FillDataTable(classSql, "Class");
            this.LbInfo.Text = "";
            // With schoolnum "5", 3 class rows and 40 student rows, the label reads "5届3个班级40个学员".
            this.LbInfo.Text = this.LbInfo.Text + Sys.GetSysConfigCookie(this, "schoolnum") + "届" + this.myDB3.dt.Rows.Count.ToString() + "个班级" + this.myDB2.dt.Rows.Count.ToString() + "个学员";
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
