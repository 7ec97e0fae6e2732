/*
 * Builds a floating QQ contact widget from the numbers typed into TbQQNo, shows it as script text
 * in TbJS and as rendered markup in LbInfo, and saves the script to ../js/ under a file named from
 * TbTitle. The OK handler grows two strings in step: htmlPreview wraps each block in
 * document.write for the saved file, and Info holds the same markup unwrapped. The clear and load
 * handlers resolve the same file from TbTitle. Every user value passes through EncodeText before
 * it is joined into markup or script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.SqlClient;

namespace dorralor.administrator
{
    public class QQ : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox TbTitle;
        protected System.Web.UI.WebControls.TextBox TbJS;
        protected System.Web.UI.WebControls.Button BtnOK;
        protected System.Web.UI.WebControls.Label LbInfo;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.Button BtnDelJs;
        protected System.Web.UI.WebControls.TextBox TbQQNo;

        #region 网页属性和事件函数及其定义

        /// <summary>
        /// When the value Sys.GetSysConfigCookie returns for "torretec" contains "Selrolio", the
        /// title, number and script boxes and the clear button are disabled, and an alert is
        /// written before the page renders.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if ((Sys.GetSysConfigCookie(this, "torretec").IndexOf("Selrolio") != -1))
            {
                this.TbJS.Enabled = false;
                this.TbQQNo.Enabled = false;
                this.BtnDelJs.Enabled = false;
                this.TbTitle.Enabled = false;
                this.Response.Write("<SCRIPT language=javascript> alert('因演示用户继续操作可能会导致系统出错而无法体验，暂停一些操作功能！');</SCRIPT>");
                return;
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(System.EventArgs e)
        {
 
            // Attaches the Click and Load handlers during Init, before any Load or postback event
            // is raised.
            InitializeComponent();

            base.OnInit(e);

        }

        private void InitializeComponent()
        {
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            this.BtnDelJs.Click += new System.EventHandler(this.BtnDelJs_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        
 
        #endregion

        /// <summary>
        /// Rebuilds the widget from scratch on each click. Info is copied from htmlPreview after
        /// the header, so the markup shown in LbInfo also starts with the opening script tag and
        /// the start of function QQ.
        /// </summary>
        protected void BtnOK_Click(object sender, EventArgs e)
        {
            string htmlPreview;
            htmlPreview =
                "<script language=\"JavaScript\" type=\"text/JavaScript\">" + Environment.NewLine;
            htmlPreview += "//QQ在线客服多客服专用版JS调用" + Environment.NewLine;
            htmlPreview += "//http://support.example QQ:10000" + Environment.NewLine;
            htmlPreview += "function QQ() {" + Environment.NewLine;
            htmlPreview += "mqq1 = window.open(\"\",\"QQ\",\"height=351,width=276,toolbar=no,scrollbars=no,menubar=no,location=no,left=10,top=20\");" + Environment.NewLine;
            htmlPreview += "mqq1.focus();" + Environment.NewLine;
            // Only the last path segment of the title is used, after backslashes become slashes,
            // so "a\b" gives "b" and the inner script points at js/QQb.htm. The name is escaped
            // here because it sits inside a quoted script string.
            htmlPreview += "mqq1.document.body.innerHTML=\"<script src='js/QQ" + EncodeText(Path.GetFileName(TbTitle.Text.Trim().Replace('\\', '/'))) + ".htm'></" + "script>\";";

            string Info;
            Info = htmlPreview;

            // Carriage returns become semicolons, so numbers can go one per line or be separated
            // by ';'. The '\n' left from each line break is removed by the Trim below. For
            // example, "12345对话\r\n67890座机" splits into "12345对话" and "\n67890座机", which trim to
            // "12345对话" and "67890座机".
            string QQ = TbQQNo.Text.Replace(Convert.ToString('\r'), ";").ToLower();
            string[] onQQ = QQ.Split(';');
            for (int p = 0; p < onQQ.Length; p++)
            {
                // The marker tests use the raw entry, but the inserted text comes from the escaped
                // copy, with the marker word then removed. An entry with none of the three
                // markers, including an empty entry from doubled separators, adds nothing.
                string onQQs = EncodeText(onQQ[p].Trim());

                // Each marker selects a different p value in the status image URL: 1 here, 2 for
                // 座机 and 12 for 国际. The checks are independent, so an entry with two markers adds
                // two blocks.
                if (onQQ[p].IndexOf("对话") != -1)
                {
                    onQQs = onQQs.Replace("对话", "");

                    htmlPreview += Environment.NewLine;
                    htmlPreview += 
          "document.write(\"<div style=\'position:absolute;top:expression(eval(document.body.scrollTop));background-color:#FFFFFF\'><table width=\'140\' border=\'0\' bordercolor=\'#111111\' cellspacing=\'1\'><tr bgcolor=\'#999999\'><td align=\'center\' width=\'30\'> <font color=\'#FFFFFF\' size=\'2\'>" + onQQs + "</font></td><td width=\'26\' bgcolor=\'#999999\'><table><p>　<a href=\'javascript:QQ();\' target=\'_self\' class=\'Link_menu2\'><img border=\'0\' src=\'http://wpa.qq.com/pa?p=1:" + onQQs + ":25\' alt=\'点此用QQ与我即时交谈,我会尽快给您答复\'></a></p></table></td></tr></table></div>\");";

                    Info += Environment.NewLine;
                    Info += "<div style='position:absolute;top:expression(eval(document.body.scrollTop));background-color:#FFFFFF'><table width='140' border='0' bordercolor='#111111' cellspacing='1'><tr bgcolor='#999999'><td align='center' width='30'> <font color='#FFFFFF' size='2'>" + onQQs + "</font></td><td width='26' bgcolor='#999999'><table><p>　<a href='javascript:QQ();' target='_self' class='Link_menu2'><img border='0' src='http://wpa.qq.com/pa?p=1:" + onQQs + ":25' alt='点此用QQ与我即时交谈,我会尽快给您答复'></a></p></table></td></tr></table></div>";
                }

                if (onQQ[p].IndexOf("座机") != -1)
                {
                    onQQs = onQQs.Replace("座机", "");

                    htmlPreview += Environment.NewLine;
                    Info += Environment.NewLine;
                    htmlPreview +=
          "document.write(\"<div style=\'position:absolute;top:expression(eval(document.body.scrollTop));background-color:#FFFFFF\'><table width=\'140\' border=\'0\' bordercolor=\'#111111\' cellspacing=\'1\'><tr bgcolor=\'#999999\'><td align=\'center\' width=\'30\'> <font color=\'#FFFFFF\' size=\'2\'>" + onQQs + "</font></td><td width=\'26\' bgcolor=\'#999999\'><table><p>　<a href=\'javascript:QQ();\' target=\'_self\' class=\'Link_menu2\'><img border=\'0\' src=\'http://wpa.qq.com/pa?p=2:" + onQQs + ":25\' alt=\'点此用QQ与我即时交谈,我会尽快给您答复\'></a></p></table></td></tr></table></div>\");";

                    Info += "<div style='position:absolute;top:expression(eval(document.body.scrollTop));background-color:#FFFFFF'><table width='140' border='0' bordercolor='#111111' cellspacing='1'><tr bgcolor='#999999'><td align='center' width='30'> <font color='#FFFFFF' size='2'>" + onQQs + "</font></td><td width='26' bgcolor='#999999'><table><p>　<a href='javascript:QQ();' target='_self' class='Link_menu2'><img border='0' src='http://wpa.qq.com/pa?p=2:" + onQQs + ":25' alt='点此用QQ与我即时交谈,我会尽快给您答复'></a></p></table></td></tr></table></div>";
                }

                if (onQQ[p].IndexOf("国际") != -1)
                {
                    onQQs = onQQs.Replace("国际", "");
                    htmlPreview += Environment.NewLine;
                    Info += Environment.NewLine;
                    htmlPreview +=
                    "document.write(\"<div style=\'position:absolute;top:expression(eval(document.body.scrollTop));background-color:#FFFFFF\'><table width=\'140\' border=\'0\' bordercolor=\'#111111\' cellspacing=\'1\'><tr bgcolor=\'#999999\'><td align=\'center\' width=\'30\'> <font color=\'#FFFFFF\' size=\'2\'>" + onQQs + "</font></td><td width=\'26\' bgcolor=\'#999999\'><table><p>　<a href=\'javascript:QQ();\' target=\'_self\' class=\'Link_menu2\'><img border=\'0\' src=\'http://wpa.qq.com/pa?p=12:" + onQQs + ":25\' alt=\'点此用QQ与我即时交谈,我会尽快给您答复\'></a></p></table></td></tr></table></div>\");";

                    Info += "<div style='position:absolute;top:expression(eval(document.body.scrollTop));background-color:#FFFFFF'><table width='140' border='0' bordercolor='#111111' cellspacing='1'><tr bgcolor='#999999'><td align='center' width='30'> <font color='#FFFFFF' size='2'>" + onQQs + "</font></td><td width='26' bgcolor='#999999'><table><p>　<a href='javascript:QQ();' target='_self' class='Link_menu2'><img border='0' src='http://wpa.qq.com/pa?p=12:" + onQQs + ":25' alt='点此用QQ与我即时交谈,我会尽快给您答复'></a></p></table></td></tr></table></div>";
                }
            }


            // Both strings get the same trailer, which closes function QQ and the script element.
            // The document.write calls therefore sit inside QQ and run only when QQ is called.
            htmlPreview += Environment.NewLine;
            htmlPreview += "//根据PHP范例，简化后的JS调用远程资源（无多客服功能）：";
            htmlPreview += Environment.NewLine;
            htmlPreview += "}";
            htmlPreview += Environment.NewLine;
            htmlPreview += "<" + "/" + "script>";
            Info += Environment.NewLine;
            Info += "//根据PHP范例，简化后的JS调用远程资源（无多客服功能）：";
            Info += Environment.NewLine;
            Info += "}";
            Info += Environment.NewLine;
            Info += "<" + "/" + "script>";

            TbJS.Text = htmlPreview;

            // The label gets Info, followed by a deferred reference to js/QQ.htm, a fixed name
            // that does not depend on TbTitle.
            LbInfo.Text = "" + Info + "<script src='js/QQ.htm' defer=''></" + "script>";
            // The target is ../js/QQ{name}.htm, where {name} is the last segment of the trimmed
            // title, and an empty title gives QQ.htm. The array holds exactly that one file, so
            // the loop runs once.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Server.MapPath("../js/"));  //而文件则为“DirectoryInfo”的文件信息类“FileInfo”包含
            FileInfo[] alllistfile;
            //GetFiles将返回文件的文件名和扩展名。返回文件类型只有一个参数：searchPattern （字符串类型）。如果要获得正确的结果－你set searchPattern等于一个特定的文件扩展名(如"*.exe")。searchPattern" == "*"则找到该路径下的所有文件
            alllistfile = new FileInfo[] { new FileInfo(Server.MapPath("../js/QQ" + Path.GetFileName(TbTitle.Text.Trim().Replace('\\', '/')) + ".htm")) };
            //在DirectoryInfo filepath路径下，检索*.htm的文件
            foreach (FileInfo file in alllistfile)
            {
                //将当前的文件信息与一个指定的路径下Files逐一比较
                //file.Exists判断该路径下的file其file是否存在
                try
                {
                    //如果文件存在
                    if (file.Exists)
                    {
                        //file.CreateText：话，将新建一个名为file的文件
                        StreamWriter wfile = file.CreateText();
                        // CreateText truncates an existing file, so each save replaces the
                        // previous script instead of appending to it.
                        wfile.WriteLine(htmlPreview);
                        wfile.Close();

                    }
                    else//如果不存在
                    {
                        // Create makes the new file empty, and its stream is closed before
                        // CreateText reopens the file for writing.
                        file.Create().Close();
                        StreamWriter wfile2 = file.CreateText();
                        wfile2.WriteLine(htmlPreview);
                        wfile2.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Failures such as a missing js folder or denied write access are reported on
                    // the page. By then TbJS and LbInfo have already been updated.
                    Response.Write("错误信息:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads the saved script for the current title back into TbJS. When that file does not
        /// exist, the box keeps its current text. The path expression matches the save and clear
        /// handlers, and they stay in step only while all three share it.
        /// </summary>
        protected void BtnLoad_Click(object sender, EventArgs e)
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Server.MapPath("../js/")); //FileInfo文件类
            FileInfo[] fil;
            //GetFiles将返回文件的文件名和扩展名。返回文件类型只有一个参数：searchPattern （字符串类型）。如果要获得正确的结果－你set searchPattern等于一个特定的文件扩展名(如"*.exe")。searchPattern" == "*"则找到该路径下的所有文件
            fil = new FileInfo[] { new FileInfo(Server.MapPath("../js/QQ" + Path.GetFileName(TbTitle.Text.Trim().Replace('\\', '/')) + ".htm")) };
            //在DirectoryInfo filepath路径下，检索*.htm的文件
            foreach (FileInfo file in fil)
            {
                //如果文件存在
                if (file.Exists)
                {
                    StreamReader Sr = file.OpenText();
                    TbJS.Text = Sr.ReadToEnd().ToString();
                    Sr.Close();
                }
            }
        }

        /// <summary>
        /// Empties the script file for the current title instead of deleting it. WriteLine of an
        /// empty string leaves the file holding one line break, not zero bytes. A missing file is
        /// created, and the label then reports that there was nothing to clear.
        /// </summary>
        protected void BtnDelJs_Click(object sender, EventArgs e)
        {
            string js = "";
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Server.MapPath("../js/"));  //FileInfo文件类
            FileInfo[] fil;
            //GetFiles将返回文件的文件名和扩展名。返回文件类型只有一个参数：searchPattern （字符串类型）。如果要获得正确的结果－你set searchPattern等于一个特定的文件扩展名(如"*.exe")。searchPattern" == "*"则找到该路径下的所有文件
            fil = new FileInfo[] { new FileInfo(Server.MapPath("../js/QQ" + Path.GetFileName(TbTitle.Text.Trim().Replace('\\', '/')) + ".htm")) };
            //在DirectoryInfo filepath路径下，检索*.htm的文件
            foreach (FileInfo file in fil)
            {
                //将当前的文件信息与一个指定的路径下Files逐一比较
                //file.Exists判断该路径下的file其file是否存在
                try
                {
                    //如果文件存在
                    if (file.Exists)
                    {
                        //file.CreateText：话，将新建一个名为file的文件
                        StreamWriter wfile = file.CreateText();
                        wfile.WriteLine(js);
                        wfile.Close();
                        LbInfo.Text = "文件已经成功清空文件所有内容";

                    }
                    else//如果不存在
                    {
                        file.Create().Close();
                        StreamWriter wfile2 = file.CreateText();
                        wfile2.WriteLine(js);
                        wfile2.Close();
                        LbInfo.Text = "因原文件无任何内容所以没有清空";
                    }
                }
                catch (Exception ex)
                {
                    // The error is written to the response and not rethrown, so LbInfo keeps its
                    // previous text.
                    Response.Write("错误信息:" + ex.Message);
                }
            }
        }
        /// <summary>
        /// Applies HtmlEncode, then replaces the apostrophe, backslash, carriage return, line feed
        /// and the Unicode line and paragraph separators with numeric character references. Values
        /// are placed inside single-quoted attributes and inside double-quoted script strings
        /// passed to document.write, and without this these characters could end those quotes or
        /// the script line.
        /// </summary>
        private static string EncodeText(string value)
        {
            return HttpUtility.HtmlEncode(value).Replace("'", "&#39;").Replace("\\", "&#92;")
                .Replace("\r", "&#13;").Replace("\n", "&#10;").Replace("\u2028", "&#8232;").Replace("\u2029", "&#8233;");
        }
    }
}
