using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace dorralor.admin
{
	/// <summary>
	/// adminlogin 管理员登录：核对 admin 表的用户名和密码，发放带角色的身份票。
	/// </summary>
	public class adminlogin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.TextBox tbPass;
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.WebControls.Label LbMsg;

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
		}
		#endregion

		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			DAL dal = new DAL();
			string name = tbName.Text.Trim().Replace("'", "''");
			string pass = new MySecurity().MD5(tbPass.Text).Replace("'", "''");
			dal.FillDataTable("select UserType from admin where UserName='" + name + "' and [Password]='" + pass + "'", "admin");
			if (dal.dt.Rows.Count == 0)
			{
				LbMsg.Text = "用户名或密码错误！";
				return;
			}
			string role = dal.dt.Rows[0]["UserType"].ToString();
			FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, tbName.Text.Trim(), DateTime.Now, DateTime.Now.AddMinutes(60), false, role);
			Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket)));
			string url = Request.QueryString["ReturnUrl"];
			Response.Redirect(url != null && url.StartsWith("/") && !url.StartsWith("//") && !url.StartsWith("/\\") ? url : "../administrator/Default.aspx");
		}
	}
}
