using System;
using System.Configuration;
using System.Text;
using Dimac.JMail;

namespace dorralor
{
	/// <summary>
	/// MailTo 按 web.config 的邮件配置（SendMethod 指向的 Server/ServerPort/From/UserName/Password）发送一封邮件。
	/// </summary>
	public class MailTo
	{
		public static string SendMail(string to, string subject, string body)
		{
			string server = "", from = "", userName = "", password = "";
			short port = 25;
			string config = ConfigurationSettings.AppSettings[ConfigurationSettings.AppSettings["SendMethod"]];
			foreach (string item in config.Split(';'))
			{
				string[] kv = item.Split(new char[] { '=' }, 2);
				if (kv.Length < 2) continue;
				switch (kv[0].Trim())
				{
					case "Server": server = kv[1]; break;
					case "ServerPort": port = Convert.ToInt16(kv[1]); break;
					case "From": from = kv[1]; break;
					case "UserName": userName = kv[1]; break;
					case "Password": password = kv[1]; break;
				}
			}
			Message message = new Message();
			message.From = from;
			message.To.Add(to);
			message.Subject = subject;
			message.Charset = Encoding.UTF8;
			message.BodyText = body;
			return SendEmail.SendMessage(message, server, userName, password, port);
		}
	}
}
