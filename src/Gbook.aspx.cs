/*
 * Guestbook page that lists visible messages with numbered page links and accepts a new message
 * protected by a verification code. Page_Load prepares the code on every request, sets the notice
 * text, then picks the layout from the Op query value. A null Op or "Add" shows the list and binds
 * it only on the first load, while any other value hides the list and makes a new code. ShowMsg
 * counts the visible rows, builds the page links and binds the repeater to either all rows or one
 * ten-row page. BtnLiuYan_Click checks the code, inserts the form values and clears the form.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace dorralor
{
	/// <summary>
	/// Gbook 的摘要说明。
	/// </summary>
	public class Gbook : PageBase
	{
		protected System.Web.UI.WebControls.Label LbTitle;
		protected System.Web.UI.WebControls.CheckBox CbQqh;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox TbNc;
		protected System.Web.UI.WebControls.TextBox TbLxfs;
		protected System.Web.UI.WebControls.TextBox TbTitle;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Image headIco;
		protected System.Web.UI.WebControls.HyperLink HlCkly;
		protected System.Web.UI.WebControls.HyperLink HlWrite;
		protected System.Web.UI.HtmlControls.HtmlGenericControl WriteDiv;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ViewDiv;
		protected System.Web.UI.HtmlControls.HtmlSelect selectHead;
		protected System.Web.UI.WebControls.Button BtnGoto;
		protected System.Web.UI.WebControls.Label LbGbNo;
		protected System.Web.UI.WebControls.TextBox tbyz;
		protected System.Web.UI.WebControls.Label LbYz1;
		protected System.Web.UI.WebControls.Label LbYz2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl d;
		protected System.Web.UI.WebControls.TextBox TbNr;
		protected System.Web.UI.WebControls.Label LbPage;
		protected System.Web.UI.WebControls.Label LbNotice;
		protected System.Web.UI.WebControls.Button BtnLiuYan;
		protected PanguYZM2 Yzm;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//获取验证码文字
			Yzm.StartWork(this,LbYz1,LbYz2,tbyz);

			//设置公告文字
			Sys.SetNotice(this,LbNotice);

			//如果不是管理员在看
			if (Request.QueryString["Op"]==null || Request.QueryString["Op"].ToString()=="Add")
			{
				// On postbacks the list is not queried or rebound here.
				if (!IsPostBack)
				{	
					ViewDiv.Visible=true;
					WriteDiv.Attributes.Add("class","showview");
				
					ShowMsg();
					Yzm.Creat();
				}
				
			}

				//如果是管理员在看
			else
			{
				// Any Op other than "Add" takes this branch, and it also runs on postbacks, so in
				// this mode a new code is created on every request.
				ViewDiv.Visible=false;
				WriteDiv.Attributes.Add("class","showwrite");
				Yzm.Creat();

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
			this.BtnLiuYan.Click += new System.EventHandler(this.BtnLiuYan_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		public Gbook()
		{
			// Created in the constructor so the object exists before Page_Load calls StartWork on
			// it.
			Yzm=new PanguYZM2();
		}

		private void ShowMsg()
		{
			// Concatenating bool values writes True and False into the SQL text, so the filter
			// keeps rows where 显示本条留言 is True and 隐藏留言 is False or null.
			string sql="select 姓名,问 ,答,留言 from 留言 where 显示本条留言="+true+" and (隐藏留言="+false+" or 隐藏留言 Is Null) order by 时间 desc ";//最新的留言在前面
			string sql2="select 留言 from 留言 where 显示本条留言="+true+" and (隐藏留言="+false+" or 隐藏留言 Is Null) order by 时间 desc ";//最新的留言在前面

			DAL dal=new DAL();
			DAL dal2=new DAL();

			dal.FillDataTable(sql,"Msg_Tbale");

			//显示留言数
			dal2.FillDataTable(sql2,"留言数");
			// The count is the number of rows returned by the second query, which uses the same
			// filter as the first.
			int AllGb=dal2.dt.Rows.Count;
			LbGbNo.Text=AllGb.ToString();
 
			// Dividing by 10.0 keeps the fraction so Ceiling rounds up: 23 messages give 2.3,
			// hence 3 pages, and 0 messages give 0 pages and no links.
			int PageAll=System.Convert.ToInt32(Math.Ceiling(AllGb/10.0));//总页数

			// Request["Page"] searches the query string, form, cookies and server variables, not
			// only the URL.
			if (Request["Page"]==null)//如果指定的页数为空
			{
				if (Request.QueryString["Op"]==null || Request.QueryString["Op"].ToString()=="Add")//如果是客户观看
				{
					Repeater1.DataSource=dal.dt;
					Repeater1.DataBind();

				}
				else
				{
					Repeater1.Visible=false;//如果是管理员观看

				}
				LbPage.Text ="";
				for (int i=1;i<=PageAll;i++)
				{
					string numb=i.ToString();
					LbPage.Text += "&nbsp;<a href=\"?ShowType=ShowPage&Page="+numb+"\" title=\"第"+numb+"页\">["+numb+"]</a>";
				}
			}
			else//指定了页数
			{
				// A Page value that is not an integer makes Convert.ToInt32 throw.
				int PageNow=System.Convert.ToInt32(Request["Page"].ToString());

				LbPage.Text="";
				for (int i=1;i<=PageAll;i++)
				{
					string numb=i.ToString();
					// Only the link for the current page is shown in bold.
					if (PageNow==i)
					{
						LbPage.Text+="&nbsp;<a href=\"?ShowType=ShowPage&Page="+numb+"\" title=\"第"+numb+"页\"><b>["+numb+"]</b></a>";

					}
					else
					{
						LbPage.Text+="&nbsp;<a href=\"?ShowType=ShowPage&Page="+numb+"\" title=\"第"+numb+"页\">["+numb+"]</a>";

					}
				}

				// Top counts the rows on earlier pages. For page 3 it is 20: the inner query takes
				// the 20 highest visible IDs, and the outer query takes the next 10 visible rows
				// whose ID is below their minimum.
				int Top=(PageNow-1)*10;
				int PerPage=10;//每页显示的行数
				string Sql="select Top "+PerPage+" 姓名,问 ,答,留言 from 留言 where ID <(select min(ID) from (select Top "+Top+" ID from 留言 where 显示本条留言="+true+" and (隐藏留言="+false+" or 隐藏留言 Is Null) order by ID desc)T) and 显示本条留言="+true+" and (隐藏留言="+false+" or 隐藏留言 Is Null) order by ID desc";
				// Page 1 needs its own query because Top would be 0, which gives no IDs and a null
				// minimum, so the general query would return no rows.
				if (PageNow==1)
				{
					Sql="select Top 10  姓名,问 ,答,留言 from 留言 where 显示本条留言="+true+" and (隐藏留言="+false+" or 隐藏留言 Is Null) order by ID desc";
				}

				DAL dalPage=new DAL();
				dalPage.FillDataTable(Sql,"msg_table");
				Repeater1.DataSource=dalPage.dt;
				Repeater1.DataBind();
			}

		}

		private void BtnLiuYan_Click(object sender, System.EventArgs e)
		{
			// This handler runs after Page_Load, so StartWork has already been called for this
			// request.
			if (Yzm.Check())
			{
				// Each text value goes through Sys.TrueSql before it is placed between quotes in
				// the insert.
				string Name=Sys.TrueSql(TbNc.Text.Trim());
				string Ques=Sys.TrueSql(TbTitle.Text.Trim());
				string Telephone=Sys.TrueSql(TbLxfs.Text.Trim());
				string Content=Sys.TrueSql(TbNr.Text);
				string head=Sys.TrueSql(selectHead.Value);
				bool isQQH=CbQqh.Checked;
				DateTime time=DateTime.Now;

				// The bool and the DateTime go in as their ToString text, so isQQH becomes True or
				// False and the time format follows the server's current culture.
				string sql="insert into Gbook(GbookName,GbookTitle,GbookContact,GbookContent,GBookQQH,GbookTime,GbookHead) values('"+Name+"','"+Ques+"','"+Telephone+"','"+Content+"','"+isQQH+"','"+time+"','"+head+"')";
				DAL dal=new DAL();
				dal.ExecuteCmd(sql);
				Msg gb=new Msg(this);
				gb.Show("留言成功！");

				//清空表单
				CbQqh.Checked=false;
				// Fields are cleared only after an insert; when the code check fails, the typed
				// text stays for another try.
				TbLxfs.Text="";
				TbNc.Text="";
				TbTitle.Text="";
				TbNr.Text="";

			}
			else
			{
				Msg gb=new Msg(this);
				gb.Show("验证码错误！");
				// A failed check creates a new code, so the next attempt uses a new one.
				Yzm.Creat();
			}

		}

	}
}
