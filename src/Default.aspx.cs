/*
 * Replaces the page's own output with a frameset: on load it hides the page's controls and writes
 * a frameset directly to the response. The frameset has a 160-pixel top frame loading menu.aspx
 * and a frame below it loading DorraLor.aspx. OnInit hooks Page_Load through InitializeComponent
 * before the base init runs.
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
    /// _Default 的摘要说明。
    /// </summary>
    public class _Default : System.Web.UI.Page
    {

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (FindControl("topUrlShow")==null) 
                {
                    // Loading stops here if the page has no control with ID topUrlShow, so no
                    // frameset is written.
                    throw new ApplicationException("出错啦！");
                }
            // Hiding the page stops its controls from rendering, so only the Response.Write markup
            // reaches the browser.
            this.Visible = false;
            Response.Write("<frameset rows=\"160,*\" border=0 frameborder=\"0\" framespacing=\"0\">");
            Response.Write(System.Environment.NewLine);

            // The target attribute makes links followed in the menu frame open in mainFrame below.
            Response.Write("<frame name=topFrame scrolling=No noresize target=\"mainFrame\" src=\"menu.aspx\">");
            Response.Write(System.Environment.NewLine);

           Response.Write(" <frame name=\"mainFrame\" src=\"DorraLor.aspx\"></frameset>");
           
        }

        #region Web 窗体设计器生成的代码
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
