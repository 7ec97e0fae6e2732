/*
 * Lets a signed-in admin replace their password. Page load disables the submit button when the
 * DemoStatus config cookie contains "Enable". The click handler checks the old password before
 * writing the new one. Both passwords go through MySecurity.MD5, so the admin table is matched and
 * updated with hashes rather than the typed text. One DAL is created per page object, and its
 * command and connection are disposed after the update attempt.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace dorralor.admin
{
    public class changepassword : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox TBOriginalPass;
        protected System.Web.UI.WebControls.TextBox TBNew;
        protected System.Web.UI.WebControls.TextBox TBConfirm;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label LbDemoInfo;

        DAL thisDal;
        protected void Page_Load(object sender, EventArgs e)
        {
            // IndexOf is used rather than equality, so any cookie value containing "Enable"
            // disables the change.
            if (Sys.GetSysConfigCookie(this, "DemoStatus").IndexOf("Enable") != -1)
            {
                btnSubmit.Enabled = false;
                LbDemoInfo.Text = "预览状态下此功能无效！";

            }
        }

        protected override void OnInit(EventArgs e)
        {
            // The handlers are wired before base.OnInit runs, so Page_Load is attached before the
            // Load event fires.
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent()
        {
            // 
            // btnSubmit
            // 
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            //
            // Page
            //
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #region Constructors

        public changepassword()
        {
            thisDal = new DAL();
        }
        #endregion
        
        #region Methods
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Returns unless the page's required-field and compare validators have passed.
            if (!Page.IsValid)
                return;
            FormsIdentity id;
            string vUserName, pass, sql;
            DataTable dt;
            // The cast assumes forms authentication, and the name comes from the auth ticket
            // rather than the form.
            id = (FormsIdentity)User.Identity;
            vUserName= id.Name;
            pass = new MySecurity().MD5(TBOriginalPass.Text);

            // Quotes in the name are doubled to fit the literal. A row returns only when both the
            // name and the old hash match.
            sql = "select username from admin where username = '" + vUserName.Replace("'", "''") + "' and [Password] = '" + pass + "'";
            dt =thisDal.getDataTalbe(sql,"table");
            if (dt.Rows.Count >0)
            {
                pass = new MySecurity().MD5(TBNew.Text);
                sql = "update admin set [Password] = '" + pass + "' where username = '" + vUserName.Replace("'", "''") + "' ";

                try
                {
                    thisDal.ExecuteCmd(sql);
                    Msg msg = new Msg(this);
                    msg.Show("密码修改成功！请牢记新密码！");
                    Sys.WriteLog("adminlog", Sys.getAdminName(this), "", vUserName + "更改密码为:", true, DateTime.Now);
                }
                catch (Exception err)
                {
                    Msg msg = new Msg(this);
                    msg.Show(err.Message);
                }
                finally
                {
                    // This runs after the update succeeds or fails, but not when the old password
                    // was rejected.
                    thisDal.OleCmd.Dispose();
                    thisDal.OleDbCon.Dispose();
                }

                

            }
            else
            {
                // A wrong old password leaves the stored row unchanged.
                Msg msg = new Msg(this);
                msg.Show("原密码错误！请重新输入");
                return;
            }


            
        }
        #endregion

        
    }
}
