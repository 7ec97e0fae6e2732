/*
 * Renders a fixed HTML page that centres one image. Page_Load writes it straight to the response,
 * and OnInit hooks that method to the Load event through InitializeComponent.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace dorralor.admin
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class index : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The whole document is emitted piece by piece with Response.Write rather than through
			// controls. The image path is relative to this page's folder.
			Response.Write("<HTML>") ;
			Response.Write("<HEAD>") ;
			Response.Write("<TITLE>Default0.aspx 的无标题页</TITLE>") ;
			Response.Write("</HEAD>") ;
			Response.Write("<body bgproperties='fixed' bgcolor='#ffffff' leftMargin=0 topMargin=0>") ;
			Response.Write("<center>") ;
			Response.Write("<img src='images/baobiao.gif'>") ;
			Response.Write("</center>") ;
			Response.Write("</body>") ;
			Response.Write("</HTML>") ;
			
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
