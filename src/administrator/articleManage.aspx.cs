/*
 * Runs an admin page for managing articles: a category filter drives a paged grid of articles, and
 * a hidden editor panel is used both to add and to edit an article. Page_Load checks a permission
 * cookie, fills both category lists and binds the grid on the first request, and sets up the
 * upload progress bar on every request. Grid commands load a row into the editor or delete it. The
 * editor's buttons build SQL text, run it through DAL, log the action with Sys.WriteLog and rebind
 * the grid for the selected category. The editor's article ID is kept in the LbAID label between
 * postbacks.
 */
namespace dorralor.administrator
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using FreeTextBoxControls;

	public class ArticleManage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.LinkButton LbtnAddNews;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SeeGbook;
		protected FreeTextBoxControls.FreeTextBox TbArticle_Content;
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected System.Web.UI.WebControls.Button BtnBack;
		protected System.Web.UI.WebControls.TextBox TbArticle_Title;
		protected System.Web.UI.WebControls.TextBox TbArticle_Author;
		protected System.Web.UI.WebControls.TextBox TbArticle_Link;
		protected System.Web.UI.WebControls.DropDownList DdlAlst;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button BtnEdit;
		protected System.Web.UI.WebControls.Label LbAID;
		protected System.Web.UI.WebControls.Button BtnUppic;
		protected System.Web.UI.WebControls.Label LbZjzSize;
		protected System.Web.UI.HtmlControls.HtmlInputFile upFilePic;
		protected System.Web.UI.WebControls.CheckBox CbIsLock;
		protected System.Web.UI.WebControls.DropDownList DdlArticleSort;
		protected System.Web.UI.WebControls.Button BtnDelCmd;
		protected System.Web.UI.HtmlControls.HtmlGenericControl NewListDiv;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The check is a plain substring test: any permission list containing "10" anywhere
			// matches. Response.End stops the request, so the rest of Page_Load does not run for
			// such users.
			if (Sys.GetSysConfigCookie(this,"userPermissionlst").IndexOf("10")!= -1)
			{
				BtnEdit.Enabled= false;
				BtnUppic.Enabled= false;
				BtnDelCmd.Enabled= false;
				BtnAdd.Enabled= false;
				
				Response.Write("<script>alert('你没有权限使用 文章管理栏目,请联系超级管理员添加您栏目管理权限!');window.location.href='index.aspx';</script>");
				Response.End();
				
			}

			if(!IsPostBack)
			{
				// The lists must be filled before FillDataGrid reads DdlArticleSort.SelectedValue.
				// On the first request that value is the first category, or the appended "10101"
				// item when there are no categories, so int.Parse still succeeds.
				FillALstDropList();
				SeeGbook.Visible =false;
			}
			// The progress bar and temporary upload path are set up on every request, including
			// postbacks, not only on the first load.
			Upload.WebbUpload upload = new Upload.WebbUpload();
			upload.RegisterProgressBar(BtnUppic);
			upload.SetTempPath(Server.MapPath(".")+"/Upload_Tmep/");
			if(!IsPostBack) FillDataGrid(DdlArticleSort.SelectedValue);
		}
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.DdlArticleSort.SelectedIndexChanged += new System.EventHandler(this.DdlArticleSort_SelectedIndexChanged);
			this.LbtnAddNews.Click += new System.EventHandler(this.LbtnAddNews_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.BtnDelCmd.Click += new System.EventHandler(this.BtnDelCmd_Click);
			this.BtnUppic.Click += new System.EventHandler(this.UploadFiles);
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.BtnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
			this.BtnBack.Click += new System.EventHandler(this.BtnBack_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private static string SqlText(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
			// becomes O''Neil. Null is returned as null.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Empty LbAID marks the editor as being in add mode. The author field defaults to the
		/// signed-in user's name.
		/// </summary>
		private void LbtnAddNews_Click(object sender, System.EventArgs e)
		{
			SeeGbook.Visible =true;
			NewListDiv.Visible =false;
			BtnAdd.Visible =true;
			BtnEdit.Visible =false;
			TbArticle_Author.Text = GetMyName();
			TbArticle_Title.Text="";
			TbArticle_Link.Text="";
			TbArticle_Content.Text="";
			LbAID.Text="";
		}

		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			int sid=int.Parse(DdlAlst.SelectedValue);
			string title = TbArticle_Title.Text;
			string mname = TbArticle_Author.Text;
			string mlink = TbArticle_Link.Text;
			string marticle = TbArticle_Content.Text;	
			bool islock = CbIsLock.Checked;
			System.DateTime mtime = System.DateTime.Now;

			// The time and lock flag are concatenated with their default ToString forms, so the
			// flag is written as True or False and the time in the server's current culture
			// format.
			string myCmd = 
				"insert into dimac_Article(Article_slt,Article_Title,Article_Author,Article_link,Article_Time"+
				",Article_Content,Article_IsLock) values ("+sid+",'"+SqlText(title)+"','"+SqlText(mname)+"','"+SqlText(mlink)+"','"+mtime+"','"+SqlText(marticle)+"',"+islock+")";
			DAL mydal = new DAL();
			mydal.ExecuteCmd(myCmd);
			Sys.WriteLog("系统事件",GetMyName(),"添加文章",title,true,DateTime.Now);
			new Msg(this).Show("添加成功!!");
			SeeGbook.Visible =false;
			NewListDiv.Visible =true;
			FillDataGrid(DdlArticleSort.SelectedValue);
		}


		//获得cookie的名称
		private string GetMyName()
		{
			// The cast throws if the current identity is not a forms-authentication identity.
			System.Web.Security.FormsIdentity ff;
			//检索当前用户的身份验证类型
			ff = (FormsIdentity)User.Identity;
			FormsAuthenticationTicket authTicket=ff.Ticket;

			return ff.Name;
		}

		private void BtnEdit_Click(object sender, System.EventArgs e)
		{
			int sid=int.Parse(DdlAlst.SelectedValue);
			string title = TbArticle_Title.Text;
			string mname = TbArticle_Author.Text;
			string mlink = TbArticle_Link.Text;
			string marticle = TbArticle_Content.Text;	
			System.DateTime mtime = System.DateTime.Now;
			bool islock = CbIsLock.Checked;

			// The WHERE clause uses LbAID.Text, which fillData set when the row was opened for
			// editing.
			string myCmd = 
				"update dimac_Article set Article_slt="+sid+",Article_Title='"+SqlText(title)+"',Article_Author='"+SqlText(mname)+"',Article_link='"+SqlText(mlink)+"',Article_Time='"+mtime+"',Article_IsLock="+islock+
				",Article_Content='"+SqlText(marticle)+"' where Article_ID="+LbAID.Text+"";

			DAL mydal = new DAL();
			// The log entry is written before the update runs, so it is recorded even if
			// ExecuteCmd throws.
			Sys.WriteLog("系统事件",GetMyName(),"编辑文章",title,true,DateTime.Now);
			mydal.ExecuteCmd(myCmd);
			new Msg(this).Show("编辑成功!!");
			SeeGbook.Visible =false;
			NewListDiv.Visible =true;
			FillDataGrid(DdlArticleSort.SelectedValue);
		}

		private void BtnBack_Click(object sender, System.EventArgs e)
		{
			SeeGbook.Visible =false;
			NewListDiv.Visible =true;
		}
		private void DelComment(string sID)
		{
			DAL mydal = new DAL();
			string myCmd="delete from dimac_Article where Article_ID="+sID;
			mydal.ExecuteCmd(myCmd);
		}

		/// <summary>
		/// Both lists get the same categories, with the category name as the text and its
		/// Article_slt as the value. Each then gets a final "10101" item labelled "delete article".
		/// </summary>
		private void FillALstDropList()
		{
			string mycmd="select * from dimac_ArticleSort";
			DAL mydal = new DAL();
			mydal.FillDataTable(mycmd,"dimac_ArticleSort");
			this.DdlArticleSort.Items.Clear();
			this.DdlAlst.Items.Clear();
			if (mydal.dt.Rows.Count > 0)
			{
				for(int i=0;i<mydal.dt.Rows.Count;i++)
				{
					DdlAlst.Items.Add(new ListItem(mydal.dt.Rows[i]["Article_sltName"].ToString(),mydal.dt.Rows[i]["Article_slt"].ToString()));
					DdlArticleSort.Items.Add(new ListItem(mydal.dt.Rows[i]["Article_sltName"].ToString(),mydal.dt.Rows[i]["Article_slt"].ToString()));
				}

			}
			DdlArticleSort.Items.Add(new ListItem("删除文章","10101"));

			DdlAlst.Items.Add(new ListItem("删除文章","10101"));
		}

		//显示数据内容

		private void FillDataGrid(string sID)
		{
			// int.Parse on sID throws for a non-numeric value. ArticleShort holds the first 50
			// characters of the content, and rows are ordered by the lock flag.
			string mCmd = "select Article_ID,Article_Title,Article_slt,Article_Author,Article_link,Article_Time"+
				",left(Article_Content,50) as ArticleShort,Article_IsLock from dimac_Article where Article_slt="+int.Parse(sID)+" order by Article_IsLock";
			DAL dal = new DAL();
			dal.FillDataTable(mCmd,"dimac_VoteTitle");

			DataGrid1.DataSource = dal.dt;
			DataGrid1.DataBind();
			// Setting -1 clears any highlighted row after rebinding.
			DataGrid1.SelectedIndex=-1;

		}

		/// <summary>
		/// Runs for every grid item, header included. The cell indexes are positional: cell 1 holds
		/// the ID, cell 2 the title, and cell 7 the lock flag, whose bound text is True or False.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (Sys.GetSysConfigCookie(this,"userPermissionlst").IndexOf("10")!= -1)
			{
				e.Item.Cells[6].Text="----";
				e.Item.Cells[5].Text="----";
			}

			// Locked rows replace the text of cell 6 and get a blue lock marker before the title.
			if(e.Item.Cells[7].Text.ToLower()=="true")
			{
				e.Item.Cells[6].Text="此文章锁定了";
				e.Item.Cells[2].Text="<span style='color:blue'>[锁]</span>"+e.Item.Cells[2].Text;
			}

		}

		private void fillData(string sid)
		{
			string mCmd="select * from dimac_Article where Article_ID="+sid;

			DAL mydal = new DAL();
			mydal.FillDataTable(mCmd,"dimac_Article");
			// Rows[0] throws if no article has this ID.
			TbArticle_Author.Text = mydal.dt.Rows[0]["Article_Author"].ToString();
			TbArticle_Title.Text = mydal.dt.Rows[0]["Article_Title"].ToString();
			TbArticle_Link.Text = mydal.dt.Rows[0]["Article_link"].ToString();
			TbArticle_Content.Text = mydal.dt.Rows[0]["Article_Content"].ToString();	
			
			LbAID.Text = mydal.dt.Rows[0]["Article_ID"].ToString();
			
			CbIsLock.Checked = (bool)mydal.dt.Rows[0]["Article_IsLock"];
			// A locked article can be viewed but not saved, and its lock box cannot be changed.
			BtnEdit.Enabled = ! (bool)mydal.dt.Rows[0]["Article_IsLock"];//如果记录被锁那么不可更改
			CbIsLock.Enabled = ! (bool)mydal.dt.Rows[0]["Article_IsLock"];

			
			bool found = false;
			for(int i = 0;i<DdlAlst.Items.Count;i++)
			{
				if (DdlAlst.Items[i].Value==mydal.dt.Rows[0]["Article_slt"].ToString()) 
				{
					found = true;
				}
				
			}
			// Setting SelectedValue to a value the list lacks throws, so a missing category is
			// added first under the label "unknown category".
			if (found == false) 
			{
				DdlAlst.Items.Add(new ListItem("未知栏目",mydal.dt.Rows[0]["Article_slt"].ToString()));
			}

			DdlAlst.SelectedValue = mydal.dt.Rows[0]["Article_slt"].ToString();

		}

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.CommandName=="edit")
			{
				fillData(e.Item.Cells[1].Text);
				SeeGbook.Visible = true;
				BtnAdd.Visible = false;
				BtnEdit.Visible = true;
			}
			if (e.CommandName=="del")
			{
				// Locked rows are only refused here. The bulk delete in BtnDelCmd_Click does not
				// check the lock flag.
				if (e.Item.Cells[7].Text.ToLower()=="true")
				{
					string Mess="当前文章被设置为锁定,不允许删除.";
					new Msg(this).Show(Mess);
				}
				else
				{
					Sys.WriteLog("系统事件",GetMyName(),"删除文章","文章标题:"+e.Item.Cells[2].Text+",ID："+e.Item.Cells[1].Text,true,DateTime.Now);
					DelComment(e.Item.Cells[1].Text);
					FillDataGrid(DdlArticleSort.SelectedValue);
					new Msg(this).Show("删除文章：成功");
				}
			}


		}
		
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.SelectedIndex=-1;
			// The new page index must be set before rebinding, or the grid shows the old page.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			FillDataGrid(DdlArticleSort.SelectedValue);

		}

		private void BtnDelCmd_Click(object sender, System.EventArgs e)
		{
			try{
				string tmpstr = "";
				// Each checked row is deleted with its own command, and its ID is appended to the
				// list, so rows 12 and 15 give "12;15;". If one delete throws, earlier deletes
				// stay done and no log entry is written.
				for (int i=0;i < DataGrid1.Items.Count;i++)
				{
					CheckBox ItemerChecked = (CheckBox) DataGrid1.Items[i].FindControl("ItemChecked");
					if (ItemerChecked.Checked)
					{
						string oiID = DataGrid1.Items[i].Cells[1].Text;
						DelComment(oiID);
						tmpstr = tmpstr + oiID +";";
					}
				}
				Sys.WriteLog("系统事件",GetMyName(),"批量删除文章","文章ID列表:"+tmpstr,true,DateTime.Now);
				FillDataGrid(DdlArticleSort.SelectedValue);
				new Msg(this).Show("删除文章："+tmpstr);

			}	
			catch(Exception ex)
			{
				new Msg(this).Show("批量删除文章出现错误,原因是:"+ex.Message);
			}

		}

		private void DdlArticleSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			FillDataGrid(DdlArticleSort.SelectedValue);
		}

		private void UploadFiles(object sender, EventArgs e)
		{
			Upload.UploadFile upfile = new Upload.UploadFile("upFilePic");

			// The parts have no zero padding: hour 9, minute 5, second 7 add "957".
			string filetmer= DateTime.Now.Year.ToString()+DateTime.Now.Month.ToString()+DateTime.Now.Day.ToString()+DateTime.Now.Hour.ToString()+DateTime.Now.Minute.ToString()+DateTime.Now.Second.ToString() ;

			int intMaxFileSize=Convert.ToInt32(LbZjzSize.Text);
			string UpLoadTrueFileName = System.IO.Path.GetFileName(upfile.ClientFullPathName.Replace("\\","/"));
			// Keeps the name up to and including the last dot, so "photo.JPG" gives "photo." and
			// the extension "jpg". A name with no dot gives an empty base and the whole name as
			// the extension, which then fails the type check.
			string upfilename = UpLoadTrueFileName.Substring(0,UpLoadTrueFileName.LastIndexOf(".")+1); 

			string   fileExtension   =   UpLoadTrueFileName.Substring(   UpLoadTrueFileName.LastIndexOf(".")+1   ).ToLower();
			if(   fileExtension==   "jpg"||   fileExtension==   "bmp"   ||  fileExtension   ==   "gif"    	 
				||   fileExtension   ==   "jpeg"       
				||  fileExtension   ==   "png"	)
			{
				// LbZjzSize holds the limit in kilobytes: a value of 200 allows up to 204800
				// bytes.
				if (upfile.FileSize<=intMaxFileSize*1024)
				{
					// Removing "administrator" from this page's physical folder gives the site
					// root, so the file lands under images/articlePIC next to that folder.
					upfile.SaveAs( Server.MapPath(".").Replace("administrator","")+@"images/articlePIC/"+filetmer+upfilename+fileExtension);
					if (fileExtension== "gif" ||  fileExtension   ==   "png"	||fileExtension   ==   "swf")
					{
						// GIF and PNG images get an absolute URL, built from the lowercased
						// request URL with this page's path removed. The image tag is placed
						// before the existing content.
						TbArticle_Content.Text = "<img src='"+Request.Url.AbsoluteUri.ToLower().Replace("administrator/articlemanage.aspx","")+@"images/articlePIC/"+filetmer+HttpUtility.HtmlAttributeEncode(upfilename)+fileExtension+"' />"+TbArticle_Content.Text;
					}
					else
					{
						// Other allowed types use a path relative to this page and are shown 400
						// pixels wide.
						TbArticle_Content.Text = "<img src='"+"../images/articlePIC/"+filetmer+HttpUtility.HtmlAttributeEncode(upfilename)+fileExtension+"' width='400' border=0 alt='"+HttpUtility.HtmlAttributeEncode(upfilename)+"' />"+TbArticle_Content.Text;
					}
					// The temporary folder is cleared in every branch, whether the file was saved
					// or rejected.
					Sys.delDirtoryFiles(this,"FilesTmp");//删除临时目录下的文件	
				}
				else 
				{
					new Msg(this).Show("上传失败，文件大小超过允许的"+LbZjzSize.Text+"K限制,请选择小于"+LbZjzSize.Text+"K的文件");
					Sys.delDirtoryFiles(this,"FilesTmp");//删除临时目录下的文件		
				}
			}
			else
			{
				new Msg(this).Show("上传失败，文件类型错误");
				Sys.delDirtoryFiles(this,"FilesTmp");//删除临时目录下的文件
				
			}
			
		}

	}

}
