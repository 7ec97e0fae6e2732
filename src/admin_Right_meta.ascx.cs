namespace dorralor
{
    using System;

    public class meta : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal Literal1;
        private DAL dal = new DAL();

        private void Page_Load(object sender, System.EventArgs e)
        {
            string serverAddress = Sys.GetSysConfigCookie(this.Page, "Server");
            string SqlDb = Sys.GetSysConfigCookie(this.Page, "Name");
            // Joins the two values with a backslash; for example, "srv" and "db" give "srv\db".
            string SqlServerName = serverAddress + "\\" + SqlDb;
            string SqlUserName = Sys.GetSysConfigCookie(this.Page, "SqlUserName");
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(System.Environment.NewLine);
            // HtmlEncode makes the cookie values show as plain text, while the fixed text and its
            // br tags around them are sent as markup.
            builder.Append("服务器:" + Server.HtmlEncode(SqlServerName) + "C#登陆认证中,COOIEs加密，MD5-解密中=Web.config中的密钥");
            builder.Append(System.Environment.NewLine);
            builder.Append("停止服务30秒重启<br>debug启动=True.强开VB.NET异常断点<br>-------------------------<br>");
            builder.Append(System.Environment.NewLine);
            builder.Append("调试服务器=真  加密<br>Web.config-------<br>");
            builder.Append(System.Environment.NewLine);
            builder.Append("企业版C#调用时区 服务器地址:" + Server.HtmlEncode(serverAddress) + "===<br />");
            builder.Append(System.Environment.NewLine);
            builder.Append("数据库用户:" + Server.HtmlEncode(SqlUserName) + "<br />");
            builder.Append(System.Environment.NewLine);
            this.Literal1.Text = builder.ToString();

            // Casts the current handler to Page, which throws InvalidCastException if the request
            // is not served by a Page.
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            if (page.FindControl("CopyRight") != null)
            {
                page.FindControl("CopyRight").Visible = true;
            }

        }
        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs first, so the Load handler is attached before base
            // initialization continues.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
 
}
