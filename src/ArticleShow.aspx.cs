/*
 * Renders one article chosen by a query-string value, or shows a message when no usable article is
 * found. On first load Page_Load cleans the value with Sys.CheckSql and passes it to BindArticle.
 * BindArticle parses it as a long, runs a data query on that id, and then either fills the labels
 * and runs a second query for the title, or redirects to a URL taken from the row. ShowMessage
 * hides the page and writes plain text in its place. OnInit attaches Page_Load before the base
 * class raises Load.
 */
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

        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // Nothing is bound on postbacks, and a missing key skips BindArticle and shows the
                // message at 31 instead.
                if (base.Request.QueryString[d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1973250119)] != null)
                {
                    this.BindArticle(Sys.CheckSql(base.Request.QueryString[d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1018952085)].ToString()));
                    // This runs whenever BindArticle was called, even if it showed a message or
                    // redirected.
                    Sys.SetNotice(this, this.LbNotice);
                }
                else
                {
                    this.ShowMessage(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 905258271));
                }
            }
        }

        private void BindArticle(string articleId)
        {
            long id;
            // Only integer text gets past this check: "12" gives id 12, while "12a", "" or a null
            // from CheckSql show the same message used when no row exists.
            if (articleId == null || !long.TryParse(articleId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                this.ShowMessage(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1348905973));
                return;
            }
            // Invariant formatting keeps the id as plain digits, so 1234 is appended as "1234".
            string cmdText = d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 882726617) + id.ToString(CultureInfo.InvariantCulture);
            DAL articleDal = new DAL();
            articleDal.FillDataTable(cmdText, d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1824205570));
            if (articleDal.dt.Rows.Count < 1)
            {
                this.ShowMessage(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1348905973));
            }
            else if (articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 696141939)].ToString().Trim() == string.Empty)
            {
                // A blank checked column, after Trim, means the article is rendered in place; any
                // non-blank value leads to the redirect at 65 instead.
                this.LtConnect.Text = articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2014962925)].ToString();
                this.LbAa.Text = articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 58188991)].ToString();
                // DateTime.Parse reads the stored value in the current culture, and
                // ToShortDateString formats it the same way; text it cannot parse throws here.
                this.Lbat.Text = DateTime.Parse(articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1957884531)].ToString()).ToShortDateString();
                this.LbATitle.Text = articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1342094238)].ToString();
                // The second query is built from a value in the first row, and the first cell of
                // its first row becomes the section title.
                string typeSql = d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 24201155) + articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 803104790)].ToString();
                DAL typeDal = new DAL();
                typeDal.FillDataTable(typeSql, d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 338280639));
                this.LbTitle.Text = typeDal.dt.Rows[0][0].ToString();
                // LbTitle is assigned first because this write reuses its text.
                base.Response.Write(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2125155038) + this.LbTitle.Text + d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1172163153) + articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1516165727)].ToString() + d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 430509284));
            }
            else
            {
                // On this branch none of the labels are filled.
                base.Response.Redirect(articleDal.dt.Rows[0][d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 382452369)].ToString());
            }
        }

        private void ShowMessage(string e)
        {
            // Hiding the page stops its controls from rendering, so the written text replaces the
            // page's markup.
            this.Visible = false;
            base.Response.Write(e);
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            // The Load handler must be attached before base.OnInit, so that it is in place before
            // Load is raised.
            this.InitializeComponent();
            base.OnInit(e);
        }
    }
}
