/*
 * Edits one row of the admin table, picked by the numeric id in the request. On first load
 * Page_Load fills the form through bind, which also locks controls for anyone whose power is not
 * 系统管理员: they may save only their own record and cannot change type or password. Page_Load then
 * turns saving off when the P_Code setting contains 管理员编辑否. btnOK_Click checks those rights again,
 * builds an UPDATE, runs it, logs the outcome and shows a message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace dorralor.administrator
{
	public class admin_info_edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox tbPass;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox tbEmail;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox tbQQ;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox tbTel;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancle;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnCancle_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("../admin/admin.aspx");
		}

		/// <summary>
		/// Casts the current identity to FormsIdentity and returns its name, so the cast throws
		/// unless forms authentication is in use.
		/// </summary>
		private string getadminname()
		{
			System.Web.Security.FormsIdentity id;
			id=(System.Web.Security.FormsIdentity)User.Identity;
			System.Web.Security.FormsAuthenticationTicket Ticket=id.Ticket;
			return id.Name;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
		/// becomes O''Neil; null is returned unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? value : value.Replace("'","''");
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// int.Parse throws if id is missing or not a whole number.
			int id=int.Parse(Request["id"]);
			// Stops without saving when the button was disabled, or when a non-system user has no
			// admin row matching both this id and their own name, so such users can update only
			// their own row.
			if (!btnOK.Enabled || (Sys.FindPower(this)!="系统管理员" && new DAL().getDataTalbe("select * from admin where id="+id+" and UserName='"+SqlText(Sys.getAdminName(this))+"'","apake").Rows.Count==0))
				return;
			string _name=tbName.Text.Trim();
			string _type=tbType.SelectedValue;
			string _email=tbEmail.Text.Trim();
			string _realname=TbRealName.Text.Trim();
			string _qq=tbQQ.Text.Trim();
			string _tel=tbTel.Text.Trim();
			// A blank password box keeps the stored password, because the else branch leaves
			// [Password] out of the UPDATE; when text is given, its MD5 is stored, computed from
			// the untrimmed text.
			if (tbPass.Text.Trim()!="")
			{
				string _pass=new MySecurity().MD5(tbPass.Text);
				string sql="update admin set UserName='"+SqlText(_name)+"', [Password]='"+SqlText(_pass)+"',UserType='"+SqlText(_type)+"',email='"+SqlText(_email)+"',qq='"+SqlText(_qq)+"',realname='"+SqlText(_realname)+"',tel='"+SqlText(_tel)+"' where id="+id+"";
				try
				{
					new DAL().ExecuteCmd(sql);
					Sys.WriteLog("1",getadminname(),"修改管理员信息",_name,true,DateTime.Now);
					new Msg(this).Show("修改成功！","?");
				}
				catch (Exception ex)
				{
					Sys.WriteLog("1",getadminname(),"修改管理员信息",_name,false,DateTime.Now);
					new Msg(this).Show("修改持失败！"+ex.Message);
				}
			}
			else 
			{
				string sql="update admin set UserName='"+SqlText(_name)+"',UserType='"+SqlText(_type)+"',email='"+SqlText(_email)+"',qq='"+SqlText(_qq)+"',realname='"+SqlText(_realname)+"',tel='"+SqlText(_tel)+"' where id="+id+"";
				try
				{
					new DAL().ExecuteCmd(sql);
					Sys.WriteLog("1",getadminname(),"修改管理员信息",_name,true,DateTime.Now);
					new Msg(this).Show("修改成功！","?");
				}
				catch (Exception ex)
				{
					Sys.WriteLog("1",getadminname(),"修改管理员信息",_name,false,DateTime.Now);
					new Msg(this).Show("修改持失败！"+ex.Message);
				}
			}		
		}
		protected System.Web.UI.WebControls.Label LbTs;
		protected System.Web.UI.WebControls.TextBox TbRealName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.DropDownList tbType;
		protected System.Web.UI.WebControls.HyperLink LinkCpsd;
		protected System.Web.UI.WebControls.Panel Panel1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if (Request["id"]!=null)
				{
					int id=int.Parse(Request["id"]);
					bind(id);
				}
				else 
				{
					// Without an id there is nothing to edit, so the user goes back to the admin
					// list.
					Response.Redirect("../admin/admin.aspx");
				}
			}
			// Runs on postbacks too, and Load comes before the Click event, so the Enabled check
			// in btnOK_Click sees this switch.
			if (new Sys().GetSysSetupInfo("P_Code","SysConfig").IndexOf("管理员编辑否")!=-1)
			{
				this.btnOK.Enabled=false;
				LbTs.Text="该功能被禁用！请联系管理员！";
			}		
		}

		private void bind(int id)
		{
			string sql="select * from admin where id="+id;
			DataTable dt=new DAL().getDataTalbe(sql,"apake");
			// Redirect ends the request here, so the row reads below never run on an empty result.
			if (dt.Rows.Count==0)
				Response.Redirect("../admin/admin.aspx");
			tbName.Text=dt.Rows[0]["UserName"].ToString();
			tbPass.Text="";
			TbRealName.Text=dt.Rows[0]["realname"].ToString();
			tbQQ.Text=dt.Rows[0]["qq"].ToString();
			tbEmail.Text=dt.Rows[0]["email"].ToString();
			tbTel.Text=dt.Rows[0]["tel"].ToString();
			// FindByValue returns null when the stored UserType is not one of the list values, and
			// setting Selected on it would then throw.
			tbType.Items.FindByValue(dt.Rows[0]["UserType"].ToString()).Selected=true;

			if (Sys.FindPower(this)!="系统管理员")
			{
				if (this.tbName.Text!=Sys.getAdminName(this))
				{
					this.btnOK.Enabled=false;
				}
				this.tbType.Enabled=false;
				this.tbPass.Enabled=false;

				// The change-password link appears only when the record belongs to the signed-in
				// user, compared by forms identity name.
				if (getadminname()==tbName.Text)
				{
					this.LinkCpsd.Visible=true;
				}
				else 
				{
					this.LinkCpsd.Visible=false;
				}

			}
			else 
			{
				this.tbType.Enabled=true;
				this.tbPass.Enabled=true;
				this.LinkCpsd.Visible=false;
			}
		}
	}
}
