/*
 * Header control that refreshes the site config cookie and shows the banner image named in it on
 * each load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace dorralor
{
    public class top : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Image imgbanner;

        DAL jx = new DAL();

        protected void Page_Load(object sender, EventArgs e)
        {
            // SetSysConfigCookie runs first on each load, before the "banner" value is read into
            // imgbanner.
            Sys.SetSysConfigCookie(this.Page);
            //判断Banner
            imgbanner.ImageUrl = Sys.GetSysConfigCookie(this.Page, "banner");
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // The Load handler is wired before base.OnInit.
            base.OnInit(e);
        }

        /// <summary>
        ///设计器支持所需的方法 - 不要使用代码编辑器修改
        ///此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

    }
}
