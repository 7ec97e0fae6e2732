/*
 * An administration page for the channel rows in tblChannel, which lists, adds, edits and deletes
 * them. On the first request Page_Load fills the grid. If an Id query value is present it also
 * loads that row into the form and shows Update instead of Insert; the grid's Edit command only
 * redirects back here with that Id. Insert and update build SQL text by hand, doubling single
 * quotes. The used flag is stored in modules as an empty string or "stop". When the UserConfig
 * cookie value contains "a5", the page disables both buttons, and every write handler and each
 * grid row checks that value again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FreeTextBoxControls;

namespace  dorralor.administrator {
	/// <summary>
	///		ChannelManage 的摘要说明。
	/// </summary>
	public class ChannelManage : System.Web.UI.Page {
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div3;

		protected System.Web.UI.HtmlControls.HtmlGenericControl Div5;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div6;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div4;
		protected System.Web.UI.WebControls.TextBox TbChannelName;
		protected System.Web.UI.WebControls.TextBox TbChannelLink;
		protected System.Web.UI.WebControls.TextBox TbChannelOrder;
		protected System.Web.UI.WebControls.DropDownList DdlChannelType;
		protected System.Web.UI.WebControls.DropDownList DdlOpenType;
		protected System.Web.UI.WebControls.CheckBox CbIsUsed;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div7;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div8;
		protected System.Web.UI.WebControls.Button BtnInsert;
		protected System.Web.UI.WebControls.Button BtnUpdate;
		protected System.Web.UI.WebControls.Button BtnBack;
		protected FreeTextBoxControls.FreeTextBox TbChannelContent;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		/// <summary>
		/// Shared data access object; GetOnetoEdite replaces its dt, and insert and delete run
		/// commands through it.
		/// </summary>
		DAL dal=new DAL();
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		/// <summary>
		/// Created fresh in every Page_Load, so it is set before any click or grid handler runs.
		/// </summary>
		Msg msg;

		private void Page_Load(object sender, System.EventArgs e) {
			msg = new Msg(this);
			// A restricted user still gets the grid, but the buttons are greyed and a script alert
			// is written into the response.
			if (Sys.GetSysConfigCookie(this, "UserConfig") .IndexOf("a5")!=-1) {
				BtnInsert.Enabled=false;
				BtnUpdate.Enabled=false;
				Response.Write ("<script>window.alert('您的操作权限不足！No enough permissions！');</script>");
			}

			// The grid is bound only on the first request; on postbacks its rows come back from
			// view state.
			if (!IsPostBack) {
				BindToGrid();
				BtnInsert.Visible=true;
				BtnUpdate.Visible=false;
				//传过来的网页更改
				if (Request.QueryString["Id"]!=null) {
					// int.Parse throws on an Id that is not numeric, so a malformed link fails
					// here.
					int IdToEdit=int.Parse(Request.QueryString["Id"]);
					BtnInsert.Visible=false;
					BtnUpdate.Visible=true;
					GetOnetoEdite(IdToEdit);
				}
			}
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{	
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.BtnInsert.Click += new System.EventHandler(this.BtnInsert_Click);
			this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
			this.BtnBack.Click += new System.EventHandler(this.BtnBack_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		//添加操作
		private void BtnInsert_Click(object sender, System.EventArgs e) {
			// Repeated here so the handler writes nothing for restricted users even if the click
			// event is raised.
			if (Sys.GetSysConfigCookie(this, "UserConfig") .IndexOf("a5")!=-1)
				return;
			//获取表单变量
			string ChannelName=TbChannelName.Text.Trim();
			string ChannelType=DdlChannelType.SelectedValue;
			string ChannelLink=TbChannelLink.Text.Trim();
			string OpenType=DdlOpenType.SelectedValue;
			string ChannelContent=this.TbChannelContent.Text;
			bool IsUsed=CbIsUsed.Checked;
			// Convert.ToInt32 throws on empty or non-numeric order text, before any SQL is built.
			int OrderNum=Convert.ToInt32(TbChannelOrder.Text.Trim());

			//定义执行存储过程字符串;
			string sqlChannel = "insert into tblChannel(cname,ChannelType,cRedirectUrl,OpenType,cconnect,modules,IsSystem,corder) values("+
				"'"+ChannelName.Replace("'","''")+"', "+
				"'"+ChannelType.Replace("'","''")+"', "+
				"'"+ChannelLink.Replace("'","''")+"', "+
				"'"+OpenType.Replace("'","''")+"', "+
				"'"+ChannelContent.Replace("'","''")+"', "+
				"'"+(IsUsed?"":"stop")+"', "+
				""+false+", "+//这里同样要注意0和1对应的是true和false
				"'"+OrderNum+"')";
			// There is no try block here, so a database error leaves this handler as an exception
			// instead of reaching the log.
			dal.ExecuteCmd(sqlChannel);
			
			Sys.WriteLog("System",GetUsername(),"Run::Proc_Channel_Insert",ChannelName,true,System.DateTime.Now);
			msg.Show("栏目添加一条记录！","ChannelManage.aspx");
		}

		private void BindToGrid() {
			DAL dalToGrid=new DAL();
			// iif turns modules 'stop' into 'False' and any other value into 'True'. The other
			// handlers read grid cells by position, so the column order must stay in step with
			// them.
			string strSql="select id as ID,cname as ChannelName,corder as OrderNum,ChannelType,OpenType,IsSystem,iif(modules='stop','False','True') as IsUsed from tblChannel order by corder";
			// A new table is set first so FillDataTable never adds rows to an earlier result.
			dalToGrid.dt=new DataTable();
			dalToGrid.FillDataTable(strSql,"ChannelTable");

			DataGrid1.DataSource=dalToGrid.dt;
			DataGrid1.DataBind();
		}


		//从库取出一条记录修改
		private void GetOnetoEdite(int IdtoUpdate) {
			// The id is an int, so only digits are concatenated into the query.
			string sqlEdite="select cname as ChannelName,cRedirectUrl as ChannelLink,cconnect as ChannelContent,corder as OrderNum,ChannelType,OpenType,iif(modules='stop','False','True') as IsUsed from tblChannel where id="+IdtoUpdate;
			dal.dt=new DataTable();
			dal.FillDataTable(sqlEdite,"table");
			// If no row matches, the form stays empty but remains in update mode.
			if (dal.dt.Rows.Count>0) {
				//输出到表现层
				TbChannelName.Text=dal.dt.Rows[0]["ChannelName"].ToString();
				TbChannelLink.Text=dal.dt.Rows[0]["ChannelLink"].ToString();
				TbChannelContent.Text=dal.dt.Rows[0]["ChannelContent"].ToString();
				TbChannelOrder.Text=dal.dt.Rows[0]["OrderNum"].ToString();
				// SelectedValue throws if the stored value has no matching list item.
				DdlChannelType.SelectedValue=dal.dt.Rows[0]["ChannelType"].ToString();
				DdlOpenType.SelectedValue=dal.dt.Rows[0]["OpenType"].ToString();
				// The 'True'/'False' text produced by iif parses directly with Convert.ToBoolean.
				CbIsUsed.Checked=Convert.ToBoolean(dal.dt.Rows[0]["IsUsed"].ToString());
				
			}
		}

		//把正在修改的记录的排序，名称copy到修改表单
		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Cell 0 holds the row id; the redirect makes Page_Load reload the page in edit mode
			// for that record.
			Response.Redirect("?Id="+e.Item.Cells[0].Text.Trim());
		}


		//修改操作
		private void BtnUpdate_Click(object sender, System.EventArgs e) {
			if (Sys.GetSysConfigCookie(this, "UserConfig") .IndexOf("a5")!=-1)
				return;
			// The target id comes from the query string again, so an update only works while the
			// page is at a ?Id= address.
			int IdUpdate=int.Parse(Request.QueryString["Id"].ToString());
			//获取表单变量
			string ChannelName=TbChannelName.Text.Trim();
			string ChannelType=DdlChannelType.SelectedValue;
			string ChannelLink=TbChannelLink.Text.Trim();
			string OpenType=DdlOpenType.SelectedValue;
			string ChannelContent=TbChannelContent.Text;
			bool IsUsed=this.CbIsUsed.Checked;
			int OrderNum=Convert.ToInt32(TbChannelOrder.Text.Trim());

			//定义执行存储过程字符串;想修改不用这个字符串选用存储过程也一样
			string sqlChannelUpdate  = "update tblChannel set "+
				"cname='"+ChannelName.Replace("'","''")+"', "+
				"ChannelType='"+ChannelType.Replace("'","''")+"', "+
				"cRedirectUrl='"+ChannelLink.Replace("'","''")+"', "+
				"OpenType='"+OpenType.Replace("'","''")+"', "+
				"cconnect='"+ChannelContent.Replace("'","''")+"', "+
				"modules='"+(IsUsed?"":"stop")+"', "+
				"corder='"+OrderNum+"' "+
				"where id="+IdUpdate;

			// A failed update is logged with a false flag and shows the error text instead of the
			// success redirect.
			try {
				//实例化会执行的类
				DAL dalModify  = new DAL();
				dalModify.ExecuteCmd(sqlChannelUpdate);

				Sys.WriteLog("System",GetUsername(),"Run::Proc_Channel_Update",ChannelName+"--ID("+IdUpdate.ToString()+")",true,System.DateTime.Now);
				msg.Show("栏目修改成功！","ChannelManage.aspx");
			}
			catch (Exception ex) {
				Sys.WriteLog("System",GetUsername(),"Run::Proc_Channel_Update",ChannelName+"--ID("+IdUpdate.ToString()+")",false,System.DateTime.Now);
				msg.Show("您操作存在一些错误！"+ex.Message);
			}
		}
		//执行删除命令
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			if (Sys.GetSysConfigCookie(this, "UserConfig") .IndexOf("a5")!=-1)
				return;
			//存储过程
			string  sql = "delete from tblChannel where id="+int.Parse(e.Item.Cells[0].Text);
			// The first control in cell 1 is cast to HyperLink, and its text serves as the channel
			// name in log entries.
			HyperLink HLTemp=(HyperLink)e.Item.Cells[1].Controls[0];

			// System rows are recognised by the label that ItemDataBound wrote into cell 5, not by
			// a database value.
			if (e.Item.Cells[5].Text.IndexOf("系统栏目")!=-1) {  //检查是否是系统栏目 
				Sys.WriteLog("System",GetUsername(),"Run::Proc_Channel_DeleteByID",HLTemp.Text+"("+e.Item.Cells[0].Text+")",false,System.DateTime.Now);
				msg.Show("系统栏目不允许删除！");
			}
			else {
				try {
					dal.ExecuteCmd(sql);
					Sys.WriteLog("System",GetUsername(),"Run::Proc_Channel_DeleteByID",HLTemp.Text+"A("+e.Item.Cells[0].Text+")",true,System.DateTime.Now);
					msg.Show("您成功删除了一条记录");
					//执行显示绑定
					BindToGrid();
				}catch(Exception Exdel) {
					Sys.WriteLog("System",GetUsername(),"Run::Proc_Channel_DeleteByID",HLTemp.Text+"A("+e.Item.Cells[0].Text+")",false,System.DateTime.Now);
					msg.Show("很抱歉你这次操作存在以下错误:"+Exdel.Message);
				}
			}	
		}

		private string GetUsername() {
			// The cast assumes forms authentication; any other identity type throws
			// InvalidCastException.
			FormsIdentity fid=(FormsIdentity)User.Identity;
			return fid.Name;
		}

		private void BtnBack_Click(object sender, System.EventArgs e)
		{
			// Redirecting without a query string leaves edit mode and restores the Insert button.
			Response.Redirect("ChannelManage.aspx");
		}

		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Clearing the edit index and rebinding shows every row read-only again.
			DataGrid1.EditItemIndex =-1;
			this.BindToGrid();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// ChannelType code 1 is shown as an internal link and code 2 as an external link;
			// other codes keep their raw text.
			if (e.Item.Cells[3].Text=="1") {
				e.Item.Cells[3].Text="内部链接";
			}
			if (e.Item.Cells[3].Text=="2") {
				e.Item.Cells[3].Text="<span style='color:blue;'><u>外部链接</u></span>";
			}
			// System rows get a red label, and cell 7 is emptied so that row offers nothing there.
			if (e.Item.Cells[5].Text=="True") {
				e.Item.Cells[5].Text="<font color='red'>系统栏目</font>";
				e.Item.Cells[7].Text="";
			}
			if (e.Item.Cells[5].Text=="False") {
				e.Item.Cells[5].Text="";
			}
			// Runs last, so for restricted users the no-permission text replaces cell 7 on every
			// row, system rows included.
			if (Sys.GetSysConfigCookie(this, "UserConfig").IndexOf("a5")!=-1) {
				e.Item.Cells[7].Text="<font color=blue>无操作权限</font>";
			}
		}

	}
}
