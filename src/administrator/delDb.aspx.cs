/*
 * Admin page with four buttons, each of which deletes every row of one table: registrations,
 * admission brochures, school categories or school profiles. Each delete goes through
 * DAL.ExecuteCmd. Each attempt is recorded by Sys.WriteLog under the forms-login name, with a
 * success flag, and the outcome is reported through Msg. Page_Load creates the Msg helper on every
 * request and fills the labels and confirm dialogs on first load. When the RoleName cookie matches
 * a marker, it also disables all four buttons.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace dorralor.administrator
{
	/// <summary>
	/// delDb 的摘要说明。
	/// </summary>
	public class delDb : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		/// Created anew in Page_Load on every request; click handlers run after Load, so it is set
		/// before they use it.
		/// </summary>
		Msg cms;
     	protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Button Button5;
        protected System.Web.UI.WebControls.Button Button6;
        protected System.Web.UI.WebControls.Label LbClass;
        protected System.Web.UI.WebControls.Label LbDorralor;
		protected DAL myDB = new DAL();

		private void Page_Load(object sender, System.EventArgs e)
		{
			cms = new Msg(this);
			
			// Label text and button attributes are kept in view state, so setting them only on the
			// first request is enough for later postbacks.
			if (!IsPostBack)
			{
                LbClass.Text = Sys.GetSysConfigCookie(this, "class_name");
                LbDorralor.Text = Sys.GetSysConfigCookie(this, "баОуНтТу_name");

				// If the user cancels the browser confirm, the form is not submitted and the
				// server click handler never runs.
				Button1.Attributes.Add("onclick","return confirm('确实要删除所有的报名信息数据吗?');" );
                Button2.Attributes.Add("onclick", "return confirm('确实要删除所有的招生简章数据吗?');");
                Button5.Attributes.Add("onclick", "return confirm('确实要删除所有的学校分类数据吗?');");
                Button6.Attributes.Add("onclick", "return confirm('确实要删除所有的学校简介数据吗?');");
			}

            // This runs on postbacks too, and it is a substring match, so any role name containing
            // the marker disables the buttons, shows an alert and sends the browser back.
            if (Sys.GetSysConfigCookie(this, "RoleName").IndexOf("гУЯЕУмРэдБ") != -1)
            {
                Button1.Enabled = false;
                Button2.Enabled = false;
                Button5.Enabled = false;
                Button6.Enabled = false;

                Response.Write("<script>alert('МЬРш: гУЯЕУмСЊГЖКН гУЯЕУмЙмРэдБ зщВЛФмЕижДааДЫВйзї.');history.back()</script>");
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
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The cast throws InvalidCastException if the current identity is not a FormsIdentity.
		/// </summary>
		private string getAdminName()
		{
			System.Web.Security.FormsIdentity id = (System.Web.Security.FormsIdentity)User.Identity;
			System.Web.Security.FormsAuthenticationTicket ticket = id.Ticket;
			return id.Name;
		}
    
		/// <summary>
		/// The table is cleared with no WHERE clause. If WriteLog throws after the delete succeeds,
		/// the catch block still logs a failure and shows an error, even though the rows are
		/// already gone.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			string cmdStr = "delete from dorralordb";
			try
			{
				myDB.ExecuteCmd(cmdStr);

                Sys.WriteLog("System", this.getAdminName(), "delete", "清空报名信息表", true, DateTime.Now);

                cms.Show("回收已成功");
			}
			catch(Exception Err)
			{
                Sys.WriteLog("System", this.getAdminName(), "delete", "清空报名信息表", false, DateTime.Now);

                // The exception message is appended directly to the failure text shown to the
                // user.
                cms.Show("回收失败" + Err.Message);
			}
		}

        /// <summary>
        /// Same pattern as Button1_Click, applied to the title table.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            string cmdStr = "delete from title";
            try
            {
                myDB.ExecuteCmd(cmdStr);

                Sys.WriteLog("System", this.getAdminName(), "delete", "ЧхПеТмЩњМђеТБэ", true, DateTime.Now);

                cms.Show("回收已成功");
            }
            catch (Exception Err)
            {
                Sys.WriteLog("System", this.getAdminName(), "delete", "ЧхПеТмЩњМђеТБэ", false, DateTime.Now);

                cms.Show("回收失败" + Err.Message);
            }
        }

        /// <summary>
        /// Same pattern, applied to xuexiao_class.
        /// </summary>
        private void Button5_Click(object sender, System.EventArgs e)
        {
            string cmdStr = "delete from xuexiao_class";
            try
            {
                myDB.ExecuteCmd(cmdStr);

                Sys.WriteLog("System", this.getAdminName(), "delete", "ЧхПеЯЕаЃЗжРрБэ", true, DateTime.Now);

                cms.Show("回收已成功");
            }
            catch (Exception Err)
            {
                Sys.WriteLog("System", this.getAdminName(), "delete", "ЧхПеЯЕаЃЗжРрБэ", false, DateTime.Now);

                cms.Show("回收失败" + Err.Message);
            }
        }

        /// <summary>
        /// Same pattern, applied to xuexiao.
        /// </summary>
        private void Button6_Click(object sender, System.EventArgs e)
        {
            string cmdStr = "delete from xuexiao";
            try
            {
                myDB.ExecuteCmd(cmdStr);

                Sys.WriteLog("System", this.getAdminName(), "delete", "ЧхПеЯЕаЃЛљБОаХЯЂБэ", true, DateTime.Now);

                cms.Show("回收已成功");
            }
            catch (Exception Err)
            {
                Sys.WriteLog("System", this.getAdminName(), "delete", "ЧхПеЯЕаЃЛљБОаХЯЂБэ", false, DateTime.Now);

                cms.Show("回收失败" + Err.Message);
            }
        }

	}
}
