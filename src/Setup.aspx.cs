/*
 * Saves an entered serial number into the SYSCONFIG table and refreshes the configuration cookie.
 * It then moves a stored JMail library file into the site's bin folder and reports each outcome in
 * a message box.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace dorralor
{
	/// <summary>
	/// Setup 的摘要说明。
	/// </summary>
	public class Setup : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TbSn;
		protected System.Web.UI.WebControls.Button BtnTj;
	
		private void Page_Load(object sender, System.EventArgs e)
		{  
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
			this.BtnTj.Click += new System.EventHandler(this.BtnTj_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
			
		private void BtnTj_Click(object sender, System.EventArgs e)
		{ 
			DAL mydal=new DAL();
			// The serial number is trimmed, and any single quote is doubled so it stays inside the
			// SQL string literal.
			string SQL="update SYSCONFIG set SerialNumber='"+TbSn.Text.Trim().Replace("'","''")+"'";//更新数据
			try
			{ 
				mydal.ExecuteCmd(SQL);
				// The cookie is rebuilt only after the update succeeds, so pages reading it see
				// the new serial number.
				Sys.ReSetSysConfigCookie(this);//重设cookie
				// The nested try means a failed file move shows its own message, and the serial
				// number update stays in place.
				try
				{ 
					 // File.Move throws if the target file already exists, which leads to the
					 // manual-replacement message.
					 System.IO.File.Move(Server.MapPath("bak/jmail/Dimac.JMail.dll")+"k",Server.MapPath("Upload/bin/Dimac.JMail.dll")); //替换JMail
					 new Msg(this).Show("您已成功升级到专业版！试用版本将停止可用！如需帮助请查看帮助！软件说明：http://www.vendor-site.example/sof.aspx","");
				}
				catch
				{ 
					new Msg(this).Show("Jmail组件替换异常！请手动替换根目录下：[cydalix.2.0 (专业版)/bak/jmail/Dimac.JMail.dllk]文件到站点系统根目录下[cydalix.2.0 (专业版)/Upload/Bin(或者Inc)下]！","");
				}
				
			}
			catch (Exception ex)
			{
				// If the update fails, neither the cookie reset nor the file move runs.
				new Msg(this).Show("序列号更新异常！请检查序列号是否正确"+ex.Message,"");
			}
		}
	}
}
