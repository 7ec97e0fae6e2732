/*
 * Builds the back-office start page by writing a raw frameset straight to the response, with no
 * server controls or data access. The frameset has a top banner, a left menu beside the main
 * content frame, and a bottom bar, each loaded from its own page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace dorralor.administrator
{
	/// <summary>
	/// _Default 的摘要说明。
	/// </summary>
	public class _Default : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Write("<html>\r\n");
			Response.Write("<head>\r\n");
			Response.Write("    <title>后台管理系统</title>\r\n");			
			Response.Write("</head>\r\n");

			// The rows value gives the top frame 87 pixels and the bottom frame 22 pixels; the
			// middle row takes the rest of the height.
			Response.Write("<frameset rows=\"87,*,22\" frameborder=\"no\" border=\"0\" framespacing=\"0\">\r\n");
				Response.Write("<frame name=\"topFrame\" scrolling=\"NO\" noresize src=\"top.aspx\" >\r\n");
				// The nested frameset splits the middle row into a 180-pixel menu column and a
				// main frame that fills the remaining width.
				Response.Write("  <frameset cols=\"180,*\">\r\n");			
                   Response.Write("<frame name=\"menuFrame\" scrolling=\"no\" noresize target=\"_self\" src=\"common/Left.aspx\">\r\n");
                      Response.Write("<frame name=\"mainFrame\" noresize src=\"main.aspx\">\r\n");
				Response.Write("  </frameset>\r\n");
				Response.Write("<frame name=\"bottomFrame\" scrolling=\"NO\" noresize src=\"bottom.aspx\">\r\n");
			Response.Write("</frameset>\r\n");
			Response.Write("</html>\r\n");
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load to the Load event; without that call the page
		/// writes nothing.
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
