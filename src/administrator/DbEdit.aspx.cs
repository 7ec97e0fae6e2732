/*
 * Lets an administrator type a SQL command and run it through DAL.ExecuteCmd, then log it and show
 * the result in a message. Page_Load registers a client-side confirm script and binds it to the
 * button, so cancelling the dialog sets event.returnValue to false and stops the postback.
 * Page_Load then makes two independent checks, on the user's power and on config cookie values,
 * and either one disables the controls.
 */
namespace dorralor.administrator
{
    using System;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class DbEdit : Page
    {
        protected Button BtnCmdSql;
        protected TextBox TbSqlStr;

        private void Page_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<script language=""JavaScript"">");
            sb.Append("function ConfirmClick()");
            sb.Append(@"{if(confirm(""这项操作非常危险，操作前请先备份数据\n\n您真的要执行这个操作吗？"")==false)")
                .Append("{event.returnValue=false;}}");
            sb.Append("</script>");
            string lsSk = sb.ToString();
            // The key guard ensures the script block is emitted only once per page under "Sksk".
            if (!IsClientScriptBlockRegistered("Sksk"))
                RegisterClientScriptBlock("Sksk", lsSk);
            this.BtnCmdSql.Attributes.Add("onClick", "ConfirmClick()");
            // Either condition alone locks the page, and the text box then shows a notice in place
            // of any SQL.
            if (Sys.FindPower(this) != "admin" || Sys.GetSysConfigCookie(this,"KL").IndexOf("WmVyaW0=") != -1)
            {
                BtnCmdSql.Enabled = false;
                TbSqlStr.Enabled = false;
                TbSqlStr.ReadOnly = true;
                TbSqlStr.Text = "请联系管理员以获得更多信息!";
            }
            // Runs even when the first check has already locked the page; Response.Write output
            // goes ahead of the rendered page markup.
            if (Sys.GetSysConfigCookie(this,"AP").IndexOf("MTE")!= -1)
            {
                BtnCmdSql.Enabled = false;
                TbSqlStr.Enabled = false;
                Response.Write("请联系管理员以获得权限!");
                return;
            }
        }
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.BtnCmdSql.Click += new System.EventHandler(this.BtnCmdSql_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void BtnCmdSql_Click(object sender, EventArgs e)
        {
            // The trimmed text is executed, but the log receives the untrimmed text passed through
            // Sys.TrueSql.
            string strcmd = this.TbSqlStr.Text.Trim();
            DAL dao = new DAL();
            try
            {
                dao.ExecuteCmd(strcmd);
                // This runs only after ExecuteCmd succeeds, so a failed command is never logged.
                Sys.WriteLog("NO", Sys.getAdminName(this), Sys.m_IP, Sys.TrueSql(this.TbSqlStr.Text), true, DateTime.Now);
                new Msg(this).Show("成功执行命令!");
            }
            catch (Exception ex)
            {
                // On failure, the user sees only the exception message.
                new Msg(this).Show(ex.Message);
            }
        }
    }
}
