using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace dorralor
{
	/// <summary>
	/// Force 考生登录：核对 IDocUser 表的身份证号和密码，写入考生 cookie（Uid，经 Msg.Sign 签名加密），供 usergroup/UserInfoEdit 读取。
	/// </summary>
	public class Force : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TbIdPort;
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
			string idPort = TbIdPort.Text.Trim().Replace("'", "''");
			string pass = new MySecurity().MD5(TbPass.Text).Replace("'", "''");
			dal.FillDataTable("select UserId from IDocUser where UserIdPortCard='" + idPort + "' and UserPsd='" + pass + "'", "IDocUser");
			if (dal.dt.Rows.Count == 0)
			{
				LbMsg.Text = "身份证号或密码错误！";
				return;
			}
			HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName + "DefaultCookieName");
			cookie["Uid"] = dal.dt.Rows[0]["UserId"].ToString();
			Response.Cookies.Add(Msg.Sign(cookie));
			Response.Redirect("usergroup/UserInfoEdit.aspx");
		}
	}
}
