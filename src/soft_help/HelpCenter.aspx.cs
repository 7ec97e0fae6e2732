/*
 * Help-center list page that shows rows of ff_help twenty per page, newest n_id first. On the
 * first request, ShowHelpList writes a meta, title and stylesheet header straight into the
 * response. It then reads the whole table to show the total count and work out the page count. It
 * builds a numbered pager from those counts. It then binds the DataList to either the newest
 * twenty rows or the page named by the PageNum query value. When the table has no rows, the list
 * is hidden and a no-content message is shown instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace dorralor
{
    /// <summary>
    /// 帮助中心   
    /// </summary>
    public class HelpCenter : PageBase
    {
        protected Label LbTitle;
        protected Literal LtConnect;
        protected DataList DataList1;
        protected Label LbGbNo;
        protected DropDownList DdlGuestBookNo;
        protected DropDownList DdlGuestBookNo2;
        protected ImageButton IbtnGoto;
        protected HtmlGenericControl NewListDivControl;
        protected Label LbNotice;
        protected Label LbPage;
        protected HtmlGenericControl d;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowHelpList(-1);
                Sys.SetNotice(this, LbNotice);
            }
        }

        private void ShowHelpList(int PageNum)
        {
            NewListDivControl.Visible = true;
            // Writing during Load puts this markup ahead of everything the page renders later.
            Response.Write("<meta   http-equiv=Content-Type   content=" + "\"html/text; charset=gb2312\"   />\n<title>" + LbTitle.Text + "</title>\n<link href=\"/ad/noprint.css\" type=\"text/css\" rel=\"stylesheet\">");
            string sql = "select top 20 * from ff_help ORDER BY n_id DESC";
            // The full table is read only to count rows and to test for emptiness further down.
            string SqlGB = "select * from ff_help";

            DAL DbHc_Read = new DAL();//帮助中心数据库连接
            DAL DbHc = new DAL();//帮助中心数据库连接

            DbHc_Read.FillDataTable(sql, "read");
            DbHc.FillDataTable(SqlGB, "read");
            int DbHcRecordNo;
            DbHcRecordNo = DbHc.dt.Rows.Count;
            LbGbNo.Text = DbHcRecordNo.ToString();
            int DbHc_Piece;//帮助信息分页数
            // The count is rounded up, so 45 rows give 2.25, which becomes 3 pages. Zero rows give
            // 0 pages and no pager links.
            DbHc_Piece = Convert.ToInt32(Math.Ceiling((double)DbHcRecordNo / 20));
            // With no PageNum value, the newest twenty rows are shown and every pager link has the
            // same green style.
            if (Request["PageNum"] == null)//通过是否传PageNum参数来判断是否从下一页返回来的
            {
                DataList1.DataSource = DbHc_Read.dt;
                DataList1.DataBind();
                LbPage.Text = "";
                for (int i = 1; i <= DbHc_Piece; i++)
                {
                    string sPNo = i.ToString();
                    LbPage.Text = LbPage.Text + "&nbsp<a href='.?PageNum=" + sPNo + "'><font color='#7E9F2D'>" + sPNo + "</font></a>";
                }
            }
            else
            {

                // A PageNum that is not numeric makes Convert.ToInt32 throw a FormatException.
                int PageNumInt = Convert.ToInt32(Request["PageNum"].ToString());
                LbPage.Text = "";
                for (int i = 1; i <= DbHc_Piece; i++)
                {
                    string sPNo = i.ToString();
                    // The current page is marked in red brackets, and the other pages are plain
                    // links.
                    if (PageNumInt == i)
                    {
                        LbPage.Text = LbPage.Text + "&nbsp<a href='.?PageNum=" + sPNo + "'><font color='#FF0000'>[" + sPNo + "]</font></a>";
                    }
                    else
                    {
                        LbPage.Text = LbPage.Text + "&nbsp<a href='.?PageNum=" + sPNo + "'>" + sPNo + "</a>";
                    }
                }
                // For page 3, the subquery takes the 40 newest ids and the outer query returns the
                // next 20, which are rows 41 to 60. A page past the end binds an empty list.
                int iRecNo = (PageNumInt - 1) * 20;
                int iPageSize = 20;
                string sql2 = "select top " + iPageSize + " * from ff_help where n_id not in (SELECT top " + iRecNo + " n_id from ff_help ORDER BY  n_id DESC)  ORDER BY n_id DESC";
                // Page 1 uses the plain top-20 query, which is the same result as the default
                // view.
                if (PageNumInt == 1)
                {
                    sql2 = "select top 20 * from ff_help ORDER BY n_id DESC";
                }
                DAL DbHc_Read2 = new DAL();//帮助中心数据库连接
                DbHc_Read2.FillDataTable(sql2, "read");
                DataList1.DataSource = DbHc_Read2.dt;
                DataList1.DataBind();
            }
            // This test uses the full-table count, so an empty table hides the list on every page.
            if (DbHc.dt.Rows.Count < 1)
            {
                this.LtConnect.Text = "<br>暂无帮助内容";
                NewListDivControl.Visible = false;
            }
        }
        /// <summary>
        /// Hiding the page stops its controls from rendering, so the response holds only the text
        /// written here.
        /// </summary>
        private void gotoPageNo(String PageNo)
        {
            this.Visible = false;
            Response.Write(PageNo);
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// As on the signup page, InitializeComponent attaches Page_Load before base.OnInit runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
