/*
 * Application class whose only active work is assigning roles to forms-authenticated users. The
 * constructor wires WebApp_AuthenticateRequest to AuthorizeRequest. For an authenticated request,
 * that handler reads the forms ticket, splits its UserData on commas into role names and replaces
 * context.User with a GenericPrincipal carrying those roles. The lifecycle event handlers are
 * empty.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;

namespace dorralor
{
	/// <summary>
	/// Global 的摘要说明。
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		public Global()
		{
			// Because the handler is registered in the constructor, every HttpApplication instance
			// the runtime creates gets its own subscription.
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{

		}
 

		public string read()
		{
            string Rvalue="";
			return Rvalue;
		}
		public void write(string keyValue)
		{
		
		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{
				

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
			
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			//将 Application AuthorizeRequest 事件 绑定到自定义的方法--WebApp_AuthenticateRequest
			this.AuthorizeRequest += new System.EventHandler(
				this.WebApp_AuthenticateRequest
				);

		}

		//此方法中包含的代码是为已认证用户创建带角色的 IPrincipal 对象。
		private void WebApp_AuthenticateRequest(object sender, EventArgs e)
		{

			// retrieve the HttpApplication and Context objects
			HttpApplication app = (HttpApplication)sender;
			HttpContext context = app.Context;

			// if the request has been authenticated
			if (context.Request.IsAuthenticated)
			{
				// The cast expects a forms-authentication identity; any other identity type throws
				// InvalidCastException.
				FormsIdentity userIdentity = (FormsIdentity)context.User.Identity;
                FormsAuthenticationTicket ticket=userIdentity.Ticket;
                // UserData "Admin,Editor" gives the roles Admin and Editor; an empty UserData
                // gives a single empty role name.
                string[] Roles=ticket.UserData.Split(','); 
						 
				//对用户IdentityàPrincipal对象赋值，使用角色
				context.User = new System.Security.Principal.GenericPrincipal(userIdentity,Roles);
			}


		}
		#endregion
	}
}
