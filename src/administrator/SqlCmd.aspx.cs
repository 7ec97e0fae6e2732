/*
 * Runs a SQL command typed into a text box. Page_Load registers a client script block that defines
 * confirmpass(), which opens AdminPass.aspx in a modal dialog. It also disables the SQL box and
 * the run button unless Sys.FindPower returns "4". When the button is clicked, the handler checks
 * that power level again and also requires the trimmed admin-password field to equal a fixed
 * string. Only then does it pass the trimmed command text to DAL.ExecuteCmd. Success shows a Msg
 * popup, and any exception's message is written straight into the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace dorralor.administrator
{
   public class SqlCmd : System.Web.UI.Page
   {
        protected System.Web.UI.WebControls.TextBox TbSqlStr;
        protected System.Web.UI.WebControls.TextBox TbAdminPass;
        protected System.Web.UI.WebControls.Button BtnCmdSql;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            System.Text.StringBuilder r =new System.Text.StringBuilder();
            r.Append("<script language='javascript'>\n");
            r.Append("//大国医 DGE6.0 http://www.dge.com.cn\n"); 
			r.Append("//=========预防IE6以下版本CPU占用过高=========\n");
            r.Append("function confirmpass(){ var s=window.showModalDialog('AdminPass.aspx','','dialogTop:250px;dialogLeft:250px;dialogWidth:300px;dialogHeight:145px;help:no;status:no;'); }\n");
            r.Append("</script>");
            string clientscript = r.ToString();
            // The block is registered under the key "clientScript" only once, so repeated loads or
            // postbacks do not emit the script twice.
            if (!this.IsClientScriptBlockRegistered("clientScript"))
            {
                this.RegisterClientScriptBlock("clientScript", clientscript);
            }
            this.BtnCmdSql.Attributes.Add("onmouseover", "this.style.cursor='hand'");

            //根据权限显示
            if (Sys.FindPower(this) != "4")
            {
                this.BtnCmdSql.Enabled = false; 
                this.TbSqlStr.Enabled=false;
                this.TbSqlStr.ReadOnly =true ;
            }

        }

		#region Web 窗体设计师生成的代码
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
            this.BtnCmdSql.Click += new System.EventHandler(this.BtnCmdSql_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        private void BtnCmdSql_Click(object sender, System.EventArgs e)
        {
                string TSqlStr = this.TbSqlStr.Text.Trim();

                DAL sdal = new DAL();
                // The power level is checked here again because disabled controls only affect
                // rendering and the click handler must not depend on them.
                if (Sys.FindPower(this) == "4" && this.TbAdminPass.Text.Trim() == "nono")
                {
                    try
                    {
                        sdal.ExecuteCmd(TSqlStr);
                        new Msg(this).Show("SQL命令已成功执行！");
                    }
                    catch (System.Exception ex)
                    {
                        // A failed command is not reported through Msg; only the exception text
                        // reaches the page output.
                        Response.Write(ex.Message);
                    }
                }
                else 
                {
                    new Msg(this ).Show ("您的操作权限不够，您不能执行此SQL命令！"); 
                    return;
                }
        }

    }
}
