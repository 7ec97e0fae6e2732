/*
 * Code-behind for an admin page that lists log records from B_Baokao_Log in a paged DataGrid,
 * filtered by a date range and a log type. BindLog is the single place that queries and rebinds,
 * and each search, page change and delete calls it again so the grid shows current data. Delete
 * handlers remove rows by their LogTime value, record the deletion via Sys.WriteLog, and show a
 * message through Msg.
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
	/// Logmanage 的摘要说明。
	/// </summary>
	public class Logmanage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

      protected System.Web.UI.WebControls.DropDownList DdlSort;
      protected System.Web.UI.WebControls.TextBox TbStartTime;

        protected System.Web.UI.WebControls.TextBox TbEndTime;
        protected System.Web.UI.WebControls.Button BtnFind;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.Button BtnDelSelected;
        protected System.Web.UI.WebControls.Button BtnDelAll;
        protected System.Web.UI.HtmlControls.HtmlGenericControl AdminList;
      private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// The default range runs from seven days ago to tomorrow, so entries from today
				// still fall under the strict less-than upper bound.
				TbStartTime.Text=DateTime.Now.AddDays(-7).ToShortDateString();
				TbEndTime.Text=DateTime.Now.AddDays(1).ToShortDateString();
               
               BindLog();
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
			this.BtnFind.Click += new System.EventHandler(this.BtnFind_Click);
			this.DataGrid1.PageIndexChanged +=new DataGridPageChangedEventHandler(DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand +=new DataGridCommandEventHandler(DataGrid1_Delete);
			this.DataGrid1.ItemDataBound +=new DataGridItemEventHandler(DataGrid1_ItemDataBound);
            this.BtnDelSelected.Click += new System.EventHandler(this.BtnDelSelected_Click);
			this.BtnDelAll.Click += new System.EventHandler(this.BtnDelAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void BtnFind_Click(object sender, System.EventArgs e)
		{
			// Resets to the first page so a smaller result set is not shown from a page index left
			// over from an earlier search.
			DataGrid1.CurrentPageIndex=0;
			BindLog();
		}

		private void BindLog()
		{
			// An empty or unparseable box yields an empty string, which drops that bound from the
			// WHERE clause entirely.
			string tm1=SqlDateText(TbStartTime.Text);
			string tm2=SqlDateText(TbEndTime.Text);
			// Dates are wrapped in # delimiters as date literals; both bounds are exclusive.
			string sql="select LogType,LogUser,LogCmd,LogTarget,LogSuccess,LogTime,LogType as userrole from B_Baokao_Log where 1=1"+(tm1.Length>0?" and LogTime> #"+tm1+"#":"")+(tm2.Length>0?" and LogTime<#"+tm2+"#":"");
			string order=" order by LogTime desc"; 
			string sort=DdlSort.SelectedValue;
			sql=sql+order;

			DAL dal=new DAL();
			dal.FillDataTable(sql,"user");
			int RowsCount=dal.dt.Rows.Count;
			// The 全部 option skips filtering; any other value keeps only rows whose LogType matches
			// it exactly.
			if(sort!="全部")
			{
				for(int i = 0;i<RowsCount;i++)
				{ 
					// Delete() only marks the row as deleted, so indexes stay stable during the
					// loop, and the bound view leaves marked rows out.
					if(dal.dt.Rows[i]["userrole"].ToString()!=sort)
						dal.dt.Rows[i].Delete();
				}   
			}

			DataGrid1.DataSource= dal.dt;
			DataGrid1.DataBind();
		}

		/// <summary>
		/// Normalizes any parseable date text to invariant yyyy-MM-dd HH:mm:ss so the SQL literal
		/// does not depend on the server culture.
		/// </summary>
		private static string SqlDateText(string text)
		{
			string s=(text==null)?"":text.Trim();
			DateTime d;
			if(!DateTime.TryParse(s,out d))
				return "";
			return d.ToString("yyyy-MM-dd HH:mm:ss",System.Globalization.CultureInfo.InvariantCulture);
		}

		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Header || e.Item.ItemType==ListItemType.Footer)
				return;
			e.Item.Cells[5].Style.Add("table-layout","fixed");
			e.Item.Attributes.Add("onmouseover","new_color=this.style.backgroundColor;this.style.backgroundColor='#B1E993'");
			e.Item.Attributes.Add("onmouseout","this.style.backgroundColor= new_color");
			string allmsg=e.Item.Cells[5].Text;//获取日志正文信息
			// A message of 25 characters shows as its first 20 followed by ".....", while the
			// tooltip keeps the full text saved in allmsg.
			if(e.Item.Cells[5].Text.Length>20)
			{
				e.Item.Cells[5].Text=e.Item.Cells[5].Text.Substring(0,20)+".....";
			}

			if(e.Item.Cells[6].Text=="True")
				e.Item.Cells[6].Text="成功";
			else
			{
				e.Item.Cells[6].Text="不成功";
				e.Item.Cells[6].ForeColor=System.Drawing.Color.Red;
			}
			e.Item.Cells[6].Font.Bold=true;	
			e.Item.ToolTip=e.Item.Cells[3].Text+"\n时间："+e.Item.Cells[7].Text+"\n级别："+e.Item.Cells[4].Text+allmsg;

			// Throws if cell 7 does not parse as a date; rows from the last seven days have their
			// delete controls greyed out and disabled.
			DateTime a=DateTime.Parse(e.Item.Cells[7].Text);
			if(a>DateTime.Now.AddDays(-7))
			{
				e.Item.Cells[8].Text=null;
				e.Item.Cells[0].Enabled=false;
				e.Item.Cells[0].Text="<font color=gray>删除</font>";
			}
		}

		private void DataGrid1_PageIndexChanged(object src,DataGridPageChangedEventArgs e) 
		{
			// 此事件中包含运算需要改变的页索引。
			DataGrid1.CurrentPageIndex=e.NewPageIndex;  
			
			BindLog();
		}

		private string UserName()
		{
			// Assumes forms authentication; any other identity type makes the cast throw.
			FormsIdentity id=(FormsIdentity)User.Identity;
			System.Web.Security.FormsAuthenticationTicket tk=id.Ticket;
			return id.Name;
		}

		private void BtnDelSelected_Click(object sender, System.EventArgs e)
		{
			try
			{
     			string delids="";
				foreach( DataGridItem di in DataGrid1.Items )
				{

					CheckBox checkbox = (CheckBox)di.FindControl( "DelCheck" );
					// Each checked row deletes every record sharing its LogTime; an exception
					// stops the loop with earlier deletes already done.
					if( checkbox.Checked)
					{
      					string a=SqlDateText(di.Cells[1].Text);
						string sql="delete from B_Baokao_Log where LogTime=#"+a+"#";
						new DAL().ExecuteCmd(sql);
						delids+=a+";";
					}
				}

				new Msg(this).Show("数据删除成功。");
				Sys.WriteLog("删除管理日志",UserName(),"Sys",@"删除日志记录ID为："+delids,true,DateTime.Now);
				BindLog();
			}
			catch (Exception ex)
			{
				new Msg(this).Show("数据删除操作未成功：" +ex.Message);
			}
		}

		private void DataGrid1_Delete(object source,DataGridCommandEventArgs e) 
		{
			string sql="delete from B_Baokao_Log where LogTime=#" + SqlDateText(e.Item.Cells[1].Text)+"#";

			new DAL().ExecuteCmd(sql);
			Sys.WriteLog("删除管理日志",UserName(),"Sys","删除日志记录ID为：" + e.Item.Cells[1].Text,true,DateTime.Now);
			new Msg(this).Show("数据删除成功。");
			BindLog();
		}

        private void BtnDelAll_Click(object sender, System.EventArgs e)
		{
			// ToShortDateString gives midnight, so everything before the start of the day six days
			// ago is removed.
			string sql="delete from B_Baokao_Log where LogTime < #"+DateTime.Now.AddDays(-6).ToShortDateString()+"#";
			new DAL().ExecuteCmd(sql);

			Sys.WriteLog("删除管理日志",UserName(),"Sys","删除一周之前的管理日志：",true,DateTime.Now);
			new Msg(this).Show("删除成功，只保留一周内的日志！");
			BindLog();
		}
	}
}
