/*
 * Serves an admin page for guestbook messages. A DataGrid lists rows fetched through DAL, using
 * the selected value of DdlGbookSee as the query text, and the list is rebuilt on every request
 * and again after each change. Grid commands open one message in the SeeGbook panel, flag it as
 * not to be deleted, or delete it, and each change writes a log entry under the forms-ticket user
 * name. Button1 saves the review flag and reply for the ID that Build_Editor left in LbGbookID, so
 * a message must be opened before saving. Cookie values read through Sys.GetSysConfigCookie can
 * block these actions.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;


namespace dorralor.administrator
{
    /// <summary>
    /// GbookAdmin 的摘要说明。
    /// </summary>
    public class GbookAdmin : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.CheckBox CbQqh;
        protected System.Web.UI.WebControls.CheckBox CbShenhe;
        protected System.Web.UI.WebControls.Label LbUName;
        protected System.Web.UI.WebControls.Label LbContact;
        protected System.Web.UI.WebControls.Label LbTitle;
        protected System.Web.UI.WebControls.Label LbContent;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SeeGbook;
        protected System.Web.UI.WebControls.Label LbGbookID;
        protected System.Web.UI.WebControls.TextBox TbAdminBack;
        protected System.Web.UI.WebControls.DropDownList DdlGbookSee;



        private void Page_Load(object sender, System.EventArgs e)
        {
            // Rebinding runs on every request, postbacks included, so the grid follows the current
            // drop-down choice. The panel is hidden only on the first visit so that it keeps its
            // visibility across postbacks.
            Build_DataSet(DdlGbookSee.SelectedValue);
            if (!IsPostBack)
            {
                SeeGbook.Visible = false; //不显示留言内容
            }
            // Any "1" in the cookie value for key msg39 disables saving through Button1 and writes
            // a notice directly into the response.
            if (Sys.GetSysConfigCookie(this, "msg39").IndexOf("1") != -1)
            {
                Button1.Enabled = false;
                Response.Write("当前状态无法操作数据");
            }
        }
        #region 构建并绑定数据源

        /// <summary>
        /// Fills a fresh DAL table and binds it. Resetting SelectedIndex to -1 drops any row
        /// highlight left from an earlier selection.
        /// </summary>
        private void Build_DataSet(string gbookstate)
        {
            DAL d = new DAL();
            d.FillDataTable(gbookstate, "GbookNoSee");

            DataGrid1.DataSource = d.dt;
            DataGrid1.DataBind();
            DataGrid1.SelectedIndex = -1;
        }
        #endregion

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
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }


        #endregion

        #region 换页功能

        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            DataGrid1.SelectedIndex = -1;
            // The new page index must be set before rebinding, because the grid shows the page
            // named by CurrentPageIndex from the freshly bound source.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Build_DataSet(DdlGbookSee.SelectedValue);
        }

    #endregion

    #region 绑定数据，查看留言内容
        /// <summary>
        /// Loads the row whose GbookID matches the ID taken from the grid's first cell and copies
        /// its fields into the panel. When no row matches, the panel is left unchanged.
        /// </summary>
        private void Build_Editor(string gbookid)
        {
            string sql = "Select * from Gbook where GbookID = " + gbookid;
            DAL d = new DAL();
            d.FillDataTable(sql, "gbook");

            if (d.dt.Rows.Count > 0)
            {
                SeeGbook.Visible = true;
                LbUName.Text = d.dt.Rows[0]["GbookName"].ToString();
                LbTitle.Text = d.dt.Rows[0]["GbookTitle"].ToString();
                LbContact.Text = d.dt.Rows[0]["GbookContact"].ToString();
                LbContent.Text = d.dt.Rows[0]["GbookContent"].ToString();
                TbAdminBack.Text = d.dt.Rows[0]["GbookBack"].ToString();
                // Convert.ToBoolean accepts only "True" or "False" text, ignoring case, so an
                // empty database value would throw here.
                CbQqh.Checked = Convert.ToBoolean(d.dt.Rows[0]["GBookQQH"].ToString());
                CbShenhe.Checked = Convert.ToBoolean(d.dt.Rows[0]["GbookCheck"].ToString());
                LbGbookID.Text = d.dt.Rows[0]["GbookID"].ToString();
            }
        }

    #endregion

        #region 执行不删除留言

        private void DelGbook_No(string sql)
        {
            DAL d = new DAL();
            // Concatenating true yields the text True, so for ID 5 the command reads: update Gbook
            // set gbookState = True where GbookID = 5.
            string mysql = "update Gbook set gbookState = " + true + " where GbookID = " + sql;
            d.ExecuteCmd(mysql);
            Msg msg = new Msg(this);
            msg.Show("留言状态设置成功");

            Build_DataSet(DdlGbookSee.SelectedValue);
        }
	#endregion

        #region 执行删除留言
        private void DelGbook(string sql)
        {
            DAL d = new DAL();
            string mysql = "delete from Gbook where GbookID = " + sql;
            d.ExecuteCmd(mysql);
            Msg msg = new Msg(this);
            msg.Show("留言删除成功");


            // Rebinding after the delete removes the row from the visible grid.
            Build_DataSet(DdlGbookSee.SelectedValue);
        }
        #endregion


        #region 操作：查看、设置不删除、删除

        /// <summary>
        /// Dispatches on CommandName: Select opens the message, Delete marks it as not to be
        /// deleted, and Select_s removes it. The grid's first cell carries the GbookID, and the
        /// second supplies the text written to the log.
        /// </summary>
        private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            #region 查看留言
            
            if (e.CommandName == "Select")
            {

                Build_Editor(e.Item.Cells[0].Text);

            }
            #endregion	 

            #region 不删除留言操作
            if (e.CommandName == "Delete")
            {
                // Any "1" in the msg42 cookie value blocks this action and shows a message
                // instead.
                if (Sys.GetSysConfigCookie(this, "msg42").IndexOf("1") != -1)
                {
                    Msg msg4 = new Msg(this);
                    msg4.Show("当前状态无法操作");
                }
                else
                {
                    // The log entry is written before the update runs, so it is recorded even if
                    // the command then fails.
                    Sys.WriteLog("留言管理", JqGetCookie(), "设置留言状态", e.Item.Cells[1].Text + "(ID:" + e.Item.Cells[0].Text + ")设置为不删除留言", true, DateTime.Now);
                    DelGbook_No(e.Item.Cells[0].Text);
                }
            }
            #endregion

            #region 删除留言操作
            if (e.CommandName == "Select_s")
            {
                // Any "1" in the msg41 cookie value blocks deletion in the same way.
                if (Sys.GetSysConfigCookie(this, "msg41").IndexOf("1") != -1)
                {
                    Msg msg4 = new Msg(this);
                    msg4.Show("当前状态无法操作");
                }
                else
                {

                    Sys.WriteLog("留言管理", JqGetCookie(), "删除留言", e.Item.Cells[1].Text + "(ID:" + e.Item.Cells[0].Text + ")被删除", true, DateTime.Now);
                    DelGbook(e.Item.Cells[0].Text);

                    return;
                }
            }
            #endregion
        }
        #endregion


        /// <summary>
        /// Returns the user name from the forms-authentication ticket. The cast throws
        /// InvalidCastException when the current identity is not a FormsIdentity.
        /// </summary>
        private string JqGetCookie()
        {
            FormsIdentity id;
            FormsAuthenticationTicket ticket;
            id = (FormsIdentity)User.Identity;
            ticket = id.Ticket;
            return ticket.Name;
        }


        #region 设置是否审核，添加管理员回复，QQ号
        private void Button1_Click(object sender, System.EventArgs e)
        {
            DAL d = new DAL();
            // The Boolean check box concatenates as True or False text. Doubling single quotes
            // stops an apostrophe in the reply from ending the SQL string literal.
            string sql = "update Gbook set GbookCheck = " + CbShenhe.Checked + ",GbookBack = '" + TbAdminBack.Text.Replace("'", "''") + "' where GbookID = " + LbGbookID.Text;
            d.ExecuteCmd(sql);

            Sys.WriteLog("留言管理", JqGetCookie(), "添加留言回复", LbTitle.Text + "(ID:" + LbGbookID.Text + ")", true, DateTime.Now);
            // Hiding the panel and rebinding show the updated list before the confirmation message
            // appears.
            SeeGbook.Visible = false;
            Build_DataSet(DdlGbookSee.SelectedValue);
            Msg msg = new Msg(this);
            msg.Show("设置成功");

        }

    #endregion

        private void Button2_Click(object sender, System.EventArgs e)
        {
            // Closes the message panel without saving anything.
            SeeGbook.Visible = false;
        }


        //数据绑定令色
        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Only data rows are styled; header, footer and pager items are skipped.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.SelectedItem))
            {
                // When cell 6 holds false, the status cell gets a click handler that turns it red.
                // Otherwise its text is replaced with the not-reviewed label.
                if (e.Item.Cells[6].Text.ToLower() == "false")
                {
                    e.Item.Cells[4].Attributes.Add("onclick", "this.style.color='Red';this.text= '已审核'");
                }
                else
                {
                    e.Item.Cells[4].Text = "未审核";
                }

                // DataGrid renders an empty value as &nbsp;, so stripping it first gives an empty
                // reply a length of 0 and leaves cell 3 alone. A reply of two or more characters
                // marks the row as replied.
                if (e.Item.Cells[7].Text.Trim().Replace("&nbsp;", "").Length > 1)
                {
                    e.Item.Cells[3].Text = "已回复";
                }
                // Rows whose cell 8 reads true get a gold second column.
                if (e.Item.Cells[8].Text.ToLower() == "true")
                {
                    e.Item.Cells[1].ForeColor = Color.Gold;
                }
                // Each data row's cell 5 calls the client-side confirm_delete function when
                // clicked.
                e.Item.Cells[5].Attributes.Add("onclick", "confirm_delete()");
            }
        }
    }
}
