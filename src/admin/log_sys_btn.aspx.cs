/*
 * Shows and saves the contact details of the Admin row whose DeName is 'admin'. On the first
 * request, _ShowDataByForm fills the text boxes from that row, and the department name comes from
 * the "DepName" config cookie. btnSubmit_Click writes the edited values back with an UPDATE and
 * then resets the config cookie. On every request, the "Unlock" cookie decides whether the serial
 * box and submit button or the BtnGm redirect button are available.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace dorralor.admin
{
	/// <summary>
	/// 系统注册信息设置
	/// </summary>
	public class sys_unlock : System.Web.UI.Page
	{
		#region 用法传递
		protected DAL myDB = new DAL();
        protected System.Web.UI.WebControls.TextBox tbDeName;
		protected System.Web.UI.WebControls.TextBox tbPhone;
        protected System.Web.UI.WebControls.RequiredFieldValidator RfvTel;
        protected System.Web.UI.WebControls.TextBox tbEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator RfvEmail;
        protected System.Web.UI.WebControls.RegularExpressionValidator RevEmail;
        protected System.Web.UI.WebControls.TextBox tbAddress;
		protected System.Web.UI.WebControls.TextBox tbSN;
        protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button BtnGm;
        private MySecurity mySecurity = new MySecurity();
        protected System.Web.UI.WebControls.Button BtnBack;
        Sys mySys = new Sys();
        #endregion

        #region 用户好处理
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                //ready data
                _ShowDataByForm();
            }
			//显示相应信息
			bool blnEnabeld;
			// IndexOf returns -1 when the marker substring is absent, so the flag is true only if
			// the Unlock value contains it; this runs on postbacks too, so visibility is
			// recomputed each request.
			blnEnabeld = (Sys.GetSysConfigCookie(this, "Unlock").IndexOf("[「」]") != -1);
			// With the flag set, the serial box is hidden and submit disabled, while BtnGm appears
			// instead.
			tbSN.Visible = !blnEnabeld;
			BtnGm.Visible = blnEnabeld;
			this.btnSubmit.Enabled = !blnEnabeld;
		}
		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the handlers, Page_Load included, are
			// attached before the Load event fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    


			this.btnSubmit.Click += new EventHandler(btnSubmit_Click);
			this.BtnGm.Click += new EventHandler(BtnGm_Click);
			this.BtnBack.Click += new EventHandler(BtnBack_Click);
			this.Load += new EventHandler(Page_Load);
		}
		#endregion

		//modify admin msg
        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            string tel, email, add, sn, cmd;
            DAL dbk = new DAL();
            // Doubling single quotes keeps a typed quote inside the SQL string literal, e.g.
            // O'Neil becomes O''Neil.
            tel = tbPhone.Text.Trim().Replace("'", "''");
            email = tbEmail.Text.Trim().Replace("'", "''");
            add = tbAddress.Text.Trim().Replace("'", "''");
            sn = tbSN.Text.Trim().Replace("'", "''");
            // tbDeName is not part of the update, so the department name is never saved here.
            cmd = "Update [Admin] Set [Tel]='" + tel + "',[Email]='" + email + "',[SN]='" + sn + "',[Address]='" + add + "' Where DeName='admin'";
            try
            {
                dbk.ExecuteCmd(cmd);
                // Reached only if ExecuteCmd did not throw; on failure the catch shows the
                // exception text and the cookie is left as it was.
                Sys.ReSetSysConfigCookie(this);
                Msg cc = new Msg(this);
                cc.Show("联系方式修改成功！");
            }
            catch (Exception ex)
            {
                Msg mm;
                mm = new Msg(this);
                mm.Show("出现异常：" + ex.Message);
            }
        }

        private void _ShowDataByForm()
        {
            string data;
            OleDbDataReader reader;

            data = "select * from Admin where DeName='" + "admin" + "'";
            myDB.FillDataTable(data, "admin");
            myDB.ReadData(data);
            reader = myDB.Reader;
            // If several rows match, the last row's values remain in the boxes; if none match, the
            // boxes keep their initial text.
            while (reader.Read())
            {
                this.tbDeName.Text = Sys.GetSysConfigCookie(this, "DepName");
                this.tbPhone.Text = reader["Tel"].ToString();
                this.tbEmail.Text = reader["Email"].ToString();
                this.tbAddress.Text = reader["Address"].ToString();
                this.tbSN.Text = reader["SN"].ToString();

            }
            reader.Close();
        }
        /// <summary>
        /// Reachable only when Page_Load made BtnGm visible.
        /// </summary>
        private void BtnGm_Click(object sender, System.EventArgs e)
        {
            //
            //超级管理员模式
            //
            Response.Redirect("acc.aspx");
        }
        #region 所有有关查询的msg处理
        private void BtnBack_Click(object sender, System.EventArgs e)
        {
            //
            //返回登录
            //
            Response.Redirect("./adminlogin.aspx");
        }
        #endregion
    }
}
