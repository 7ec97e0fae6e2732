/*
 * Copies the application's Access database file (the path is the DBtab app setting under the
 * application root) into a backup folder, lists those backups, and copies them back, deletes them
 * or streams them to the browser. Page_Load runs on every request before the button and grid
 * handlers. It creates the page's message helper and reads the edition value those handlers use,
 * and it binds the backup list only on the first load. The restore, delete and download commands
 * rebuild a backup's path from the name shown in grid cell 0. The upload and direct-download
 * handlers stage copies in /temp and clear that folder afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using dorralor.Upload;

namespace dorralor.admin
{
	public class dbmanage : System.Web.UI.Page
	{
        protected System.Web.UI.WebControls.Label lbName;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Button btnBackup;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Button BtnDown;
        protected System.Web.UI.WebControls.Button BtnUp;
        protected System.Web.UI.HtmlControls.HtmlInputFile File1;
        /// <summary>
        /// Created in Page_Load for each request; several handlers declare a local variable with
        /// this same name, which hides this field inside those blocks.
        /// </summary>
        protected Msg MessageBox;
        /// <summary>
        /// Holds the "version" value from the system config cookie; the Download grid command
        /// refuses when it contains "public". Set to empty here so it is never null before
        /// Page_Load replaces it.
        /// </summary>
        protected string SnEdition;

        public dbmanage()
        {
            SnEdition = "";
        }

        /// <summary>
        /// ASP.NET raises Load before postback control events, so MessageBox and SnEdition are
        /// already set when the click and grid handlers run. On postbacks the grid is not rebound
        /// here; its rows come back from view state, which is what lets ItemCommand read cell 0.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
		{
            MessageBox = new Msg(this);
            SnEdition = Sys.GetSysConfigCookie(this,"version");
            if (!Page.IsPostBack)
            {
                DataBindGrid();
            }

            // Registers BtnUp with the upload component's progress display on every request, with
            // /temp as the component's temporary folder.
            WebbUpload upload = new WebbUpload();             //统计上传文件大小
            upload.RegisterProgressBar(BtnUp);
            upload.SetTempPath(Server.MapPath("/temp/"));
            // This is a substring test, so any sysdisabled value containing "sysdbbackup" disables
            // the upload and download buttons and writes the notice banner. btnBackup and the grid
            // commands stay enabled.
            if (Sys.GetSysConfigCookie(this, "sysdisabled").IndexOf("sysdbbackup") != -1)   //通过是否在系统设置中设置选项来确定该模块是否屏蔽
            {
                BtnUp.Enabled = false;
                BtnDown.Enabled = false;
                Response.Write("<link rel='stylesheet' href='images/css/style.css' type='text/css'> <table width='100%'  border='0' align='left' cellpadding='0' cellspacing='1' class='tabtop' ><tr valign='middle'><td height='25' class='left'>&nbsp;&nbsp;&nbsp;&nbsp;提示: 本版本系统无此模块(<a href='http://www.vendor.example/product/index.asp' target=_blank><font color=red>需升级</font></a>)</td> </tr></table>"); //不屏蔽请修改屏蔽值
            }
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the event handlers are attached before
		/// the Load event fires.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            this.BtnDown.Click += new System.EventHandler(this.BtnDown_Click);
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.BtnUp.Click += new System.EventHandler(this.BtnUp_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        /// <summary>
        /// Only data rows are handled, because header and footer rows have no link buttons. The
        /// delete and restore buttons are expected in cells 2 and 3. A false result from confirm
        /// cancels the postback.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton delbtn = (LinkButton)e.Item.Cells[2].Controls[0];
                // The backup name is JavaScript-encoded so that a quote in a file name does not
                // break the inline confirm script.
                delbtn.Attributes.Add("Onclick", "return confirm('确定删除本备份文件 " + HttpUtility.JavaScriptStringEncode(e.Item.Cells[0].Text) + " ？')");//对删除事件进行事先确认  
                LinkButton reBackbtn = (LinkButton)e.Item.Cells[3].Controls[0];
                reBackbtn.Attributes.Add("Onclick", "return confirm('确定恢复本数据备份文件 " + HttpUtility.JavaScriptStringEncode(e.Item.Cells[0].Text) + " ？')");//对恢复事件进行事先确认 
            }
        }
        #endregion

        #region 函数
        /// <summary>
        /// 备份数据库的函数，备份到指定目录中
        /// </summary>
        private void btnBackup_Click(object sender, System.EventArgs e)
        {
            // The folder is created before anything is written to it, so the copy below cannot
            // fail on a missing directory.
            if (!System.IO.Directory.Exists(Server.MapPath("/DBAccess/AccessBackup")))  //若备份文件目录不存在，则创建
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("/DBAccess/AccessBackup"));
            }
            string path = TextBox1.Text.Trim();
            // Rejects names containing characters that are invalid in a file name, which includes
            // path separators. For example, "db/old" is refused.
            if (!IsValidBackupName(path))
            {
                MessageBox.Show("请输入合法的文件名 ！");
                return;
            }
            // Example: the input "nightly" becomes "nightly.mdb" and then a full path under
            // /DBAccess/AccessBackup/.
            path += ".mdb"; //合成新备份文件名    
            path = Server.MapPath("/DBAccess/AccessBackup/") + path;
            try
            {
                string oldpath = Request.PhysicalApplicationPath + System.Configuration.ConfigurationSettings.AppSettings["DBtab"];//当前数据库名称

                System.IO.FileInfo f = new System.IO.FileInfo(path);
                // An existing backup is never replaced. The overwrite flag on the copy below only
                // matters if a file appears between this check and the copy.
                if (f.Exists)//如果文件已存在，则弹出警告框
                {
                    MessageBox.Show("已存在同名的备份文件");
                }
                else
                {
                    System.IO.File.Copy(oldpath, path, true); //备份数据库文件
                    //////////////操作记录判断开始////////////////////
                    Msg MessageBox =new Msg(this);
                    // The log entry records the trimmed name without the extension that was added
                    // above.
                    Sys.WriteLog("数据库备份", GetUsername(), "备份数据库", "备份路径: " + TextBox1.Text.Trim(), true, System.DateTime.Now);
                    MessageBox.Show("成功备份数据库 " + TextBox1.Text.Trim() + " ");
                    /////////////操作记录判断结束///////////////////
                    
                    

                    TextBox1.Text = "";//置空备份文件名
                    // Rebinding makes the new file appear in the grid straight away.
                    DataBindGrid(); //刷新数据表格中的备份文件列表
                    
                }
            }
            catch (System.Exception err)
            {
                Msg MessageBox =new Msg(this);
                // On any failure, such as a missing source database, the name box is cleared and
                // the exception message is shown.
                TextBox1.Text = "";
                MessageBox.Show("数据库备份失败！" + err.Message);
            }
        }

        /// <summary>
        /// 加载备份文件列表
        /// </summary>
        private DataTable LoadDataGrid()
        {

            // Builds the grid's source in memory from the backup folder's directory listing. It
            // has two columns: the name without its extension, and the creation time used for
            // sorting.
            DataTable myDataTable = new DataTable();
            DataColumn myDataColumn;

            //创建新的DataColumn，表示文件名
            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "FileName";
            myDataColumn.DataType = System.Type.GetType("System.String");
            myDataTable.Columns.Add(myDataColumn);
            //表示文件创建日期
            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "FileCTime";
            myDataColumn.DataType = System.Type.GetType("System.DateTime");
            myDataTable.Columns.Add(myDataColumn);

            // GetFiles would throw on a missing directory, so the folder is created first, even on
            // the very first page load.
            if (!System.IO.Directory.Exists(Server.MapPath("/DBAccess/AccessBackup")))  //若备份文件目录不存在，则创建
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("/DBAccess/AccessBackup"));
            }
            System.IO.DirectoryInfo mydir = new System.IO.DirectoryInfo(Server.MapPath("/DBAccess/AccessBackup"));
            System.IO.FileInfo[] files = mydir.GetFiles("*.mdb");
            foreach (System.IO.FileInfo myfile in files)
            {
                if (myfile.Exists)
                {
                    DataRow myDataRow;
                    myDataRow = myDataTable.NewRow();
                    // Only the last extension is removed, so "a.b.mdb" is shown as "a.b". The grid
                    // handlers append ".mdb" to cell 0 again to find the file.
                    myDataRow["FileName"] =myfile.Name.Substring(0,myfile.Name.LastIndexOf('.')); //将文件名赋予数据表格
                    myDataRow["FileCTime"] = myfile.CreationTime;   //将文件创建时间赋予数据表格
                    myDataTable.Rows.Add(myDataRow);
                }
            }
            return myDataTable;
        }
        /// <summary>
        /// 绑定DataGrid
        /// </summary>
        private void DataBindGrid()
        {
            System.Data.DataTable dt = this.LoadDataGrid();

            DataView myView = dt.DefaultView;
            // Sorting on the DateTime column puts the newest backup in the first grid row.
            myView.Sort = "FileCTime DESC";  //按时间降序排序

            this.DataGrid1.DataSource = myView;
            this.DataGrid1.DataBind();
        }

        /// <summary>
        /// 备份文件名只能是单个文件名，不能包含路径
        /// </summary>
        private static bool IsValidBackupName(string name)
        {
            // True when the name contains none of the characters that Path.GetInvalidFileNameChars
            // returns.
            return name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) == -1;
        }

        /// <summary>
        /// 取得相应的用户名
        /// </summary>
        /// <returns></returns>
        private string GetUsername()
        {
             // The cast throws if the current identity is not a forms-authentication identity. The
             // name returned is the signed-in user's name, which is written to the log.
             System.Web.Security.FormsIdentity id =
                (System.Web.Security.FormsIdentity)User.Identity;
             System.Web.Security.FormsAuthenticationTicket ticket = id.Ticket;
             return id.Name;
        }

        /// <summary>
        /// 绑定的DataGrid的单项命令，有"恢复备份"、"删除备份"和"下载备份"
        /// </summary>
        private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Restore copies the chosen backup over the live database file, overwriting it.
            if (e.CommandName == "backup")  //恢复备份
            {

                // The file name comes from the cell text plus ".mdb", reversing the extension
                // removal in LoadDataGrid.
                string oldpath = Server.MapPath("/DBAccess/AccessBackup") + "/" + e.Item.Cells[0].Text + ".mdb";
                System.IO.FileInfo f = new System.IO.FileInfo(oldpath);

                try
                {
                    string path = Request.PhysicalApplicationPath + System.Configuration.ConfigurationSettings.AppSettings["DBtab"];//当前数据库名称
                    f.CopyTo(path, true); //恢复数据库文件

                    /////////////////////////操作记录开始///////////////////////////////
                    Sys.WriteLog("数据库恢复", GetUsername(), "数据恢复", "恢复路径: " + oldpath, true, System.DateTime.Now);
                    MessageBox.Show("数据库恢复成功！");
                    /////////////////////////操作记录结束////////////////////////////////
                }
                catch (System.Exception err)
                {
                    // A failed restore is still logged, with the success flag set to false, before
                    // the error is shown.
                    Sys.WriteLog("数据库恢复", GetUsername(), "数据恢复", "恢复路径: " + oldpath, false, System.DateTime.Now);
                    MessageBox.Show("数据库恢复失败！" + err.Message);
                }
            }
            else if (e.CommandName == "delete")  //删除备份
            {

                string delpath = Server.MapPath("/DBAccess/AccessBackup") + "/" + e.Item.Cells[0].Text + ".mdb";
                delpath = delpath.Replace(@"\\", "");
                // This is a case-insensitive substring test. A name such as "AccessInit" is
                // refused for deletion before any file is touched.
                if (e.Item.Cells[0].Text.ToLower().IndexOf("access") != -1)
                {
                    MessageBox.Show("系统默认备份不能选择删除");
                    return;
                }
                System.IO.FileInfo Delfile = new System.IO.FileInfo(delpath);

                try
                {
                    Delfile.Delete(); //删除备份文件  
                    /////////////////////////操作记录开始///////////////////////////////
                    Sys.WriteLog("数据库删除", GetUsername(), "删除备份", "备份文件名: " + e.Item.Cells[0].Text, true, System.DateTime.Now);
                    MessageBox.Show("数据库备份文件删除成功！");
                    /////////////////////////操作记录结束////////////////////////////////
                    
                    DataBindGrid(); //刷新数据列表
                }
                catch (System.Exception err)
                {
                    MessageBox.Show("数据库备份文件删除失败！" + err.Message);
                }
            }
            else if (e.CommandName == "Download") //下载备份  
            {
                // When the edition value contains "public", the command stops before any file is
                // copied.
                if (SnEdition.IndexOf("public") != -1)
                {
                    MessageBox.Show("免费版不能远程下载数据库备份到本地");
                    return;
                }
                string fileName = Server.MapPath("/DBAccess/AccessBackup") + "/" + e.Item.Cells[0].Text + ".mdb";
                fileName = fileName.Replace(@"\\", "");
                // The same "access" name rule as for delete applies to downloads.
                if (e.Item.Cells[0].Text.ToLower().IndexOf("access") != -1)
                {
                    MessageBox.Show("系统默认备份不能选择远程下载");
                    return;
                }
                System.IO.FileInfo DownloadFile = new System.IO.FileInfo(fileName);
                try
                {
                    // A .bak copy is made in /temp and sent under that name. Response.WriteFile
                    // with true reads the file into memory, so the temporary copy can be deleted
                    // right after it.
                    DownloadFile.CopyTo(Server.MapPath("/temp") + "/" + e.Item.Cells[0].Text + ".bak", true);
                    Response.Clear();
                    Response.Buffer = true;
                    Response.Charset = "gb2312";
                    Response.ContentType = "application/ms-word";
                    // The attachment name is URL-encoded in gb2312. For example, "nightly" is
                    // offered as "nightly.bak".
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + System.Web.HttpUtility.UrlEncode(e.Item.Cells[0].Text + ".bak", System.Text.Encoding.GetEncoding("gb2312")));
                    Response.ContentEncoding = System.Text.Encoding.GetEncoding("UTF-8");
                    Response.WriteFile(Server.MapPath("/temp") + "/" + e.Item.Cells[0].Text + ".bak", true);


                    System.IO.File.Delete(Server.MapPath("/temp") + "/" + e.Item.Cells[0].Text + ".bak");
                }
                catch
                {
                    Msg MessageBox =new Msg(this);
                    MessageBox.Show("文件不存在");
                }
                // Response.End runs after both success and failure, so the page markup is not
                // rendered after the command.
                Response.End();
            }
        }
        /// <summary>
        /// 备份数据库并下载到本地
        /// </summary>
        private void BtnDown_Click(object sender, System.EventArgs e)
        {
            /////////////////////通过license 版本校验开始///////////////////
            Sys MesSage = new Sys();
            // A "sysinfo" value containing "jiami" stops the handler before anything is copied.
            if (MesSage.GetInfo("sysinfo").IndexOf("jiami") != -1)
            {
                MessageBox.Show("系统不是正常安装");
                return ;
            }
            ////////////////////通过license 版本校验结束///////////////////
            if (!IsValidBackupName(TextBox1.Text))
            {
                MessageBox.Show("请输入合法的文件名 ！");
                return;
            }
            
            try
            {  //设置要备份的数据库路径和备份后的路径
                string oldPath = Request.PhysicalApplicationPath + System.Configuration.ConfigurationSettings.AppSettings["DBtab"];
                // The live database is copied to /temp under the entered name, overwriting any
                // earlier file with that name.
                System.IO.File.Copy(oldPath, Server.MapPath("/temp") + "/" + TextBox1.Text + ".mdb", true);
                /////////////////////////操作记录开始///////////////////////////////
                Sys.WriteLog("数据库备份", GetUsername(), "本地下载备份", "备份到本地文件名: " + TextBox1.Text.Trim(), true, System.DateTime.Now);
                /////////////////////////操作记录结束////////////////////////////////
                
                Response.Clear();
                Response.Buffer = true;
                Response.Charset = "gb2312";
                Response.ContentType = "application/ms-word";
                // The download is offered under the entered name plus ".mdb".
                Response.AddHeader("Content-Disposition", "attachment; filename=" + System.Web.HttpUtility.UrlEncode(TextBox1.Text + ".mdb", System.Text.Encoding.GetEncoding("gb2312")));
                Response.ContentEncoding = System.Text.Encoding.GetEncoding("UTF-8");
                Response.WriteFile(Server.MapPath("/temp") + "/" + TextBox1.Text + ".mdb", true);
            }
            catch (System.Exception ex)
            {
                Msg MessageBox =new Msg(this);
                TextBox1.Text = "";
                MessageBox.Show("数据库恢复失败！" + ex.Message);
            }
            // /temp is cleared after both success and failure. The file was already read into
            // memory by WriteFile, so the download still completes.
            Sys.delDirtoryFiles(this, "/temp"); //删除temp 文件夹下的文件
            Response.End();
        }
          /// <summary>
        /// 通过浏览器上传数据库文件
        /// </summary>
        private void BtnUp_Click(object sender, System.EventArgs e)
        {
            /////////////////////通过license 版本校验开始///////////////////
            Sys MesSage = new Sys();
            if (MesSage.GetInfo("sysinfo").IndexOf("jiami") != -1)
            {
                Msg MessageBox =new Msg(this);
                MessageBox.Show("系统不是正常安装");
                return;
            }
            /////////////////////通过license 版本校验结束///////////////////
            
            UploadFile file = new UploadFile("File1"); //"File1" 文件控件的名称
            // The extension is everything after the last dot, lowercased. For example,
            // "C:\d\site.MDB" gives "mdb", and a name with no dot is used whole.
            string FileName = file.ClientFullPathName;
            string extendName = FileName.Substring(FileName.LastIndexOf(".") + 1).ToLower(); //判断文件类型 
            if (extendName == "mdb")    //判断是否是mdb类型数据库
            {
                // The parts are not zero-padded. For example, 2011-08-16 04:09:27 gives "2011",
                // "8", "16", "4", "9", "27", which concatenate to "20118164927".
                string[] timeseg ={ System.DateTime.Now.Year.ToString(), System.DateTime.Now.Month.ToString(),
								   System.DateTime.Now.Day.ToString() , System.DateTime.Now.Hour.ToString() , 
								   System.DateTime.Now.Minute.ToString() , System.DateTime.Now.Second.ToString() };
                string backupfilename = string.Concat(timeseg); //以日期和时间来产生数据库备份名称 “201145162301”

                string newpath = Request.PhysicalApplicationPath + System.Configuration.ConfigurationSettings.AppSettings["DBtab"];//当前数据库名称

                // The upload is saved to /temp first and then copied over the live database,
                // overwriting it.
                file.SaveAs(Server.MapPath("/temp") + "/backup" + backupfilename + ".mdb"); //保存上传的数据库到/temp/backup2011816492760文件中
                System.IO.File.Copy(Server.MapPath("/temp") + "/backup" + backupfilename + ".mdb", newpath, true); //恢复上传的备份数据库newpath 为当前数据库

                Sys.delDirtoryFiles(this, "/temp"); //删除temp 文件夹下的文件
                Msg MessageBox =new Msg(this);
                MessageBox.Show("数据库恢复成功！");
                
                // Returning here skips the final cleanup, because /temp was already cleared above.
                return;
            }
            else
            {
                Msg MessageBox =new Msg(this);
                MessageBox.Show("只能上传mdb 类型数据库 ！");
            }
            // When a file is rejected, /temp is still cleared of anything the upload component
            // left there.
            Sys.delDirtoryFiles(this, "/temp"); //删除temp 文件夹下的文件
        }

        #endregion
	}
}
