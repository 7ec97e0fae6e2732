/*
 * Lists the students of one subject, chosen by the Xkbh query value, and lets the user search,
 * page, delete, confirm or unconfirm them. Nearly every handler first calls GetXkbhFormRequest,
 * which gives the subject number or -1 when the user lacks permission. With a valid number, the
 * handler reads an SQL fragment stored on the subject's xueke row and rebinds DataGrid1 through
 * BindStuList(string). Grid handlers depend on fixed cell positions: cell 2 holds the student
 * number Sbh, cell 3 a name hyperlink and cell 6 the confirmed flag as "True" or other text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;



namespace dorralor.administrator
{
	public class StuList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Button btSearch;
		protected System.Web.UI.WebControls.CheckBox chkb;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button BtnFindDaoQi;
		protected System.Web.UI.WebControls.DropDownList DdlDaoQi;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.HyperLink LinkPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button btnDeleteSelect;
		protected System.Web.UI.WebControls.TextBox tbSearch;
	
		DAL GetStuList = new DAL();
		DAL getXueKeDao = new DAL();
		Msg msg;
		protected System.Web.UI.WebControls.Label LbXueKeName;
		private dorralor.Sys Sys1 = new Sys();
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			msg=new Msg(this);
			lblError.Text="";
			// The attribute is added on every request, postbacks included, so the days list is
			// always rendered disabled on the client.
			DdlDaoQi.Attributes.Add("disabled","disabled");
			if(!IsPostBack)
			{
				BindStuList();
			    GetXueKeSetup();
			}
		}
	
		private void GetXueKeSetup(){
			this.LbXueKeName.Text = new Sys().GetSysSetupInfo("xueke", "XkName", "Xkbh", GetXkbhFormRequest());
			// Assumes the page was opened by another window that has an element with id xk, and
			// copies the subject name into it.
			Response.Write("<script>opener.document.getElementById('xk').innerHTML='"+LbXueKeName.Text+"';</script>");
		}
		
		/// <summary>
		/// Parses Xkbh from the query string and throws if it is missing or not numeric. Users
		/// whose ticket user data equals webGlobal.Guanliyuan get the number back unchanged. Any
		/// other user keeps it only if one of their powerXk values occurs inside the subject's
		/// powerType, and otherwise gets -1. For example, powerType "1,3" with powerXk "3" keeps
		/// the number.
		/// </summary>
		private int GetXkbhFormRequest(){
			int Xkbh=Convert.ToInt32(Request.QueryString["Xkbh"].ToString());
			string strXk="select powerType from xueke where Xkbh="+Xkbh;
			DataTable dt=GetStuList.getDataTalbe(strXk,"tbSetUp");//获取在使用中的学科
			
			string userName = this.User.Identity.Name;
			string userData = ((FormsIdentity)this.User.Identity).Ticket.UserData;
			string strSql="select powerXk from sysSetup where powerName='"+userName.Replace("'","''")+"'";//获取该管理员拥有的权限
			DataTable tb=GetStuList.getDataTalbe(strSql,"流程变量1");
			if(userData!=webGlobal.Guanliyuan )//如果不是超级管理员则判断是否超出权限，
			{
				if(tb.Rows.Count!=0)
				{					
					foreach(DataRow dr in tb.Rows)
					{
						// Throws when no xueke row has this number.
						String power=dt.Rows[0]["powerType"].ToString();
						String powerXk=dr["powerXk"].ToString();
						// This is a substring test, so "1" also matches inside "12".
						if(power.IndexOf(powerXk)!=-1)
						{								
							// The loop breaks at the first match, so a later non-matching row
							// cannot reset the result to -1.
							Xkbh=Convert.ToInt32(Request.QueryString["Xkbh"].ToString());
							break;
							
						}
						else
						{
							Xkbh=-1;
						}
					}
				}
				else
				{
					Xkbh=-1;
				}
			}
			
			return Xkbh;
		}
			#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的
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
			this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
			this.BtnFindDaoQi.Click += new System.EventHandler(this.BtnFindDaoQi_ServerClick);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.btnDeleteSelect.Click += new System.EventHandler(this.btnDeleteSelect_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		private void BindStuList(string strWhere)
		{
			// The argument supplies everything after "from", meaning the table name plus any
			// conditions.
			string strSql="Select * from "+strWhere;
			GetStuList.FillDataTable(strSql,"tb");
			this.DataGrid1.DataSource=GetStuList.dt.DefaultView;
			DataGrid1.DataBind();
		}
	
		private void BindStuList()
		{
			// The grid is emptied first, so a denied request leaves no stale rows on screen.
			DataGrid1.DataSource=null;
			DataGrid1.DataBind();
			int Xkbh=GetXkbhFormRequest();
			// -2 counts as a denial that shows no message, and -1 shows the permission error.
			if(Xkbh!=-1 && Xkbh!=-2)
			{
				string strSql="select strSqlStuTable from xueke where Xkbh="+Xkbh;
				DataTable dt=GetStuList.getDataTalbe(strSql,"tbxk");
				string strConSql=dt.Rows[0][0].ToString();
				GetStuList.dt=new DataTable();
				BindStuList(strConSql);//绑定数据
			
				// The print link carries the same fragment, so the download covers the same rows
				// as the grid.
				LinkPrint.NavigateUrl="DownLoadUsers.aspx?strSql="+strConSql;//打印excel表格连接的sql语句
			}
			else
			{
				if(Xkbh!=-2)
					lblError.Text="权限不够!";
			}
			
		}
		/// <summary>
		/// Positions are also counted from the end of the row: Count-5 is edit, Count-4 is confirm
		/// and Count-3 is unconfirm. For unconfirmed rows the Count-3 text is replaced and the
		/// Count-4 link gets a prompt. For confirmed rows it is the other way round.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

			if (e.Item.ItemType != ListItemType.Header)
			{
				// Rows whose cell 1 holds the bold "×" markup are shaded darker.
				if(e.Item.Cells[1].Text == "<b>×</b>")
				{
					((WebControl)e.Item).BackColor = Color.Gainsboro;
				}
				else
				{
					((WebControl)e.Item).BackColor = Color.GhostWhite;
				}
				//设置确认按钮颜色样式并且添加确认时的提示
				if( e.Item.Cells[6].Text != "True")
				{
					((WebControl)e.Item.Cells[6]).ForeColor=Color.Red;//设置字体颜色
					e.Item.Cells[e.Item.Cells.Count-3].Text="未确认";//改变字段名称
					((WebControl)e.Item.Cells[e.Item.Cells.Count-4]).Attributes.Add("onclick","return confirm('确认"+e.Item.Cells[2].Text+"吗？');");
				}
				else
				{
					e.Item.Cells[e.Item.Cells.Count-4].Text="已确认";//改变字段名称
					((WebControl)e.Item.Cells[e.Item.Cells.Count-3]).Attributes.Add("onclick","return confirm('取消确认"+e.Item.Cells[2].Text+"吗？');");
				}
				//效果是点击编辑时弹出提示
				((WebControl)e.Item.Cells[e.Item.Cells.Count-5]).Attributes.Add("onclick","return confirm('编辑"+e.Item.Cells[2].Text+"吗？');");

			}
		}
		private void DataGrid1_PageIndexChanged(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The page index is set before rebinding. The grid is not rebuilt from view state, so
			// the subject fragment is read again here.
			this.DataGrid1.CurrentPageIndex=e.NewPageIndex;
			int Xkbh=GetXkbhFormRequest();
			if(Xkbh==-1 || Xkbh==-2)
			{
				if(Xkbh!=-2)
					lblError.Text="权限不够!";
				return;
			}
			string strSql="select strSqlStuTable from xueke where Xkbh="+Xkbh;
			DataTable dt=GetStuList.getDataTalbe(strSql,"tbxk");
			string strConSql=dt.Rows[0][0].ToString();
			GetStuList.dt=new DataTable();
			BindStuList(strConSql);//绑定数据
		}
	
		private void DeleteCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string strSql;
			// int.Parse runs outside the try block, so a non-numeric cell 2 is not caught here.
			strSql="Delete from student where Sbh="+int.Parse(e.Item.Cells[2].Text);//获取id根据id删除信息
			string StuisConfirmed=e.Item.Cells[6].Text;
			HyperLink linkName=(HyperLink)e.Item.Cells[3].Controls[0];

			// Non-administrators cannot delete a confirmed student. This check uses role
			// membership rather than the ticket user data.
			if(StuisConfirmed=="True" && !User.IsInRole(webGlobal.Guanliyuan))
			{
				msg.Show("该学生已经被您确认，我们为您生成了打印网申表格，请直接打印。您已经不可以对该生信息进行修改");
				return;
			}
			try
			{
				// The log entry is written before the delete runs, so a failed delete still leaves
				// an entry.
				Sys.WriteLog("学生信息管理",GetUserName(),"删除学生",linkName.Text+ "--" + e.Item.Cells[2].Text + "--" ,true,DateTime.Now);

			
				GetStuList.ExecuteCmd(strSql);//删除功能函数
				msg.Show("删除成功！");
				int Xkbh;
				Xkbh=GetXkbhFormRequest();
				string strConSql="select strSqlStuTable from xueke where Xkbh="+Xkbh;
				DataTable dt=GetStuList.getDataTalbe(strConSql,"tbxk");
				string sqlwhere=dt.Rows[0][0].ToString();
				GetStuList.dt=new DataTable();
				BindStuList(sqlwhere);//绑定数据	
			}
			catch(Exception ex)
			{
				msg.Show(ex.Message);
			}
}

	private void Button2_Click(object sender, System.EventArgs e)
	{//取消确认功能
		try
		{
			int Xkbh;
			Xkbh=GetXkbhFormRequest();
			if(Xkbh!=-1 && Xkbh!=-2)
			{
				string strConSql="select strSql from xueke where Xkbh="+Xkbh;
				DataTable dt=GetStuList.getDataTalbe(strConSql,"tbxk");
				string sqlwhere=dt.Rows[0]["strSql"].ToString();
				// The stored strSql text is appended directly after the SET clause, so it must
				// begin with its own where clause. It unconfirms every matching student.
				string strSql="Update student set StuIsConfirmed=0 " +sqlwhere;
				GetStuList.ExecuteCmd(strSql);
				Sys.WriteLog("学生信息管理",GetUserName(),"取消学生确认", dt.Rows[0]["strSql"].ToString() + "-" + dt.Rows[0]["strSql"].ToString() + "--确认状态" ,true,DateTime.Now);

				msg.Show("取消成功！");
				GetStuList.dt=new DataTable();
				// BindStuList checks permission again and reloads the subject list.
				BindStuList();//绑定数据
			}
			else
			{
				if(Xkbh!=-2)
					lblError.Text="权限不够!";
				DataGrid1.DataSource=null;
				DataGrid1.DataBind();
			}
		}
		catch(Exception ex)
		{
			msg.Show(ex.Message);
		}

	}
	
	private void btSearch_Click(object sender, System.EventArgs e)
	{//搜索函数的功能
		int Xkbh;
		Xkbh=GetXkbhFormRequest();
		if(Xkbh==-1 || Xkbh==-2)
		{
			if(Xkbh!=-2)
				lblError.Text="权限不够!";
			return;
		}

		string strConSql="select XkName from xueke where Xkbh="+Xkbh;
		DataTable dtConstr=GetStuList.getDataTalbe(strConSql,"tbxkConstr");
		string sqlwhere=dtConstr.Rows[0][0].ToString();

		// DropDownList1 supplies the column name, and single quotes in the search text are
		// doubled.
		string strSql="select * from student" +" where "+DropDownList1.SelectedValue+" like '%"+tbSearch.Text.Replace("'","''")+"%' ";
		// Leaving chkb unchecked restricts results to the current subject's XkName.
		if(!chkb.Checked)
		{
			strSql=strSql+" and XkName='"+sqlwhere+"'";//增加根据学科的限制功能
		}
		DataTable dt=GetStuList.getDataTalbe(strSql,"searchtable");
		// The result table is bound directly rather than through GetStuList.dt, so a later page
		// change shows the subject list instead.
		DataGrid1.DataSource=dt;
		DataGrid1.DataBind();

	}

	/// <summary>
	/// Deletes every checked row one at a time and gathers "name---id;" pairs for a single log
	/// entry. Confirmed rows are skipped for non-administrators. An exception stops the loop, and
	/// rows already deleted stay deleted. The success message appears even when every row was
	/// skipped.
	/// </summary>
	private void btnDeleteSelect_Click(object sender, System.EventArgs e)//删除选中
	{
		string strTitle="";
		try
		{
			foreach (DataGridItem i in this.DataGrid1.Items)//按照双记录列出已经选中的复选框内容。
			{
				System.Web.UI.WebControls.CheckBox ck = (CheckBox)i.FindControl("CheckBox1");
				if(ck.Checked)
				{
					if(i.Cells[6].Text=="True" && !User.IsInRole(webGlobal.Guanliyuan))
					{
						msg.Show("该学生已经被您确认，我们为您生成了打印网申表格，请直接打印。您已经不可以对该生信息进行修改");
						continue;
					}
					HyperLink linkName=(HyperLink)i.Cells[3].Controls[0];
					strTitle+=linkName.Text+"---"+i.Cells[2].Text+";";
					int ID=int.Parse(i.Cells[2].Text);
					string strDel="delete from student where Sbh="+ID;
					GetStuList.ExecuteCmd(strDel);
				}
			}
			
			msg.Show("删除成功！");
			Sys.WriteLog("学生信息管理",GetUserName(),"删除学生",strTitle,true,DateTime.Now);
			BindStuList();
		}
		catch(Exception ex)
		{
			msg.Show("操作失败。失败原因是："+ex.Message);
		}
	}

	private void BtnFindDaoQi_ServerClick(object sender, System.EventArgs e)
	{
		// The selected value is a day offset added to today. For example, "-7" selects confirmed
		// students added after the date seven days ago. Concatenating true inserts the text
		// "True". This query has no subject condition.
		string strSql="select * from student"+" where AddTime>'"+System.DateTime.Now.AddDays(System.Convert.ToDouble(DdlDaoQi.SelectedValue)).ToShortDateString()+"'"+" and StuIsConfirmed="+true;//根据调查在一段天数内的确认的学生信息功能函数

		DataTable dt=GetStuList.getDataTalbe(strSql,"stuDaoqiInfo");
		DataGrid1.DataSource=dt;
		DataGrid1.DataBind();
	}
	private string GetUserName()
	{
		System.Web.Security.FormsIdentity id;
		// The cast throws if the identity is not a forms identity.
		id=(System.Web.Security.FormsIdentity)this.User.Identity;
		System.Web.Security.FormsAuthenticationTicket ticket=id.Ticket;
		return id.Name;
	}

	private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
	{
		if(e.CommandName=="CheckIsConfirmed" || e.CommandName=="UnCheckIsConfirmed")//改变确认按钮的状态，调用函数
		{
			// Convert.ToBoolean throws on text other than "True" or "False". The update writes the
			// negation, so "False" becomes StuIsConfirmed=True. Both command names toggle the same
			// way.
			bool StuConfirmed=System.Convert.ToBoolean(e.Item.Cells[6].Text);
			string strUpdateConfirm="Update student set StuIsConfirmed="+ !StuConfirmed+" where Sbh="+int.Parse(e.Item.Cells[2].Text);
			DAL MyDAL=new DAL();
			MyDAL.ExecuteCmd(strUpdateConfirm);
			Sys.WriteLog("学生信息管理",GetUserName(),"确认学生",e.Item.Cells[2].Text + "-" + e.Item.Cells[2].Text + "--确认状态" ,true,DateTime.Now);

			Msg confirmMsg=new Msg(this);
			confirmMsg.Show("已成功操作序号"+e.Item.Cells[2].Text+"的记录,现在状态为"+!StuConfirmed);
			BindStuList();
			
		}
	}
}
}
