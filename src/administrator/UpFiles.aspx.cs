/*
 * Admin page that lists, uploads and deletes files in one subfolder of data/UpDir, the subfolder
 * being whatever DdlPath has selected. SavePath and the delete handlers turn that selection into a
 * disk path. createFileList reads the folder into a DataTable, and dgBind sorts it newest first
 * and binds it to DataGrid1; each successful upload or delete calls dgBind again so the grid shows
 * the folder's current contents. The upload handler, both delete handlers and Page_Load first read
 * the IsReadOnly config cookie, and all handlers are attached in InitializeComponent, which OnInit
 * runs.
 */
namespace dorralor.administrator
{
    using System;
    using System.Data;
    using System.IO;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using dorralor.Upload;

    public class UpFiles : Page
    {
        protected Button BtnDels;
        protected Button BtnUpLoad;
        protected Button Button1;
        protected TextBox TextBox1;
        protected DropDownList DdlPath;
        protected DataGrid DataGrid1;
        protected HtmlInputFile upFrom1;

        /// <summary>
        /// Deletes the files of every grid row whose CheckItem box is ticked. The second cell's
        /// text is passed to GetFiles as a search pattern, so every file it matches in the selected
        /// folder is deleted. Nothing happens when the IsReadOnly cookie contains "no".
        /// </summary>
        private void BtnDels_Click(object sender, EventArgs e)
        {
            if (Sys.GetSysConfigCookie(this, "IsReadOnly").IndexOf("no") != -1)
            {
                return;
            }
            try
            {
                foreach (DataGridItem item in this.DataGrid1.Items)
                {
                    CheckBox box = (CheckBox) item.FindControl("CheckItem");
                    if (box.Checked)
                    {
                        DirectoryInfo dir = new DirectoryInfo(base.Server.MapPath("./data/UpDir/" + this.DdlPath.SelectedValue + "/"));
                        FileInfo[] files = dir.GetFiles(item.Cells[1].Text);
                        foreach (FileInfo file in files)
                        {
                            if (file.Exists)
                            {
                                file.Delete();
                            }
                        }
                    }
                }
                // The grid is rebound once, after all rows are handled. An exception from any
                // delete skips the remaining rows and this rebind, and the catch shows the
                // exception's message instead.
                this.dgBind();
                new Msg(this).Show("删除成功");
            }
            catch (Exception exception)
            {
                new Msg(this).Show("删除失败 ，具体原因： " + exception.Message);
            }
        }

        /// <summary>
        /// Stores the posted file in the selected folder under its client-side file name. When the
        /// IsHaveDownForm setting contains "no", it only shows a message and saves nothing.
        /// </summary>
        private void BtnUpLoad_Click(object sender, EventArgs e)
        {
            if (Sys.GetSysConfigCookie(this, "IsReadOnly").IndexOf("no") != -1)
            {
                return;
            }
            if (new Sys().GetInfo("IsHaveDownForm").IndexOf("no") != -1)
            {
                new Msg(this).Show("本系统已经确定，不允许再添加或删除！");
            }
            else
            {
                UploadFile file = new UploadFile("FileFrom");
                // Keeps only the part after the last backslash, then lets Path.GetFileName drop
                // any forward-slash directories: "C:\docs\a.txt" becomes "a.txt".
                string fileName = Path.GetFileName(file.ClientFullPathName.Remove(0, file.ClientFullPathName.LastIndexOf(@"\") + 1));
                // Trailing dots and spaces are trimmed before the extension is read, so
                // "page.aspx. " is checked as ".aspx" and refused. The comparison ignores case
                // through ToLower.
                if (Array.IndexOf(new string[] { ".aspx", ".ashx", ".asmx", ".axd", ".asax", ".ascx", ".master", ".config" }, Path.GetExtension(fileName.TrimEnd('.', ' ')).ToLower()) != -1)
                {
                    new Msg(this).Show("不允许上传此类型的文件！");
                    return;
                }
                file.SaveAs(this.SavePath() + fileName);
                new Msg(this).Show("上传成功");
                this.dgBind();
            }
        }

        /// <summary>
        /// Builds an unsorted table with one row per file in the selected folder: its name, the
        /// extension text, creation time, a site-relative url and its length in bytes stored as a
        /// string.
        /// </summary>
        private DataTable createFileList()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn();
            column.ColumnName = "Name";
            column.DataType = typeof(string);
            table.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "ShowName";
            column.DataType = typeof(string);
            table.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "CreationTime";
            column.DataType = typeof(DateTime);
            table.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "url";
            column.DataType = typeof(string);
            table.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "size";
            column.DataType = typeof(string);
            table.Columns.Add(column);
            DirectoryInfo dir = new DirectoryInfo(this.SavePath());
            FileInfo[] files = dir.GetFiles("*.*");
            this.SavePath();
            foreach (FileInfo file in files)
            {
                if (file.Exists)
                {
                    DataRow row = table.NewRow();
                    row["Name"] = file.Name;
                    int dotIndex = file.Name.LastIndexOf('.');
                    // The name up to and including the last dot is removed, so "report.pdf" gives
                    // "pdf". A name with no dot gives an empty string.
                    row["ShowName"] = (dotIndex >= 0) ? file.Name.Replace(file.Name.Substring(0, dotIndex) + ".", "") : "";
                    row["url"] = "data/UpDir/" + this.DdlPath.SelectedValue + "/" + file.Name;
                    row["CreationTime"] = file.CreationTime;
                    row["size"] = file.Length.ToString();
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        private void DelFiles(string dirPath)
        {
            DirectoryInfo dir = new DirectoryInfo(base.Server.MapPath(dirPath));
            FileInfo[] files = dir.GetFiles("");
            foreach (FileInfo file in files)
            {
                if (file.Exists)
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception exception)
                    {
                        new Msg(this).Show("" + exception.Message);
                    }
                }
            }
        }

        /// <summary>
        /// DataGrid1 gets a view sorted by creation time descending, so the newest files come
        /// first.
        /// </summary>
        private void dgBind()
        {
            DataTable table = this.createFileList();
            DataView defaultView = table.DefaultView;
            defaultView.Sort = "creationTime DESC";
            this.DataGrid1.DataSource = defaultView;
            this.DataGrid1.DataBind();
        }

        /// <summary>
        /// Deletes the file(s) for the clicked row, using the second cell as a GetFiles pattern as
        /// BtnDels_Click does. Each match is deleted, reported and followed by a rebind on its own,
        /// and a failure on one match does not stop the next.
        /// </summary>
        private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            if (Sys.GetSysConfigCookie(this, "IsReadOnly").IndexOf("no") != -1)
            {
                return;
            }
            DirectoryInfo dir = new DirectoryInfo(base.Server.MapPath("./data/UpDir/" + this.DdlPath.SelectedValue + "/"));
            FileInfo[] files = dir.GetFiles(e.Item.Cells[1].Text);
            new FileInfo(base.Server.MapPath("data/" + this.DdlPath.SelectedValue + ""));
            foreach (FileInfo file in files)
            {
                if (file.Exists)
                {
                    try
                    {
                        file.Delete();
                        new Msg(this).Show("文件 " + e.Item.Cells[1].Text + " 已删除！");
                        this.dgBind();
                    }
                    catch (Exception exception)
                    {
                        new Msg(this).Show("删除失败 ，具体原因： " + exception.Message);
                    }
                }
            }
        }

        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Data rows swap CSS classes on hover, between MouseOver and tdbg.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                e.Item.Attributes.Add("onMouseOver", "this.className='MouseOver';");
                e.Item.Attributes.Add("onMouseOut", "this.className='tdbg';");
            }
            if (((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem)) || (e.Item.ItemType == ListItemType.EditItem))
            {
                // The last cell asks for confirmation with the first cell's text; returning false
                // cancels the click.
                e.Item.Cells[e.Item.Cells.Count - 1].Attributes.Add("onclick", "if (confirm('真删除\"" + e.Item.Cells[0].Text + "\"?')){return true;}return false;");
                // Text longer than 40 characters is cut to its first 33, then "..." and the fourth
                // cell's text are added. A 50-character value ends up as 33 characters + "..." +
                // that cell.
                if (e.Item.Cells[2].Text.Length > 40)
                {
                    e.Item.Cells[2].Text = e.Item.Cells[2].Text.Substring(0, 33) + "..." + e.Item.Cells[3].Text;
                }
            }
            // When IsHaveDownForm contains "no", the last cell's content is replaced by plain
            // text, which removes whatever control it held.
            if (new Sys().GetInfo("IsHaveDownForm").IndexOf("no") != -1)
            {
                e.Item.Cells[e.Item.Cells.Count - 1].Text = "";
                e.Item.Cells[e.Item.Cells.Count - 1].Text = "禁止";
            }
        }

        private void DdlPath_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dgBind();
        }

        private string GetCurUser()
        {
            System.Web.Security.FormsIdentity identity = (System.Web.Security.FormsIdentity) base.User.Identity;
            System.Web.Security.FormsAuthenticationTicket ticket = identity.Ticket;
            return identity.Name;
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.BtnUpLoad.Click += new EventHandler(this.BtnUpLoad_Click);
            this.DdlPath.SelectedIndexChanged += new EventHandler(this.DdlPath_SelectedIndexChanged);
            this.BtnDels.Click += new EventHandler(this.BtnDels_Click);
            this.DataGrid1.DeleteCommand += new DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
            this.DataGrid1.ItemDataBound += new DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            WebbUpload upload = new WebbUpload();
            upload.RegisterProgressBar(this.BtnUpLoad);
            upload.SetTempPath(base.Server.MapPath("data/UpDir/") + "/watchUpLoadList/");
            // The grid is bound only on the first request; on postbacks, the handlers above rebind
            // it after they change files.
            if (!base.IsPostBack)
            {
                this.dgBind();
            }
            // When the page is locked, the buttons are disabled and the grid hidden, and a notice
            // is written straight into the response.
            if (Sys.GetSysConfigCookie(this, "IsReadOnly").IndexOf("no") != -1)
            {
                this.BtnUpLoad.Enabled = false;
                this.BtnDels.Enabled = false;
                this.Button1.Enabled = false;
                this.DataGrid1.Visible = false;
                base.Response.Write("<span style='font-size:9pt;'>系统已经锁定，不允许访问此页面！</span>");
            }
        }

        /// <summary>
        /// With "img" selected this returns the mapped data/UpDir path followed by "/img/". Uploads
        /// and the file list both depend on this value.
        /// </summary>
        private string SavePath()
        {
            return base.Server.MapPath("./data/UpDir/") + "/" + this.DdlPath.SelectedValue + "/";
        }
    }
}
