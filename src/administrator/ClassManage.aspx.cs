/*
 * Administrative page that lists, creates, edits and deletes registration categories in
 * dt_DorralorClass for the bucket id held in the "CurBktid" config cookie. On first load the "m"
 * query value picks the view: the list grid (no m), the edit form (edt, with id), the empty add
 * form (add) or the link panel (sc). The edit form must be filled in order: template and admin
 * lists first, so Getclasslist can select stored values among their items, then DdlTempIDIndex
 * summarizes the chosen template. Insert and update build SQL text from form fields through
 * SqlText and SqlNumber, and one popup editor serves two card-template text boxes.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
 

using dorralor.admin;

namespace dorralor.administrator
{
	/// <summary>
	/// ClassManage 的摘要说明。
	/// </summary>
	public class ClassManage : System.Web.UI.Page
	{
	
		#region 页面初始化
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button BtnInsert;
		protected System.Web.UI.WebControls.Button BtnUpdate;
		protected System.Web.UI.WebControls.Button BtnBack;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div3;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div7;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div8;
		protected System.Web.UI.HtmlControls.HtmlGenericControl apDiv1;
		protected System.Web.UI.WebControls.TextBox TbClassName;
		protected System.Web.UI.WebControls.DropDownList DdlTempID;
		protected System.Web.UI.WebControls.CheckBoxList CblAdmin;
		protected System.Web.UI.WebControls.TextBox TbSort;
		protected System.Web.UI.HtmlControls.HtmlTable TbClassList;
		protected System.Web.UI.HtmlControls.HtmlTable TbClassEdit;
		protected System.Web.UI.WebControls.TextBox TbChannelOrder;
		protected System.Web.UI.HtmlControls.HtmlGenericControl shengcheng;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TbLinks;
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.LinkButton LbSjdcmbEdt;
		protected System.Web.UI.WebControls.LinkButton LbXsdymbEdt;
		/// <summary>
		/// Rich-text editor inside the apDiv1 popup, shared by both card-template link buttons;
		/// what it holds is copied back to a text box only by one of the two OK buttons.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox FtbCardTemp;
		protected System.Web.UI.WebControls.TextBox tbCardTemp1;
		protected System.Web.UI.WebControls.TextBox tbCardTemp2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button BtnHtmlEdterOk1;
		protected System.Web.UI.WebControls.Button BtnHtmlEdterOk2;
		protected System.Web.UI.WebControls.TextBox TbInfoRemark;
		protected System.Web.UI.WebControls.TextBox TbStartTime;
		protected System.Web.UI.WebControls.TextBox TbEndTime;
		protected System.Web.UI.WebControls.TextBox TbClassMoneyNo;
		protected System.Web.UI.WebControls.Label LbTemp;
		protected System.Web.UI.WebControls.TextBox TbAdminPageSize;
		protected System.Web.UI.WebControls.TextBox TbUserPageSize;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
		protected System.Web.UI.WebControls.Label LbClass1;
		protected System.Web.UI.WebControls.Label LbClass2;
		protected System.Web.UI.WebControls.Label LbClass3;
		protected System.Web.UI.WebControls.Label LbDorralorText1;
		protected System.Web.UI.WebControls.Label LbClass4;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;


		/// <summary>
		/// Setup runs only on the first request; on postbacks the controls keep their state, and
		/// since the loaders append items, running them again would add each template and admin a
		/// second time. The four category captions all copy the configured "ClassName" value.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
				apDiv1.Visible=false;
				LbClass1.Text=Sys.GetSysConfigCookie(this,"ClassName");
				LbClass2.Text=LbClass1.Text;
				LbClass3.Text=LbClass1.Text;
				LbClass4.Text=LbClass1.Text;
				LbDorralorText1.Text=Sys.GetSysConfigCookie(this,"DorralorText");

				// A value of "m" other than edt, add or sc hides the list and matches no branch,
				// so none of the three main areas is shown.
				if(Request.QueryString["m"]==null)
				{
					TbClassList.Visible=true;
					TbClassEdit.Visible=false;
					shengcheng.Visible=false;
					ClassList();
				}
				else
				{
					TbClassList.Visible=false;

					if(Request.QueryString["m"].ToString()=="edt")
					{
						TbClassEdit.Visible=true;
						shengcheng.Visible=false;
						BtnInsert.Visible=false;
						BtnUpdate.Visible=true;
						// Both lists are filled before Getclasslist because it selects the stored
						// template and ticks stored admin ids among existing items; DdlTempIDIndex
						// then reads the selection just set.
						DdlTempListload();
						AdminListload();
						Getclasslist(Request.QueryString["id"].ToString());
						DdlTempIDIndex();
					}

					if(Request.QueryString["m"].ToString()=="add")
					{
						TbClassEdit.Visible=true;
						shengcheng.Visible=false;
						BtnInsert.Visible=true;
						BtnUpdate.Visible=false;
						DdlTempListload();
						AdminListload();
					}

					// Only the link panel is shown here; its content is produced later by
					// Button1_Click.
					if(Request.QueryString["m"].ToString()=="sc")
					{
						TbClassEdit.Visible=false;
						shengcheng.Visible=true;
					}


				}
			}   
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
			this.DdlTempID.SelectedIndexChanged += new System.EventHandler(this.DdlTempID_SelectedIndexChanged);
			this.LbSjdcmbEdt.Click += new System.EventHandler(this.LbSjdcmbEdt_Click);
			this.LbXsdymbEdt.Click += new System.EventHandler(this.LbXsdymbEdt_Click);
			this.BtnInsert.Click += new System.EventHandler(this.BtnInsert_Click);
			this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
			this.BtnBack.Click += new System.EventHandler(this.Button2_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtnHtmlEdterOk1.Click += new System.EventHandler(this.BtnHtmlEdterOk1_Click);
			this.BtnHtmlEdterOk2.Click += new System.EventHandler(this.BtnHtmlEdterOk2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null gives an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			if(value==null)
				return "";
			return value.Replace("'","''");
		}

		/// <summary>
		/// Passes the value through only when every character is a digit, allowing a minus in first
		/// position; e.g. "12" and "-5" are kept, while "1a", empty or null give "0".
		/// </summary>
		private static string SqlNumber(string value)
		{
			if(value==null || value.Length==0)
				return "0";
			for(int i=0;i<value.Length;i++)
			{
				if(!char.IsDigit(value[i]) && !(i==0 && value[i]=='-'))
					return "0";
			}
			return value;
		}

		#region 类别列表

		/// <summary>
		/// Each grid row's first cell holds the category id and the second its name. Edit redirects
		/// to the edit view with that id; delete first looks for rows in dt_dorralor that still use
		/// the category.
		/// </summary>
		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//编辑record 
			if((e.CommandName == "edit")) 
			{ 
				Response.Redirect("ClassManage.aspx?m=edt&id="+((TableRow)e.Item).Cells[0].Text);
			} 

			//删除record 
			if((e.CommandName == "delete")) 
			{
				string checkstr="select * from dt_dorralor where Classid="+((TableRow)e.Item).Cells[0].Text;
				DAL cdal=new DAL();
				cdal.FillDataTable(checkstr,"Dorralor");
				// While any registration rows still use the category, deletion stops with a
				// message asking that they be removed first; otherwise the row is deleted, a log
				// entry records id and name, and the list is rebound.
				if(cdal.dt.Rows.Count>0)
				{
					new Msg(this).Show("该报名类别存在报名信息，请删除其中的报名信息在进行删除操作！");
					return;
				}
				string strCmd = "DELETE FROM dt_DorralorClass WHERE Classid="+((TableRow)e.Item).Cells[0].Text;

				new DAL().ExecuteCmd(strCmd);
				Sys.WriteLog("报名类别",Sys.getAdminName(this),"删除报名类别",((TableRow)e.Item).Cells[0].Text+"|类别名:"+((TableRow)e.Item).Cells[1].Text,true,DateTime.Now);
				new Msg(this).Show("此报名类别已经成功删除!");
				ClassList();
			}		
		}
		/// <summary>
		/// Loads one category by id and copies its columns into the form; nothing is changed when
		/// no row matches.
		/// </summary>
		private void Getclasslist(string classid)
		{
			string strCmd = "SELECT * FROM dt_DorralorClass WHERE Classid="+SqlNumber(classid);

			DAL dal = new DAL();
			dal.FillDataTable(strCmd,"dt_DorralorClass");
			if(dal.dt.Rows.Count>0)
			{
				TbClassName.Text=dal.dt.Rows[0]["classname"].ToString();
				TbChannelOrder.Text=dal.dt.Rows[0]["sort"].ToString();
				// Relies on DdlTempListload having run first, so the stored template id is among
				// the items.
				DdlTempID.SelectedValue=dal.dt.Rows[0]["InputTempID"].ToString();
				tbCardTemp1.Text=dal.dt.Rows[0]["Cardtemp1"].ToString();
				tbCardTemp2.Text=dal.dt.Rows[0]["Cardtemp2"].ToString();
				TbClassMoneyNo.Text=dal.dt.Rows[0]["ClassMoneyNo"].ToString();
				TbInfoRemark.Text=dal.dt.Rows[0]["InfoRemark"].ToString();
				TbStartTime.Text=dal.dt.Rows[0]["StartTime"].ToString();
				TbEndTime.Text=dal.dt.Rows[0]["EndTime"].ToString();
				TbUserPageSize.Text=dal.dt.Rows[0]["UserPageSize"].ToString();
				TbAdminPageSize.Text=dal.dt.Rows[0]["AdminPageSize"].ToString();

				// AdminUsers holds admin ids joined by '|', e.g. "3|7|" splits into "3", "7" and a
				// trailing empty piece, which is skipped. Every checkbox item with a matching
				// value is ticked, so an admin listed once per role gets all of their items
				// ticked.
				string[] pstr;
				string checkstrs=dal.dt.Rows[0]["AdminUsers"].ToString();
				pstr=checkstrs.Split('|');
				for (int i=0;i<pstr.Length;i++)
				{
					if(pstr[i].Length>0)
					{
						for (int k=0;k<CblAdmin.Items.Count;k++)
						{
							if(CblAdmin.Items[k].Value==pstr[i])
							{
								CblAdmin.Items[k].Selected=true;
							}
						}
					}
				}
			}

		}
		/// <summary>
		/// Reads the current bucket's categories ordered by Sort, then rewrites display columns in
		/// the in-memory table before binding. AdminPageSize becomes a link to the template's info
		/// list, EndTime a status label and AdminUsers gains admin links; none of this is written
		/// back.
		/// </summary>
		private void ClassList()
		{
			string strCmd = "SELECT * FROM dt_DorralorClass WHERE BktID="+SqlNumber(Sys.GetSysConfigCookie(this,"CurBktid"))+" ORDER BY Sort";

			DAL dal = new DAL();
			dal.FillDataTable(strCmd,"dt_DorralorClass");
			if(dal.dt.Rows.Count>=0)
			{
				for (int i=0;i<dal.dt.Rows.Count;i++)
				{
					string temid=dal.dt.Rows[i]["InputTempID"].ToString();
					string tempstrcmd="Select * From dt_DorralorInputTemplet where id="+temid;
					DAL tempdal=new DAL();
					tempdal.FillDataTable(tempstrcmd,"dt_classopentemplate");
					// The template's first column becomes the link text; a missing template shows
					// a grey placeholder instead.
					if(tempdal.dt.Rows.Count>0)
					{
						dal.dt.Rows[i]["AdminPageSize"]="<a href='UnitiveInfoListShow.aspx?tempid="+temid+"' target='_blank'>"+tempdal.dt.Rows[0][0]+"</a>";
					}
					else
						dal.dt.Rows[i]["AdminPageSize"]="<font color='#ccc'>无</font>";

					// Status is judged against the current time in this order: a start still in
					// the future means not started, else an end already past means ended, else in
					// progress. E.g. start yesterday and end tomorrow gives in progress. Both
					// columns must parse as dates.
					if(DateTime.Parse(dal.dt.Rows[i]["StartTime"].ToString())>DateTime.Now)
						dal.dt.Rows[i]["EndTime"]="<font color='#ccc'>未开始</font>";
					else if(DateTime.Parse(dal.dt.Rows[i]["EndTime"].ToString())<DateTime.Now)
						dal.dt.Rows[i]["EndTime"]="<font color='red'>已结束</font>";
					else
						dal.dt.Rows[i]["EndTime"]="<font color='#006821'>正在进行中</font>";


					string[] pstr;
					string checkstrs=dal.dt.Rows[i]["AdminUsers"].ToString();
					pstr=checkstrs.Split('|');
					for (int j=0;j<pstr.Length;j++)
					{
						// The literal "admin", stored when no admin was ticked, is skipped. Each
						// other id is looked up in dt_admin; a found row appends "|" plus a link
						// built from its first two columns as id and name, a missing one appends
						// just "|". The raw id text stays at the front of the cell.
						if(pstr[j].Length>=1	&&	pstr[j]!="admin")
						{
							string userchecksql="select * from dt_admin where id="+pstr[j];
							DAL userdal=new DAL();
							userdal.FillDataTable(userchecksql,"tb");
							if(userdal.dt.Rows.Count>0)
								dal.dt.Rows[i]["AdminUsers"]+="|<a href='../Admin_add.aspx?act=Edit&ID="+userdal.dt.Rows[0][0].ToString()+"' target=\"_blank\">"+userdal.dt.Rows[0][1].ToString()+"</a>";
							else
								dal.dt.Rows[i]["AdminUsers"]+="|";
						}
					}
				}
			}
			DataGrid1.DataSource=dal.dt;
			DataGrid1.DataBind();
		}

		#endregion

		#region 输入模版列表

		/// <summary>
		/// Adds one item per input template, with Tempname as text and ID as value. With no
		/// templates a message sends the user back to the list, since insert and update read a
		/// selected template id.
		/// </summary>
		private void DdlTempListload()
		{
			string strCmd = "SELECT * FROM dt_DorralorInputTemplet";
			DAL dal = new DAL();
			dal.FillDataTable(strCmd,"dt_DorralorInputTemplet");

			if(dal.dt.Rows.Count>0)
			{
				for(int i=0;i<dal.dt.Rows.Count;i++)
				{
					DdlTempID.Items.Add(new ListItem(dal.dt.Rows[i]["Tempname"].ToString(),dal.dt.Rows[i]["ID"].ToString()));
				}
			}
			else
			{
				new Msg(this).Show("还没有添加报名输入模版！","ClassManage.aspx");
			}
		}

		#endregion

		#region 管理员列表

		/// <summary>
		/// One admin can yield up to three items sharing the same id value, one for each role flag
		/// among IsSuper, IsManage and IsMember that reads "True"; an admin with no flag set yields
		/// no item.
		/// </summary>
		private void AdminListload()
		{
			string strCmd = "SELECT * FROM dt_admin";

			DAL dal = new DAL();
			dal.FillDataTable(strCmd,"dt_DorralorClass");

			if(dal.dt.Rows.Count>0)
			{
				for(int i=0;i<dal.dt.Rows.Count;i++)
				{
					if(dal.dt.Rows[i]["IsSuper"].ToString()=="True")
					{
						CblAdmin.Items.Add(new ListItem(dal.dt.Rows[i]["username"].ToString()+"(系统管理员)",dal.dt.Rows[i]["id"].ToString()));
					}

					if(dal.dt.Rows[i]["IsManage"].ToString()=="True")
					{
						CblAdmin.Items.Add(new ListItem(dal.dt.Rows[i]["username"].ToString()+"(客服人员)",dal.dt.Rows[i]["id"].ToString()));
					}

					if(dal.dt.Rows[i]["IsMember"].ToString()=="True")
					{
						CblAdmin.Items.Add(new ListItem(dal.dt.Rows[i]["username"].ToString()+"(高级会员)",dal.dt.Rows[i]["id"].ToString()));
					}

				}
			}
			else
			{
				new Msg(this).Show("还没有添加任何管理员！","ClassManage.aspx");
			}
		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ClassManage.aspx");
		}

		/// <summary>
		/// The MaxClass limit is checked against the count of all rows in dt_DorralorClass, not
		/// only the current bucket's; e.g. MaxClass 5 with 5 rows stops the insert. Both dates are
		/// then checked with Sys.CheckTime before any field is read.
		/// </summary>
		private void BtnInsert_Click(object sender, System.EventArgs e)
		{
			int MaxClass=Convert.ToInt32(Sys.GetSysConfigCookie(this,"MaxClass"));
			string strCmd = "SELECT * FROM dt_DorralorClass";

			DAL dal = new DAL();
			dal.FillDataTable(strCmd,"dt_DorralorClass");

			if(dal.dt.Rows.Count>=MaxClass)
			{
				new Msg(this).Show("当前的报名表最多只能添加（"+MaxClass+"）个类别！","ClassManage.aspx");
				return;
			}

			Sys sys=new Sys();
			if(sys.CheckTime(TbStartTime.Text.Trim())==false || sys.CheckTime(TbEndTime.Text.Trim())==false)
			{
				new Msg(this).Show("报名截至时间和报名开始时间请按日期格式填写！");
				return;
			}	

			string ClassName=TbClassName.Text.Trim();
			// Sort and template id are converted to int and go into the SQL unquoted, while every
			// text field passes through SqlText.
			int sort=Convert.ToInt32(TbChannelOrder.Text.Trim());
			int InputTempid=Convert.ToInt32(DdlTempID.SelectedValue);

			string StartTime=TbStartTime.Text.Trim();
			string EndTime=TbEndTime.Text.Trim();

			string ClassMoneyNo=TbClassMoneyNo.Text.Trim();
			string InfoRemark=TbInfoRemark.Text.Trim();

			string Cardtemp2=tbCardTemp2.Text.Trim();
			string Cardtemp1=tbCardTemp1.Text.Trim();
			string UserPageSize=TbUserPageSize.Text.Trim();
			string AdminPageSize=TbAdminPageSize.Text.Trim();

			// Ticked admin ids are joined with a trailing '|', e.g. ids 3 and 7 give "3|7|"; with
			// none ticked the placeholder "admin" is stored, which ClassList skips.
			string AdminUsers="";
			for (int i=0;i<CblAdmin.Items.Count;i++)
			{
				if (CblAdmin.Items[i].Selected)
				{
					AdminUsers=AdminUsers+CblAdmin.Items[i].Value+"|";
				}
			}
			if(AdminUsers=="")
			{
				AdminUsers="admin";
			}

			// The column list and the values must stay in the same order. BktID comes from the
			// current bucket cookie, so the new category shows up in that bucket's list.
			string cmdstr =	"INSERT INTO dt_DorralorClass (classname,UserPageSize,AdminPageSize,StartTime,EndTime,ClassMoneyNo,InfoRemark,Cardtemp2,Cardtemp1,sort,AdminUsers,InputTempID,BktID) "+
				"VALUES ('" +
				SqlText(ClassName) +"','" +
				SqlText(UserPageSize) +"','" +
				SqlText(AdminPageSize) +"','" +
				SqlText(StartTime) +"','" +
				SqlText(EndTime) +"','" +
				SqlText(ClassMoneyNo) +"','" +                
				SqlText(InfoRemark) +"','" +
				SqlText(Cardtemp2) +"','" +
				SqlText(Cardtemp1) +"'," +
				sort + ",'" +
				SqlText(AdminUsers) +"'," +
				" "+InputTempid +","+SqlNumber(Sys.GetSysConfigCookie(this,"CurBktid"))+")" ;

			new DAL().ExecuteCmd(cmdstr);


			new Msg(this).Show("插入新的报名类别成功！","ClassManage.aspx");
		}

		/// <summary>
		/// Gathers fields like BtnInsert_Click but has no MaxClass limit. The row to change is
		/// picked by the request's id, which stays in the edit view's URL across the postback.
		/// </summary>
		private void BtnUpdate_Click(object sender, System.EventArgs e)
		{

			Sys sys=new Sys();
			if(sys.CheckTime(TbStartTime.Text.Trim())==false  ||	sys.CheckTime(TbEndTime.Text.Trim())==false)
			{
				new Msg(this).Show("报名截至时间和报名开始时间请按日期格式填写！");
				return;
			}	


			string ClassName=TbClassName.Text.Trim();
			int sort=Convert.ToInt32(TbChannelOrder.Text.Trim());
			int InputTempid=Convert.ToInt32(DdlTempID.SelectedValue);

			string StartTime=TbStartTime.Text.Trim();
			string EndTime=TbEndTime.Text.Trim();

			string ClassMoneyNo=TbClassMoneyNo.Text.Trim();
			string InfoRemark=TbInfoRemark.Text.Trim();

			string Cardtemp2=tbCardTemp2.Text.Trim();
			string Cardtemp1=tbCardTemp1.Text.Trim();
			string UserPageSize=TbUserPageSize.Text.Trim();
			string AdminPageSize=TbAdminPageSize.Text.Trim();

			string AdminUsers="";
			for (int i=0;i<CblAdmin.Items.Count;i++)
			{
				if (CblAdmin.Items[i].Selected)
				{
					AdminUsers=AdminUsers+CblAdmin.Items[i].Value+"|";
				}
			}
			if(AdminUsers=="")
			{
				AdminUsers="admin";
			}

			string cmdstr="UPDATE  dt_DorralorClass " +
				" SET classname='" + SqlText(ClassName) +"'," +
				" AdminUsers='" + SqlText(AdminUsers) +"'," +
				" UserPageSize='" + SqlText(UserPageSize) +"'," +
				" AdminPageSize='" + SqlText(AdminPageSize) +"'," +
				" StartTime='" + SqlText(StartTime) +"'," +
				" EndTime='" + SqlText(EndTime) +"'," +
				" ClassMoneyNo='" + SqlText(ClassMoneyNo) +"'," +
				" InfoRemark='" + SqlText(InfoRemark) + "'," +
				" Cardtemp2='" + SqlText(Cardtemp2) +"'," +
				" Cardtemp1='" + SqlText(Cardtemp1) +"'," +
				" Sort=" + sort +"," +
				" Inputtempid=" + InputTempid +" " +
				"WHERE Classid="+ SqlNumber(Request["id"].ToString());
			new DAL().ExecuteCmd(cmdstr);

			new Msg(this).Show("修改类别成功！","ClassManage.aspx");
		}

		/// <summary>
		/// Each config row's ConfigValue is split on '|' into class names. For each name found in
		/// dt_Class with isout set, a Default.aspx?n=&lt;config id&gt;|&lt;cname&gt;|&lt;ename&gt;
		/// address is added as a plain line to TbLinks and as an anchor labelled with chinesename
		/// to Literal1.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			TbLinks.Text="";
			string links ="";
			string sql="select ConfigValue,id from dt_ConfigSystem where configtitle='配置网址'";
			DAL dal=new DAL();
			dal.FillDataTable(sql,"adminuser");
			// GetLeftPart(UriPartial.Path) drops any query string before this page's own path is
			// replaced, giving the base for the generated addresses.
			string url=Request.Url.GetLeftPart(UriPartial.Path);
			url=new Sys().ReplaceStr(url,"administrator/ClassManage.aspx","");
			if(dal.dt.Rows.Count>0)
			{
				for (int i=0;i<dal.dt.Rows.Count;i++)
				{
					string[] pcs=dal.dt.Rows[i][0].ToString().Split('|');
					for (int j=0;j<pcs.Length;j++)
					{
						if(pcs[j].Length>0)
						{
							string checkstr="select * from dt_Class where cname='"+pcs[j]+"'";
							DAL checkdal=new DAL();
							checkdal.FillDataTable(checkstr,"adminuser");
							if(checkdal.dt.Rows.Count>0)
							{
								if(checkdal.dt.Rows[0]["isout"].ToString()=="True")
								{
									TbLinks.Text+=""+url+"Default.aspx?n="+dal.dt.Rows[i]["id"].ToString()+"|"+pcs[j]+"|"+checkdal.dt.Rows[0]["ename"].ToString()+"\n";
									links+="<a href=\""+url+"Default.aspx?n="+dal.dt.Rows[i]["id"].ToString()+"|"+pcs[j]+"|"+checkdal.dt.Rows[0]["ename"].ToString()+"\">"+checkdal.dt.Rows[0]["chinesename"].ToString()+"</a>&nbsp;&nbsp;";
								}
							}
						}
					}
				}
				Literal1.Text=links;
			}
			else
			{
				new Msg(this).Show("系统中还没有建立报名网址！");
				return;
			}

		}

		/// <summary>
		/// The two link buttons are paired crosswise with the OK buttons: this one loads
		/// tbCardTemp1 and shows BtnHtmlEdterOk2, which writes back to tbCardTemp1. Changing one
		/// side of a pair means changing the other too.
		/// </summary>
		private void LbSjdcmbEdt_Click(object sender, System.EventArgs e)
		{
			apDiv1.Visible=true;
			FtbCardTemp.Text=tbCardTemp1.Text;
			BtnHtmlEdterOk1.Visible=false;
			BtnHtmlEdterOk2.Visible=true;
		}

		/// <summary>
		/// Loads tbCardTemp2 and shows BtnHtmlEdterOk1, the button that writes back to tbCardTemp2.
		/// </summary>
		private void LbXsdymbEdt_Click(object sender, System.EventArgs e)
		{
			apDiv1.Visible=true;
			FtbCardTemp.Text=tbCardTemp2.Text;
			BtnHtmlEdterOk1.Visible=true;
			BtnHtmlEdterOk2.Visible=false;
		}

		/// <summary>
		/// Closing the popup this way clears the editor and leaves both text boxes as they were.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			FtbCardTemp.Text="";
			apDiv1.Visible=false;
		}

		/// <summary>
		/// Copies the editor into tbCardTemp2, closes the popup and rebuilds the template field
		/// summary.
		/// </summary>
		private void BtnHtmlEdterOk1_Click(object sender, System.EventArgs e)
		{
			tbCardTemp2.Text=FtbCardTemp.Text;
			apDiv1.Visible=false;
			DdlTempIDIndex();
		}

		private void BtnHtmlEdterOk2_Click(object sender, System.EventArgs e)
		{
			tbCardTemp1.Text=FtbCardTemp.Text;
			apDiv1.Visible=false;
			DdlTempIDIndex();
		}

		/// <summary>
		/// Reads the selected template and walks its 30 field slots, C1..C30 with their types
		/// T1..T30. Each C value is split on '|' and must hold at least two pieces: a name, then a
		/// kind. Slots whose type is not "text" and whose kind is not "label" are listed, e.g. slot
		/// 4 named Phone adds "[4]Phone,". LbTemp is cleared first so repeated calls don't pile up.
		/// </summary>
		private void DdlTempIDIndex()
		{
			string strCmd = "SELECT * FROM dt_DorralorInputTemplet where ID="+DdlTempID.SelectedValue;
			DAL dal = new DAL();
			dal.FillDataTable(strCmd,"dt_InputTemplet");
			LbTemp.Text="";
			if(dal.dt.Rows.Count>0)
			{
				for (int i=1;i<31;i++)
				{
					string[] pc=dal.dt.Rows[0]["C"+i+""].ToString().Split('|');

					if(dal.dt.Rows[0]["T"+i+""].ToString()!="text"	&&	pc[1]!="label")
					{
						LbTemp.Text+="["+i+"]"+pc[0]+","; 
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the field summary whenever another template is chosen.
		/// </summary>
		private void DdlTempID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DdlTempIDIndex();
		}
	}
}
