/*
 * Resets a user's password. On the first request the class list is filled from gz_ddl, filtered by
 * the UserGz config cookie. On submit, the entered name, ID and class must match a tb_users row.
 * The MD5 of the new password is then written to that row, the new password is emailed to the
 * row's eMail address, and a message is shown.
 */
namespace dorralor
{
	using System;

	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 找回密码页面。
	/// </summary>
	public class FindPsd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TbName;
		protected System.Web.UI.WebControls.DropDownList DdlClass;
		protected System.Web.UI.WebControls.TextBox TbID;
		protected System.Web.UI.WebControls.TextBox TbPad1;
		protected System.Web.UI.WebControls.TextBox TbPsd2;

		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

		protected System.Web.UI.WebControls.Button Button1;

	private void Page_Load(object sender, System.EventArgs e)
	{
			// Filling only on the first request keeps the user's chosen class across the postback,
			// because Page_Load runs before Button1_Click reads SelectedValue.
			if (!IsPostBack)
			{
				//班级填充
			   DropListFilll();

			}
	}
	/// <summary>
	/// 转义SQL字符串中的单引号
	/// </summary>
	private static string SqlText(string value)
	{
		// Doubles single quotes so the value can sit inside a quoted SQL literal: O'Neil becomes
		// O''Neil. Null is returned as null.
		return value == null ? null : value.Replace("'", "''");
	}
	/// <summary>
	/// 班级填充
	/// </summary>
	private void DropListFilll()
	{
        string sql="select ddlType from gz_ddl where UserGz='"+ SqlText(Sys.GetSysConfigCookie(this,"UserGz" ))  +"' order by ID";

        DAL inchacheclassDb= new DAL();
		inchacheclassDb.FillDataTable(sql,"tb");
		DdlClass.Items.Clear();
		if (inchacheclassDb.dt.Rows.Count>0)
		{   
			for (int i = 0; i < inchacheclassDb.dt.Rows.Count; i++)
			{
				// Each ddlType is used as both text and value, so SelectedValue is the class name
				// later compared with tb_users.Classes.
				DdlClass.Items.Add(new ListItem(inchacheclassDb.dt.Rows[i]["ddlType"].ToString(),inchacheclassDb.dt.Rows[i]["ddlType"].ToString()));
			}
		}
		else
		{ 	
			// With no classes, a placeholder with value "0" is added, and a submit then compares
			// Classes with "0".
			DdlClass.Items.Add(new ListItem("无班级信息","0"));
			return;
		}
		
			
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }


        #endregion
	/// <summary>
	/// 确认找回密码
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void Button1_Click(object sender, System.EventArgs e)
	{
		string TrueName=Sys.TrueSql(TbName.Text);
		string UserID=TbID.Text;
		string Classes=DdlClass.SelectedValue;
		MySecurity EnCodePW=new MySecurity();
		// Only the MD5 of the trimmed input is stored; the mail text uses the same trimmed value.
		string UserPW=EnCodePW.MD5(TbPad1.Text.Trim());
		//检查验证
		string UserCheck="select * from tb_users where  TrueName='"+ TrueName +"' and  UserID ='"+ SqlText(UserID)+"' and  Classes='"+ SqlText(Classes) +"'";
		DAL change=new DAL();
		change.FillDataTable(UserCheck,"tb");
		// If several rows match, only the first row's ID and eMail are used.
		if (change.dt.Rows.Count>0 )
			{
				
                string updtduser = "update tb_users set  UserPW  ='" + UserPW + "' where ID=" + change.dt.Rows[0]["ID"].ToString();
				
				DAL updtDb=new DAL();
				

				try
				{
					// The update runs before the mail is sent, so a mail failure still leaves the
					// new password stored.
					updtDb.ExecuteCmd(updtduser);
					string yjbt="招生网络管理系统 邮箱修改密码 学生限报－velroro";
					string yjnr="<b> 您的新密码："+TbPad1.Text.Trim()+"</b> 为了安全起见您的帐号保护字段是学生姓："+TrueName.Substring(0,1)+"请及时让我们知道您的现在的真实电子邮件地址。<br>东省智能庄网邮报提醒您：请删除该邮件！";
					MailTo.SendMail(change.dt.Rows[0]["eMail"].ToString(),yjbt,yjnr);
					new Msg(this).Show("成功为您找回密码，您的密码"+TbPad1.Text);
				}
				catch
					(ApplicationException ae)
				{
					new Msg(this).Show("操作失败!<br>错误提示"+ae.Message);
				}

			


			}
			else
			{
				// Shown when no row matches all three of name, ID and class.
				new Msg(this).Show("您的身份不符合，请按你报名时输入的信息准确填写");
				return;
			}

	}
	}
}
