/*
 * Error page that shows the message from the Err query string. It also shows a greeting built from
 * config cookies holding school name, user name and user ID. Both labels get HTML-encoded text.
 */
namespace dorralor
{
	using System;

	using System.Web.UI.WebControls;


	/// <summary>
	/// 错误提示页面。
	/// </summary>
	public class error : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label LbAdminInfo;
		protected System.Web.UI.WebControls.Label ErrInfo;
	
	
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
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
	/// <summary>
	/// 页面加载
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void Page_Load(object sender, System.EventArgs e)
	{
	//如果错误信息包含URL编码，则解码.
	if (Request.QueryString["Err"] != null)
	{
		string Err=Request.QueryString["Err"];
		// QueryString is already decoded once, so UrlDecode decodes a second time: %253C becomes
		// %3C, then "<". HtmlEncode then shows it as text, not markup.
		ErrInfo.Text=Server.HtmlEncode(Server.UrlDecode(Err));
	}
	//显示用户信息
	    DAL MyDb=new DAL();
        string SchoolName= Sys.GetSysConfigCookie(this,"xxmc" ); 
        string UserName=Sys. GetSysConfigCookie(this,"UserName");
        string UserID= Sys.GetSysConfigCookie(this,"UserID");
	// The whole greeting is encoded, so cookie values display as plain text.
	LbAdminInfo.Text=Server.HtmlEncode("你好"+ UserName+ " 正在操作“"+UserID+"财务网络管理系统”"+"您的身份是招生老师 "+SchoolName);
	}

	}
}
