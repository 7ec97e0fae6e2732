/*
 * Reads the SignSuccessMsg configuration cookie and acts on the markers it contains. It can show a
 * title-and-content message, show a plain tip, or redirect to a URL.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace dorralor
{
	/// <summary>
	/// SignSuccess 的摘要说明。
	/// </summary>
	public class SignSuccess : System.Web.UI.Page
	{ 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Removing \r leaves line breaks as a single \n.
			string Meg=Sys.GetSysConfigCookie(this,"SignSuccessMsg").Replace("\r","");
			if (Meg.IndexOf("标题")!=-1 && Meg.IndexOf("内容")!=-1) //提示
			{ 
				// The start is four past the three-character marker, so one character after it is
				// skipped. For "标题：\nHi内容：\nOK" the title is "Hi" and the content is "OK".
				string myTitle=Meg.Substring(Meg.IndexOf("标题：")+4,Meg.IndexOf("内容：")-Meg.IndexOf("标题：")-4);
				string Content = Meg.Substring(Meg.IndexOf("内容：")+4,Meg.Length-Meg.IndexOf("内容：")-4);
				new Msg(this).Show(myTitle+"\\n"+Content);
			}
			// The tip is shown only when the URL marker is absent.
			if (Meg.IndexOf("提示勿删除:") != -1 && Meg.IndexOf("URL勿删除:") == -1)
			{ 
				string tip = Meg.Replace("提示勿删除:","") ;
				new Msg(this).Show(tip); 
			}
			if (Meg.IndexOf("提示勿删除:") == -1 && Meg.IndexOf("URL勿删除:") != -1) //跳转
			{ 
				string url = Meg.Replace("URL勿删除:","");
				// Response.Redirect ends the current response by default.
				Response.Redirect(url); 
			}
		}

		#region Web Form Designer generated code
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
