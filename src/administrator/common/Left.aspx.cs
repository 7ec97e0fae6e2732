/*
 * Fills a side menu page on each load. Users outside one role have three menu sections hidden. Two
 * hyperlink captions and a label are then set from values read through Sys.GetSysConfigCookie, and
 * HlSysUrl gets a fixed text and URL. The other menu controls are not changed by this code.
 */
namespace dorralor.administrator
{
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Left : System.Web.UI.Page
    {
        protected HtmlGenericControl MenuCMS;
        protected HtmlGenericControl MenuConfig;
        protected HtmlGenericControl MenuCopyRight;
        protected HtmlGenericControl MenuStu;
        protected HtmlGenericControl MenuSys;
        protected HtmlGenericControl MenuTitle1;
        protected HtmlGenericControl MenuTitle2;
        protected HtmlGenericControl MenuTitle3;
        protected HtmlGenericControl MenuTitle4;
        protected HtmlGenericControl MenuTitle5;
        protected Label LbCopyDep;
        protected HyperLink HlSysUrl;

        protected HyperLink HplDorraLorText;
        protected HyperLink HplClassText;

        private void Page_Load(object sender, EventArgs e)
        {
            // A server control with Visible set to false is not rendered at all. Only MenuSys,
            // MenuCMS and MenuConfig are hidden, and MenuStu, MenuCopyRight and the MenuTitle
            // controls stay as they are.
            if (!base.User.IsInRole(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1225101256)))
            {
                this.MenuSys.Visible = false;
                this.MenuCMS.Visible = false;
                this.MenuConfig.Visible = false;
            }
            // Each caption is a configuration value with a fixed suffix appended. There is no
            // IsPostBack check, so all of these texts are recomputed on every load, postbacks
            // included.
            this.HplClassText.Text = Sys.GetSysConfigCookie(this, admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1441682644)) + admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 565249068);
            this.HplDorraLorText.Text = Sys.GetSysConfigCookie(this, admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1499368286)) + admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 73448674);
            this.LbCopyDep.Text = Sys.GetSysConfigCookie(this, admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1870243917));
            this.HlSysUrl.Text = admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 418229856);
            this.HlSysUrl.NavigateUrl = admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1816751850);
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit so that the Load handler is attached before
        /// the page lifecycle reaches Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }
    }
}
