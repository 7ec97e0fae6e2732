/*
 * Shows one channel chosen by the id query value, reading its tblChannel row and then redirecting,
 * showing the channel's own text, or listing its news items 20 to a page. The work happens only on
 * the first request, not on postbacks. For a news channel the page number comes from the NPageid
 * value, and numbered links carry both NPageid and id back to this page. Failure cases hide the
 * page controls and write a plain message instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace dorralor
{
	public class ChannelShow : PageBase
	{
		protected System.Web.UI.WebControls.Label LbTitle;
		protected System.Web.UI.WebControls.Literal LtConnect;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Label LbGbNo;
		protected System.Web.UI.WebControls.DropDownList DdlGuestBookNo;
		protected System.Web.UI.WebControls.DropDownList DdlGuestBookNo2;
		protected System.Web.UI.WebControls.ImageButton IbtnGoto;
		protected System.Web.UI.HtmlControls.HtmlGenericControl NewListDivControl;
		protected System.Web.UI.WebControls.Label LbPage;
		protected System.Web.UI.WebControls.Label LbNotice;
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl d;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				NewListDivControl.Visible=false;
				if(Request.QueryString["id"]!=null)
				{
					// Int32.Parse throws on an id that is not a whole number. GetSiteInfo returns
					// null for an unknown id, and ShowChannelPage then does nothing.
					ShowChannelPage(GetSiteInfo(Int32.Parse(Sys.CheckSql(Request.QueryString["id"].ToString()))));
					Sys.SetNotice(this,LbNotice);
					return;
				}
				else
				{
					
					NoChannelInfo("不存在的栏目！");
					return;
				}
			}
		}

		/// <summary>
		/// Returns the table holding the matching channel row, or null after writing a message when
		/// no row matches.
		/// </summary>
		private DataTable GetSiteInfo(int iSiteid)       //得到栏目信息
		{
			DataTable dtresult=null;
			String sqlcmd="select * from tblChannel where id="+iSiteid;
			DAL dal=new DAL();
			
			dal.FillDataTable(sqlcmd,"channelX");
			if(dal.dt.Rows.Count<=0)
			{
				NoChannelInfo("栏目不存在！");
				return dtresult;
			}
			else
			{
				dtresult=dal.dt;
			}
			
			return dtresult;
			
		}

		private void ShowChannelPage(DataTable dtSiteInfo)   //链接显示函数
		{
			if(dtSiteInfo==null)
			{
				return;
			}

			// A "stop" channel with a redirect URL leaves the page through Response.Redirect.
			// Without one, the page is hidden, but the showtype checks below still run.
			if(dtSiteInfo.Rows[0]["modules"].ToString()=="stop" )//判断该栏目是否有用
			{
				if(dtSiteInfo.Rows[0]["cRedirectUrl"].ToString()!="")  //判断是否有跳转
				{
					Response.Redirect(dtSiteInfo.Rows[0]["cRedirectUrl"].ToString());
				}
				else
				{
					NoChannelInfo("栏目不存在！");
				}
			}
			
			if(dtSiteInfo.Rows[0]["showtype"].ToString()=="labelXy")
			{ 
				// cconnect is put out as raw HTML through the Literal.
				LbTitle.Text=dtSiteInfo.Rows[0]["cname"].ToString();
				if(dtSiteInfo.Rows[0]["cconnect"].ToString().Trim()=="")
				{
					LtConnect.Text="此栏目内容为空！";
				}
				else
				{
					LtConnect.Text=dtSiteInfo.Rows[0]["cconnect"].ToString();
					
				}
				// JsString escapes corder so it can sit inside the single-quoted script string.
				Response.Write("<script>document.title='"+JsString(dtSiteInfo.Rows[0]["corder"].ToString())+"';</script>");
			}
				
			if(dtSiteInfo.Rows[0]["showtype"].ToString()=="newsXy")
			{
				NewListDivControl.Visible=true;
				LbTitle.Text=dtSiteInfo.Rows[0]["cname"].ToString();
				Response.Write("<script>document.title='"+JsString(dtSiteInfo.Rows[0]["corder"].ToString())+"';</script>");
				
				// The first query fills page one, and the second is run only so its row count can
				// size the pager.
				String sqlcmd="select top 20 * from tblNews where cSortID="+dtSiteInfo.Rows[0]["id"].ToString()+" order by corder desc";
				String sqlcmd2="select * from tblNews where cSortID="+dtSiteInfo.Rows[0]["id"].ToString()+" order by corder desc";
				DAL dldNews=new DAL();
				DAL dldNews2=new DAL();
				dldNews.FillDataTable(sqlcmd,"NewsX");
				dldNews2.FillDataTable(sqlcmd2,"News2");
				int intNewcount=dldNews2.dt.Rows.Count;
				
				LbGbNo.Text=intNewcount.ToString();  //显示记录数量 只显示20条
				// The pager has ceiling(count/20) pages, so 45 items give 2.25, rounded up to 3
				// pages, and 0 items give no links.
				int pages=System.Convert.ToInt32(Math.Ceiling(intNewcount/20d));  //算出总页数

				// On a first visit every page link gets the hover colour handlers.
				if(Request["NPageid"]==null)    //如果第一次访问
				{
					DataList1.DataSource=dldNews.dt;

					DataList1.DataBind();
					
					LbPage.Text="";
					for(int i=1;i<=pages;i++)              //数字页面
					{
						string strip=i.ToString();
						LbPage.Text=LbPage.Text+"<font color=red>-</font><a href=\"ChannelShow.aspx?NPageid="+strip+"&id="+dtSiteInfo.Rows[0]["id"].ToString()+"\" title=\"第"+strip+"页\" onmouseover=this.style.color=\"red\" onmouseout=this.style.color=\"#9b2890\">["+strip+"]</a>";
					}	
				}
				else                                       //如果是其他页面
				{
					// Convert.ToInt32 throws on a non-numeric NPageid. The current page's link is
					// drawn in a fixed colour without hover handlers.
					int PageID=System.Convert.ToInt32(Request["NPageid"].ToString());
					LbPage.Text="";
					for(int j=1;j<=pages;j++)                //数字页面
					{
						string strip=j.ToString();
						if(PageID==j)                         
						{
							LbPage.Text=LbPage.Text+"<font color=red>-</font><a href=\"ChannelShow.aspx?NPageid="+strip+"&id="+dtSiteInfo.Rows[0]["id"].ToString()+"\" title=\"第"+strip+"页\"><font color=#9b2890>["+strip+"]</font></a>";
						}
						else
							LbPage.Text=LbPage.Text+"<font color=red>-</font><a href=\"ChannelShow.aspx?NPageid="+strip+"&id="+dtSiteInfo.Rows[0]["id"].ToString()+"\" title=\"第"+strip+"页\" onmouseover=this.style.color=\"red\" onmouseout=this.style.color=\"#9b2890\">["+strip+"]</a>";
									
					}
					
					
					// For PageID 3, TopRows is 40, so the query skips the ids of the first 40
					// items by corder descending and takes the next 20.
					int TopRows=(PageID-1)*20;   //每页显示20条   算出起始纪录
					int FectRows=20;      //固定每页为20记录
					string bText="";
					bText="select top "+FectRows+" id,cSortID,ctitle,cconnect,image_url,pltj,csendtime,corder,viy from tblNews where cSortID="+dtSiteInfo.Rows[0]["id"].ToString();
					

					bText=bText+" and id not in(select top "+TopRows+" id from tblNews where cSortID="+
						dtSiteInfo.Rows[0]["id"]+" order by corder desc) order by corder desc";

					// Page 1 drops the exclusion subquery, giving the same rows as a first visit.
					if(PageID==1)
					{ 
						bText="select top "+FectRows+" id,cSortID,ctitle,cconnect,image_url,pltj,csendtime,corder,viy from tblNews where cSortID="+dtSiteInfo.Rows[0]["id"].ToString()+" order by corder desc";
					}
			
					
					DAL dldNews3=new DAL();
					dldNews3.FillDataTable(bText,"News3");

					DataList1.DataSource=dldNews3.dt;

					DataList1.DataBind();
				}

				// When the channel has no news, the empty list is hidden and a message is shown in
				// its place.
				if(dldNews2.dt.Rows.Count<1)
				{
					LtConnect.Text="目前此栏目下没有内容！";
					NewListDivControl.Visible=false;
					return;
				}
				
			}

		}
		
		private void NoChannelInfo(String info)
		{
			// Hiding the page suppresses its rendered controls, so only the text written here
			// reaches the browser.
			this.Visible=false;
			Response.Write(info);
		}

		private static string JsString(string s)
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder(s.Length);
			foreach(char c in s)
			{
				if(c=='\\'||c=='\''||c=='"'||c=='<'||c=='>'||c=='&'||c<' '||c=='\u2028'||c=='\u2029')
					sb.Append("\\u").Append(((int)c).ToString("x4"));
				else
					sb.Append(c);
			}
			return sb.ToString();
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent attaches Page_Load before base.OnInit runs, so the handler is in
			// place for the Load event.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
	}
}
