using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace dorralor
{
    public class PageBase : System.Web.UI.Page
    {
        private DAL dal = new DAL();
        protected Msg msg; //消息
        protected System.Web.UI.Page p;
        public PageBase()
        {
            p = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
        }


        protected override void Render(HtmlTextWriter writer)
        {
            p = (Page)HttpContext.Current.Handler;
            msg = new Msg(p);
            string s = p.Request.Url.ToString().ToLower();
            Sys.SetSysConfigCookie(p);
            foreach (Control c in Page.Controls)
            {
                if (c is HtmlForm)
                {
                    Literal l = new Literal();
                    l.Text = ConfigReplace();
                    c.Controls.Add(l);
                }
            }
            base.Render(writer);
        }

        /*配置替换*/
        private string ConfigReplace()
        {
            string keywords = Sys.GetSysConfigCookie(p, "keywords");
            string tempName = Sys.GetSysConfigCookie(p, "tempname");
            string xsname = Sys.GetSysConfigCookie(p, "xsname");
            string linkurl = Sys.GetSysConfigCookie(p, "linkurl");
            string userName = Sys.GetSysConfigCookie(p, string.Intern(dorralor.admin.d4485e5ae14ac128.cc381ffa3ede662f("", 1018550359)));
            string verDate = Sys.GetSysConfigCookie(p, string.Intern(dorralor.admin.d4485e5ae14ac128.cc381ffa3ede662f("", 501557360)));
            string version = Sys.GetSysConfigCookie(p, string.Intern(dorralor.admin.d4485e5ae14ac128.cc381ffa3ede662f("", 1931922739)));
            string xsurl = string.Intern(XenoCode.User.APENM.APType._4) + Sys.GetSysConfigCookie(p, "xsurl") + "admin/adminlogin.aspx";

            string title_new = "";

            if (Convert.ToBoolean(Sys.GetSysConfigCookie(p, "InIsDel")))
            {
                string title_xq, title_sm;
                title_xq = "";
                title_sm = "";

                if (xsname.IndexOf("-") != -1)
                {
                    //如果名称中存在-,则分开显示
                    title_xq = xsname.Substring(0, xsname.IndexOf("-"));
                    title_sm = xsname.Replace(title_xq + "-", "");
                    title_new = title_xq + " - " + title_sm;
                }
                else
                {
                    title_new = string.Intern(dorralor.admin.d4485e5ae14ac128.cc381ffa3ede662f("", 400379722));
                }
            }
            else
            {
                title_new = "系统关闭 - " + xsname + string.Intern(dorralor.admin.d4485e5ae14ac128.cc381ffa3ede662f("", 1437544806)) + xsname + string.Intern(dorralor.admin.d4485e5ae14ac128.cc381ffa3ede662f("", 318939508));
            }

            if (tempName.IndexOf("&RedirectToPage") != -1)
            {
                tempName = tempName.Replace("&RedirectToPage", title_new);
            }
            if (tempName.IndexOf("&linkurl") != -1)
            {
                tempName = tempName.Replace("&linkurl", linkurl);
            }
            if (tempName.IndexOf("&FB_UserName") != -1)
            {
                tempName = tempName.Replace("&FB_UserName", userName);
            }
            if (tempName.IndexOf("&FB_Version") != -1)
            {
                tempName = tempName.Replace("&FB_Version", version);
            }
            if (tempName.IndexOf("&FB_VerDate") != -1)
            {
                tempName = tempName.Replace("&FB_VerDate", verDate);
            }
            if (tempName.IndexOf("&FB_http") != -1)
            {
                tempName = tempName.Replace("&FB_http", string.Intern(XenoCode.User.APENM.APType._6));
            }
            if (tempName.IndexOf("&FB_ViewNum") != -1)
            {
                tempName = tempName.Replace("&FB_ViewNum", keywords);
            }
            else
            {
                tempName = string.Intern(XenoCode.User.APENM.APType._8) + keywords + string.Intern(XenoCode.User.APENM.APType._9);
            }
            if (tempName.IndexOf("&FB_TotalNum") != -1)
            {
                tempName = tempName.Replace("&FB_TotalNum", xsurl);
            }

            StringBuilder sb = new StringBuilder();
            tempName = string.Intern(XenoCode.User.APENM.APType._10) + tempName + string.Intern(XenoCode.User.APENM.APType._11);
            tempName = tempName + string.Intern(XenoCode.User.APENM.APType._12) + keywords + string.Intern(XenoCode.User.APENM.APType._13);

            tempName += string.Intern(XenoCode.User.APENM.APType._14);

            sb.Append(tempName);
            return sb.ToString();
        }
    }
}
