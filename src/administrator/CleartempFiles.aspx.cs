/*
 * Shows the total size, in kilobytes, of two temp directory trees each time the page loads, and
 * lets an administrator empty either tree with its own button. GetSize walks a tree recursively
 * and adds up file lengths. KillDir walks a tree the same way, deleting files first, then emptying
 * and removing subdirectories, and ignores any item that fails. Each click clears its tree and
 * redirects back to this page, so Page_Load runs again and shows the new sizes.
 */
namespace dorralor.administrator
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class CleartempFiles : Page
    {
        protected Button Button1;
        protected Button Button2;
        protected Label Label1;
        protected Label Label2;

        private void Page_Load(object sender, EventArgs e)
        {
            // Integer division truncates, so 2047 bytes shows as "1Kb" and anything under 1024
            // bytes as "0Kb"; the relative path is mapped against the page's own folder.
            this.Label1.Text = Convert.ToString(this.GetSize(base.Server.MapPath("Temp")) / 1024L) + "Kb";
            this.Label2.Text = Convert.ToString(this.GetSize(base.Server.MapPath("../sh/honor/Temp")) / 1024L) + "Kb";
        }

        /// <summary>
        /// Throws if the directory does not exist, and Page_Load has no catch, so a missing folder
        /// makes the page fail to load.
        /// </summary>
        private long GetSize(string path)
        {
            long rtnsize=0;
            DirectoryInfo di=new DirectoryInfo(path);
            FileInfo[] allfiles=di.GetFiles("*.*");
            DirectoryInfo[] alldirs=di.GetDirectories();
            foreach(FileInfo file in allfiles)
            {
                if(file.Exists)
                    rtnsize+=file.Length;
            }
            foreach(DirectoryInfo dir in alldirs)
            {
                if(dir.Exists)
                    rtnsize+=GetSize(dir.FullName);
            }
            return rtnsize;
        }
        /// <summary>
        /// Only the contents are removed; the directory at path itself is kept.
        /// </summary>
        private void KillDir(string path)
        {
            DirectoryInfo di=new DirectoryInfo(path);
            FileInfo[] allfiles=di.GetFiles("*.*");
            DirectoryInfo[] alldirs=di.GetDirectories();
            foreach(FileInfo file in allfiles)
            {
                if(file.Exists)
                {
                    try
                    {
                        file.Delete();
                    }
                    catch(Exception)
                    {
                    }
                }
            }
            // Subdirectories are emptied before the next loop deletes them, because
            // DirectoryInfo.Delete() without the recursive flag throws on a non-empty directory.
            foreach(DirectoryInfo dir in alldirs)
            {
                if(dir.Exists)
                {
                    try
                    {
                        KillDir(dir.FullName);
                    }
                    catch(Exception)
                    {
                    }
                }
            }
            // A subdirectory that still holds a file that could not be deleted fails here silently
            // and stays in place.
            foreach(DirectoryInfo dir in alldirs)
            {
                if(dir.Exists)
                {
                    try
                    {
                        dir.Delete();
                    }
                    catch(Exception)
                    {
                    }
                }
            }
        }
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            this.KillDir(base.Server.MapPath("Temp"));
            // Redirecting makes the browser issue a fresh GET, so the sizes are recomputed and a
            // refresh does not repeat the delete.
            base.Response.Redirect("CleartempFiles.aspx");
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            this.KillDir(base.Server.MapPath(@"../sh/honor/Temp"));
            base.Response.Redirect("CleartempFiles.aspx");
        }
    }
}
