/*
 * Fetches a system setup value from Sys.GetSysSetupInfo using two keys and shows it in literXy
 * along with the notice label. It does this on every request, postbacks included.
 */
namespace dorralor
{
    using admin;
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class DorraLor : PageBase
    {
        protected Label LbXy;
        protected Literal literXy;
        protected Label LbNotice;
        protected HtmlGenericControl d;

        private void Page_Load(object sender, EventArgs e)
        {
            string agreement = new Sys().GetSysSetupInfo(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1941295330), d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1587549868));
            // Any value shorter than 20 characters counts as missing, so an empty string (length
            // 0) leads to the redirect rather than an empty page.
            if (agreement.Length < 20)
            {
                base.Response.Redirect(d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 904002342));
            }
            else
            {
                this.literXy.Text = agreement;
                Sys.SetNotice(this, this.LbNotice);
            }
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
    }
}
