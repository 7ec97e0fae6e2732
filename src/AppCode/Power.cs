/*
 * Reads the role string stored in the user data of the current user's forms authentication ticket
 * and, when it is exactly "user", hides the page and writes a no-access message in its place.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace dorralor
{
    public class Power
    {
        System.Web.UI.Page page;
        public Power(System.Web.UI.Page page)
        {
            this.page = page;
        }
        public string FindPower()
        {
            FormsIdentity fl;
            FormsAuthenticationTicket ft;
            // The cast assumes the request was authenticated by forms authentication; any other
            // identity type makes it throw.
            fl = (FormsIdentity)page.User.Identity;
            ft = fl.Ticket;
            return ft.UserData;
        }
        //权限保护
        public void GetPower()
        {
            string power = FindPower();
            if (power == "user")
            {
                this.page.Visible = false;
                page.Response.Write("你没有此访问权限");
                return;
            }
        }
    }
}
