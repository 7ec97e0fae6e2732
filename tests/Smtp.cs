using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A tiny SMTP server on 127.0.0.1:2525 (where web.config's mail settings send) for the duration of a test:
    /// 220 on connect, 250 to EHLO/HELO/MAIL/RCPT, 354 to DATA, 250 after ".", 221 to QUIT. It keeps each mail.
    /// <code>using (var smtp = new Smtp()) { …; var mail = smtp.Next(); Assert.Contains("x", mail.Body); }</code>
    /// </summary>
    public class Smtp : IDisposable
    {
        public class Mail
        {
            public string From;
            public List<string> To = new List<string>();
            /// <summary>The message as sent (headers and encoded body).</summary>
            public string Data;
            public string Subject { get { return Words(Header("Subject")); } }
            /// <summary>The body decoded from its transfer encoding and charset.</summary>
            public string Body
            {
                get
                {
                    int split = Data.IndexOf("\r\n\r\n");
                    string body = split < 0 ? "" : Data.Substring(split + 4);
                    Encoding charset = Charset(Header("Content-Type"));
                    string cte = Header("Content-Transfer-Encoding").ToLowerInvariant();
                    if (cte == "base64") return charset.GetString(Convert.FromBase64String(Regex.Replace(body, "\\s", "")));
                    if (cte == "quoted-printable") return charset.GetString(QuotedPrintable(body));
                    return body;
                }
            }

            public string Header(string name)
            {
                int split = Data.IndexOf("\r\n\r\n");
                string head = Regex.Replace(split < 0 ? Data : Data.Substring(0, split), "\r\n[ \t]+", " ");
                var m = Regex.Match(head, "^" + name + ":[ \t]*(.*)$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                return m.Success ? m.Groups[1].Value.TrimEnd('\r') : "";
            }

            static Encoding Charset(string contentType)
            {
                var m = Regex.Match(contentType, "charset=\"?([^\";]+)", RegexOptions.IgnoreCase);
                return m.Success ? Encoding.GetEncoding(m.Groups[1].Value) : Encoding.ASCII;
            }

            static string Words(string text)
            {
                return Regex.Replace(Regex.Replace(text, "\\?=\\s+=\\?", "?==?"), "=\\?([^?]+)\\?([BbQq])\\?([^?]*)\\?=", m =>
                {
                    Encoding e = Encoding.GetEncoding(m.Groups[1].Value);
                    return m.Groups[2].Value.ToUpperInvariant() == "B"
                        ? e.GetString(Convert.FromBase64String(m.Groups[3].Value))
                        : e.GetString(QuotedPrintable(m.Groups[3].Value.Replace('_', ' ')));
                });
            }

            static byte[] QuotedPrintable(string text)
            {
                text = text.Replace("=\r\n", "");
                var bytes = new List<byte>();
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                    {
                        bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else bytes.AddRange(Encoding.UTF8.GetBytes(text[i].ToString()));
                }
                return bytes.ToArray();
            }
        }

        readonly TcpListener listener;
        readonly Thread thread;
        readonly List<Mail> mails = new List<Mail>();
        int taken;

        public Smtp(int port = 2525)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            // other test runs on this machine may hold the port for a while: wait for it
            for (var until = DateTime.Now.AddSeconds(120); ; Thread.Sleep(500))
            {
                try { listener.Start(); break; }
                catch (SocketException) { if (DateTime.Now > until) throw; }
            }
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        /// <summary>All mails received so far.</summary>
        public List<Mail> Mails { get { lock (mails) return new List<Mail>(mails); } }

        /// <summary>The next mail not yet taken, waiting up to the timeout for it; null if none came.</summary>
        public Mail Next(int timeoutMs = 10000)
        {
            lock (mails)
            {
                var until = DateTime.Now.AddMilliseconds(timeoutMs);
                while (mails.Count <= taken && DateTime.Now < until) Monitor.Wait(mails, until - DateTime.Now);
                return mails.Count > taken ? mails[taken++] : null;
            }
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                try { using (client) Session(client.GetStream()); }
                catch (IOException) { }
            }
        }

        void Session(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.UTF8);
            var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine("220 127.0.0.1 ESMTP test");
            var mail = new Mail();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = line.Split(' ')[0].ToUpperInvariant();
                if (verb == "EHLO" || verb == "HELO") writer.WriteLine("250 127.0.0.1");
                else if (verb == "MAIL") { mail = new Mail { From = Address(line) }; writer.WriteLine("250 OK"); }
                else if (verb == "RCPT") { mail.To.Add(Address(line)); writer.WriteLine("250 OK"); }
                else if (verb == "DATA")
                {
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    var data = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                        data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                    mail.Data = data.ToString();
                    lock (mails) { mails.Add(mail); Monitor.PulseAll(mails); }
                    writer.WriteLine("250 OK");
                }
                else if (verb == "QUIT") { writer.WriteLine("221 Bye"); return; }
                else writer.WriteLine("250 OK");
            }
        }

        static string Address(string line)
        {
            var m = Regex.Match(line, "<([^>]*)>");
            return m.Success ? m.Groups[1].Value : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public void Dispose()
        {
            listener.Stop();
            thread.Join(2000);
        }
    }
}
