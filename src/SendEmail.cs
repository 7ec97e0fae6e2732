/*
 * Sends a mail message through an SMTP server with one of two mail libraries and returns a status
 * string rather than throwing. SendMessage uses JMail and passes the domain part of the sender's
 * address as the domain argument. sendMail uses System.Web.Mail and sets the server name and CDO
 * configuration fields before sending.
 */
using System;
using Dimac.JMail ;
using System.Web.Mail;
namespace dorralor
{
	/// <summary>
	/// sendEmail 的摘要说明。
	/// </summary>
	public class SendEmail
	{
		public static string SendMessage(Dimac.JMail.Message message, string smtpServer,string userId,string password,short port)
		{
			try
			{
				// Only when both strings are empty is the mail sent without login; filling either
				// one selects CRAM-MD5 authentication.
				if (userId=="" && password=="")
				{
					Dimac.JMail.Smtp.Send(message, smtpServer, (int)port, GetDomainName(message.From.Email)); 
				}
				else
				{
					Smtp.Send(message,smtpServer,(int)port,GetDomainName(message.From.Email),SmtpAuthentication.Cram_MD5,userId,password);
				}
			    return "邮件发送成功！";
			}
			catch (Exception e)
			{
				return "邮件发送失败："+e.Message;
			}
		}
		/// <summary>
		/// 获取域名
		/// </summary>
		private static string GetDomainName(string account) 
		{
			int   index   =   account.IndexOf('@');   
			return account.Substring(index+1); 
		}
		/// <summary>
		/// 使用 Microsoft 的 net framework 发送邮件
		/// </summary>
		public static string sendMail(System.Web.Mail.MailMessage mailMsg,string SmtpServer,short port,string userId, string password,bool isUserSSL)
		{   //设置发送邮寄的服务器
			// SmtpServer is static, so this value applies to every later send in the process.
			System.Web.Mail.SmtpMail.SmtpServer = SmtpServer; 
			// Authentication is switched on even when the user id and password are empty.
			mailMsg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate","1");
			mailMsg.Fields.Add( "http://schemas.microsoft.com/cdo/configuration/sendusername",userId); 
			mailMsg.Fields.Add( "http://schemas.microsoft.com/cdo/configuration/sendpassword",password); 
			mailMsg.Fields.Add( "http://schemas.microsoft.com/cdo/configuration/smtpserverport",port.ToString()); 
			mailMsg.Fields.Add( "http://schemas.microsoft.com/cdo/configuration/smtpusessl",isUserSSL.ToString()); 
				
			try
			{ 
				System.Web.Mail.SmtpMail.Send(mailMsg);
				return "邮件发送成功！";
			}
			catch (Exception e)
			{ 
			  return "邮件发送失败："+e.Message;
			}
		}
	}
}
