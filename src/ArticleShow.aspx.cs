namespace dorralor
{
    using admin;
    using System;
    using System.Globalization;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class ArticleShow : PageBase
    {
        protected Label LbTitle;
        protected Literal LtConnect;
        protected Label LbATitle;
        protected Label LbAa;
        protected Label LbNotice;
        protected Label Lbat;
        protected HtmlGenericControl d;

        public ArticleShow()
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(380);
            XenoCode.User.Profile.Profile.OnExit(a);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(375);
            if (!base.IsPostBack)
            {
                if (base.Request.QueryString[d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1973250119)] != null)
                {
                    this.BindArticle(Sys.CheckSql(base.Request.QueryString[d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1018952085)].ToString()));
                    Sys.SetNotice(this, this.LbNotice);
                    XenoCode.User.Profile.Profile.OnExit(a);
                }
                else
                {
                    this.ShowMessage(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 905258271));
                    XenoCode.User.Profile.Profile.OnExit(a);
                }
            }
        }

        private void BindArticle(string articleId)
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(376);
            long id;
            if (articleId == null || !long.TryParse(articleId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                this.ShowMessage(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1348905973));
                XenoCode.User.Profile.Profile.OnExit(a);
                return;
            }
            string cmdText = d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 882726617) + id.ToString(CultureInfo.InvariantCulture);
            DAL articleDal = new DAL();
            articleDal.FillDataTable(cmdText, d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1824205570));
            if (articleDal.dt.Rows.Count < 1)
            {
                this.ShowMessage(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1348905973));
                XenoCode.User.Profile.Profile.OnExit(a);
            }
            else if (articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 696141939)].ToString().Trim() == string.Empty)
            {
                this.LtConnect.Text = articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2014962925)].ToString();
                this.LbAa.Text = articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 58188991)].ToString();
                Label lbat = this.Lbat;
                DateTime time = DateTime.Parse(articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1957884531)].ToString());
                lbat.Text = time.ToShortDateString();
                this.LbATitle.Text = articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1342094238)].ToString();
                string typeSql = d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 24201155) + articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 803104790)].ToString();
                DAL typeDal = new DAL();
                typeDal.FillDataTable(typeSql, d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 338280639));
                this.LbTitle.Text = typeDal.dt.Rows[0][0].ToString();
                base.Response.Write(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2125155038) + this.LbTitle.Text + d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1172163153) + articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1516165727)].ToString() + d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 430509284));
                XenoCode.User.Profile.Profile.OnExit(a);
            }
            else
            {
                base.Response.Redirect(articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 382452369)].ToString());
                XenoCode.User.Profile.Profile.OnExit(a);
            }
        }

        private void ShowMessage(string e)
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(377);
            this.Visible = false;
            base.Response.Write(e);
            XenoCode.User.Profile.Profile.OnExit(a);
        }

        private void InitializeComponent()
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(379);
            base.Load += new EventHandler(this.Page_Load);
            XenoCode.User.Profile.Profile.OnExit(a);
        }

        protected override void OnInit(EventArgs e)
        {
            XenoCode.Profiling.MethodDefine1.Null();
            long a = XenoCode.User.Profile.Profile.OnEntry(378);
            this.InitializeComponent();
            base.OnInit(e);
            XenoCode.User.Profile.Profile.OnExit(a);
        }
    }
}
