using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace dorralor
{
	/// <summary>
	/// login 考生登录：核对 [user] 表的用户名和密码，写入考生 cookie（username、SqlSN、UserID，经 Msg.Sign 签名加密），供 UserQ、PrintStuCard 读取。
	/// </summary>
	public class login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TbName;
		protected System.Web.UI.WebControls.TextBox TbPass;
		protected System.Web.UI.WebControls.Button BtnLogin;
		protected System.Web.UI.WebControls.Label LbMsg;

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.BtnLogin.Click += new System.EventHandler(this.BtnLogin_Click);
		}
		#endregion

		private void BtnLogin_Click(object sender, System.EventArgs e)
		{
			DAL dal = new DAL();
			string name = TbName.Text.Trim().Replace("'", "''");
			string pass = new MySecurity().MD5(TbPass.Text).Replace("'", "''");
			dal.FillDataTable("select ID,SN from [user] where username='" + name + "' and [password]='" + pass + "'", "user");
			if (dal.dt.Rows.Count == 0)
			{
				LbMsg.Text = "用户名或密码错误！";
				return;
			}
			HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName + "admin");
			cookie["username"] = TbName.Text.Trim();
			cookie["SqlSN"] = dal.dt.Rows[0]["SN"].ToString();
			cookie["UserID"] = dal.dt.Rows[0]["ID"].ToString();
			Response.Cookies.Add(Msg.Sign(cookie));
			Response.Redirect("UserQ.aspx");
		}
	}
}
