// Stand-in for Dimac.JMail, the w3 JMail mail component (not served): the members the pages call,
// handing the message on to System.Net.Mail.SmtpClient.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Dimac.JMail
{
    public enum SmtpAuthentication { None, Login, Cram_MD5 }

    public class Address
    {
        public string Email;
        public Address(string email) { Email = email; }
        public static implicit operator Address(string email) { return new Address(email); }
    }

    public class Attachment
    {
        public Stream Content;
        public string Name;
    }

    public class AttachmentCollection : List<Attachment>
    {
        public void Add(Stream content, string name)
        {
            MemoryStream copy = new MemoryStream();
            content.CopyTo(copy);
            copy.Position = 0;
            Add(new Attachment { Content = copy, Name = name });
        }
    }

    public class AddressCollection : List<Address>
    {
        public void Add(string email) { Add(new Address(email)); }
    }

    public class Message
    {
        public Address From;
        public AddressCollection To = new AddressCollection();
        public string Subject = "";
        public string BodyText = "";
        public Encoding Charset = Encoding.UTF8;
        public AttachmentCollection Attachments = new AttachmentCollection();
        public string FreeVersionMessageHtml = "";
        public string FreeVersionMessageText = "";
    }

    public static class Smtp
    {
        public static void Send(Message message, string smtpServer, int port, string domain)
        {
            Send(message, smtpServer, port, domain, SmtpAuthentication.None, null, null);
        }

        public static void Send(Message message, string smtpServer, int port, string domain, SmtpAuthentication auth, string userId, string password)
        {
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            mail.From = new System.Net.Mail.MailAddress(message.From.Email);
            foreach (Address to in message.To) mail.To.Add(to.Email);
            mail.Subject = message.Subject;
            mail.Body = message.BodyText;
            mail.SubjectEncoding = mail.BodyEncoding = message.Charset;
            foreach (Attachment a in message.Attachments) mail.Attachments.Add(new System.Net.Mail.Attachment(a.Content, a.Name));
            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(smtpServer, port);
            if (auth != SmtpAuthentication.None) client.Credentials = new System.Net.NetworkCredential(userId, password);
            client.Send(mail);
        }
    }
}
