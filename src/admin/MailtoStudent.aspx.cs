/*
 * Admin page that gathers recipient addresses into a semicolon list in txtTo and mails the typed
 * subject, body and optional attachment to each of them. On first load, Page_Load fills the class
 * list through GetClass, pre-fills To from the query string and fills From from configuration.
 * BtnGetemail_Click builds student and administrator queries from the three drop-downs, then
 * writes the matching addresses into txtTo. BtnSend_Click splits that list and calls send once per
 * address. send builds the message and sends it with SMTP settings parsed from an appSettings
 * entry.
 */
namespace dorralor.admin {
    using Dimac.JMail;
    using System;
    using System.Configuration;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class MailtoStudent : Page {
        protected Button BtnGetemail;
        protected Button BtnQk;
        protected Button btnSend;
        protected DropDownList DdlAdmin;
        protected DropDownList DdlClass;
        protected DropDownList DdlUserType;
        private DAL di;
        protected DropDownList DropDownList1;
        protected HtmlInputFile File1;
        protected Label Label1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtBody;
        protected TextBox txtFrom;
        protected TextBox txtSubject;
        protected TextBox txtTo;
        protected ValidationSummary ValidationSummary1;

        public MailtoStudent() {
            this.di = new DAL();
            sys = new Sys();
        }

        /// <summary>
        /// Returns the trimmed value only when every character is an ASCII digit, and returns "0"
        /// otherwise, so only digits reach the concatenated SQL. For example, " 12 " gives "12",
        /// while "12a", "-3", "" and null all give "0".
        /// </summary>
        private static string SqlNumber(string value) {
            if ((value == null) || (value.Trim().Length == 0)) {
                return "0";
            }
            value = value.Trim();
            foreach (char c in value) {
                if ((c < '0') || (c > '9')) {
                    return "0";
                }
            }
            return value;
        }

        private void BtnGetemail_Click(object sender, EventArgs e) {
            string studentSql = "";
            string adminSql = "";
            string emails = "";
            // "where 1=1" lets each optional filter below be appended as " and ..." whatever
            // combination applies.
            studentSql = "select Email from zt_Student where 1=1";
            // "0" is the all-classes item that GetClass puts first, so it adds no class filter.
            if (this.DdlClass.SelectedValue != "0") studentSql = studentSql + " and clsID=" + SqlNumber(this.DdlClass.SelectedValue);
            if (this.DdlUserType.SelectedValue != "1") {
                studentSql = studentSql + " and type=" + SqlNumber(this.DdlUserType.SelectedValue);
            }
            // A subadmin only gets students in classes whose admin_id belongs to the logged-in
            // admin name and which are not deleted, not finished and have clstype other than 1.
            // Quotes in the name are doubled so it stays one SQL literal.
            if (Sys.FindPower(this) == "subadmin") {
                string classSql = "select clsid from zt_Class where admin_id in (select Admin_id from Baokao_Admin where Admin_Name='" + Sys.getAdminName(this).Replace("'", "''") + "') and isDelete=0 and finish=0 and clstype<>1";
                DAL dal = new DAL();
                dal.FillDataTable(classSql, "str4");
                // The class query is run on its own only to see whether it returns rows. When it
                // returns none, the appended "1=0" makes the student query return nothing.
                if (dal.dt.Rows.Count > 0) {
                    studentSql = studentSql + " and clsid in (" + classSql + ")";
                } else {
                    studentSql = studentSql + " and 1=0";
                }
            }
            DAL dal2 = new DAL();
            dal2.FillDataTable(studentSql, "s");
            int count = dal2.dt.Rows.Count;
            for (int i = 0; i < count; i++) {
                string data = dal2.dt.Rows[i][0].ToString();
                if ((data.IndexOf("@") != -1) && (data.IndexOf(".") != -1)) {
                    emails = emails + data + ";";
                }
            }
            // "0" adds no administrators, "1" adds every row of zt_administrator, and any other
            // value is used as a single admin_id.
            if (this.DdlAdmin.SelectedValue != "0") {
                if (this.DdlAdmin.SelectedValue == "1") {
                    adminSql = "select Email from zt_administrator ";
                } else {
                    adminSql = "select Email from zt_administrator  where admin_id=" + SqlNumber(this.DdlAdmin.SelectedValue);
                }
                DAL dal3 = new DAL();
                dal3.FillDataTable(adminSql, "a");
                int adminCount = dal3.dt.Rows.Count;
                for (int j = 0; j < adminCount; j++) {
                    string email = dal3.dt.Rows[j][0].ToString();
                    if ((email.IndexOf("@") != -1) && (email.IndexOf(".") != -1)) {
                        emails = emails + email + ";";
                    }
                }
            }
            // Replaces whatever txtTo held, including addresses typed by hand.
            this.txtTo.Text = emails;
        }

        private void BtnQk_Click(object sender, EventArgs e) {
            this.txtTo.Text = "";
        }

        private void BtnSend_Click(object sender, EventArgs e) {
            string data = this.txtTo.Text.Trim().Replace(";;", ";");
            // This check covers the whole string only; each address is checked again before it is
            // sent.
            if ((data.IndexOf("@") != -1) && (data.IndexOf(".") != -1)) {
                // With no ';' in the box, the text is sent as one address.
                if (this.txtTo.Text.Trim().IndexOf(";") == -1) {
                    if (this.send(data))
                        new Msg(this).Show("邮件成功！</br>发往：" + data);
                } else {
                    // Split keeps empty entries, so the trailing ';' yields an empty last item,
                    // which the '@' and '.' check skips. sent counts only sends that returned
                    // true. Each failed send shows its own error through send before the summary
                    // below.
                    string[] addresses = data.Split(new char[] { ';' });
                    int length = addresses.Length;
                    int sent = 0;
                    for (int i = 0; i < length; i++) {
                        if ((addresses[i].IndexOf("@") != -1) && (addresses[i].IndexOf(".") != -1)) {
                            if (this.send(addresses[i]))
                                sent++;
                        }
                    }
                    new Msg(this).Show("邮件成功！</br>第一个地址为：" + addresses[0] + "</br>一共发送" + sent.ToString() + "个地址，</br>详细列表请看记录");
                }
            } else {
                new Msg(this).Show("邮箱地址不合法！");
            }
        }

        /// <summary>
        /// Looks up DataGrid1 and blanks each direct child whose runtime type name is exactly
        /// TextBox; derived types do not match the string comparison.
        /// </summary>
        private void changeText() {
            foreach (Control item in Page.FindControl("DataGrid1").Controls) {
                if (item.GetType().ToString().Equals("System.Web.UI.WebControls.TextBox")) {
                    ((TextBox) item).Text = "";
                }
            }
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit so the Click and Load handlers are attached
        /// before those events fire.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e) {
            // Runs only on the first request, so postbacks keep what the user has edited in To and
            // From.
            if (!base.IsPostBack) {
                this.GetClass();
                if (base.Request["emailto"] != null) {
                    string emailTo = base.Request["emailto"].Trim();
                    // The emailto query value is used lowercased, and only when it contains '@'
                    // and '.'.
                    if ((emailTo.IndexOf("@") != -1) && (emailTo.IndexOf(".") != -1)) {
                        this.txtTo.Text = emailTo.ToLower();
                    }
                }
                string key = ConfigurationSettings.AppSettings["SendMethod"];
                if (key != null) {
                    string settings = ConfigurationSettings.AppSettings[key];
                    if (settings.IndexOf("From") != -1) {
                        string from = settings.Substring(settings.IndexOf("From"));
                        from = from.Split(new char[] { ';' })[0].Split(new char[] { '=' })[1];
                        this.txtFrom.Text = from;
                        this.txtFrom.ReadOnly = true;
                    } else {
                        // Without a From pair, or without SendMethod, a red notice is shown in
                        // txtFrom instead of an address.
                        this.txtFrom.Text = "未设置发送邮箱";
                        this.txtFrom.ForeColor = Color.Red;
                    }
                } else {
                    this.txtFrom.Text = "未设置邮件配置";
                    this.txtFrom.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Rebuilds the class list for the school number held in the config cookie. The "0"
        /// all-classes item comes first, followed only by classes that CheckIsClassAdmin accepts
        /// for this page's user.
        /// </summary>
        private void GetClass() {
            this.DdlClass.Items.Clear();
            string strSql = "select clsname,clsid from zt_class where  schoolnum=" + SqlNumber(Sys.GetSysConfigCookie(this, "schoolnum"));
            this.DdlClass.Items.Add(new ListItem("全部班级", "0"));
            DAL dal = new DAL();
            dal.FillDataTable(strSql, "Class");
            if (dal.dt.Rows.Count > 0) {
                for (int i = 0; i < dal.dt.Rows.Count; i++) {
                    if (Sys.CheckIsClassAdmin(dal.dt.Rows[i]["clsid"].ToString(), this)) {
                        this.DdlClass.Items.Add(new ListItem(dal.dt.Rows[i]["clsname"].ToString(), dal.dt.Rows[i]["clsid"].ToString()));
                    }
                }
            }
        }

        private void InitializeComponent() {
            this.BtnQk.Click += new EventHandler(this.BtnQk_Click);
            this.BtnGetemail.Click += new EventHandler(this.BtnGetemail_Click);
            this.btnSend.Click += new EventHandler(this.BtnSend_Click);
            this.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Sends one message to one address and returns true only when SendEmail.SendMessage
        /// returns the exact success text. Otherwise it shows the error text with the referrer path
        /// and returns false.
        /// </summary>
        private bool send(string to) {
            string result = "";
            Message message = new Message();
            message.FreeVersionMessageHtml = @"<br><br><br>
				邮件发送完毕...<br>
				<hr width=""300"" align=""left"">
				<table border=""0"" cellpadding=""2"" cellspacing=""0"" width=""300"">
					<tr>
						<td bgcolor=""#ffffff"">
							<a href=""http://www.donews.net""><img border=""0"" src=""" + this.sys.GetInfo("Domain") + @"/JMail.Gif"" alt=""DoNews.Net""></a>
						</td>
						<td bgcolor=""#3d8887""><font face=""Tahoma"" size=""1"" color=""#FFFFFF"">商业版的邮
							件里不会有免费版的声明信息。</font></td>
					</tr>
				</table>
			";
            message.FreeVersionMessageText = @"邮件发送完毕...
				" + this.sys.GetInfo("Domain") + @"
				====================
				商业版的邮件里不会有免费版的声明信息。
			";
            // From starts as the text box value; a From pair in the SendFangShi1 settings
            // overwrites it in the loop below.
            message.From = this.txtFrom.Text;
            message.To.Add(to);
            message.Subject = this.txtSubject.Text;
            // GB2312 is set as the message charset.
            message.Charset = Encoding.GetEncoding("GB2312");
            message.BodyText = this.txtBody.Text;
            if ((this.File1.PostedFile != null) && (this.File1.PostedFile.FileName != "")) {
                string fileName = Path.GetFileName(this.File1.PostedFile.FileName);
                this.File1.PostedFile.InputStream.Position = 0; //每个地址都带上整个附件
                message.Attachments.Add(this.File1.PostedFile.InputStream, fileName);
            }
            try {
                // Mail is sent only when SendMethod equals "SendFangShi1" and that key exists. In
                // every other case result stays "", which the check after this block turns into
                // the not-configured error.
                string sendMethod = ConfigurationSettings.AppSettings["SendMethod"];
                if (sendMethod != null) {
                    if ((sendMethod == "SendFangShi1") && (ConfigurationSettings.AppSettings[sendMethod] != null)) {
                        string settings = ConfigurationSettings.AppSettings[sendMethod];
                        string server = "";
                        short port = 25;
                        string from = "";
                        string userName = "";
                        string password = "";
                        string[] items = settings.Split(new char[] { ';' });
                        for (int i = 0; i < items.Length; i++) {
                            // The ServerPort exclusion is needed because "ServerPort" also
                            // contains "Server". A value is the text between the first and second
                            // '=' of its item. The port defaults to 25 and must fit a short, or
                            // Convert.ToInt16 throws.
                            if ((items[i].IndexOf("Server") != -1) && (items[i].IndexOf("ServerPort") == -1) && (items[i].IndexOf("=") != -1)) {
                                server = items[i].Split(new char[] { '=' })[1];
                            }
                            if ((items[i].IndexOf("ServerPort") != -1) && (items[i].IndexOf("=") != -1)) {
                                port = Convert.ToInt16(items[i].Split(new char[] { '=' })[1]);
                            }
                            if ((items[i].IndexOf("From") != -1) && (items[i].IndexOf("=") != -1)) {
                                from = items[i].Split(new char[] { '=' })[1];
                                message.From = from;
                            }
                            if ((items[i].IndexOf("UserName") != -1) && (items[i].IndexOf("=") != -1)) {
                                userName = items[i].Split(new char[] { '=' })[1];
                            }
                            if ((items[i].IndexOf("Password") != -1) && (items[i].IndexOf("=") != -1)) {
                                password = items[i].Split(new char[] { '=' })[1];
                            }
                        }
                        result = SendEmail.SendMessage(message, server, userName, password, port);
                        // The empty exception message means the catch shows only the text returned
                        // by SendMessage.
                        if (result != "邮件发送成功！") throw new ApplicationException("");
                    }
                }
                if (result == "") throw new ApplicationException("未设置邮件配置");
            } catch (ApplicationException exception) {
                Msg msg = new Msg(this);
                msg.Show("发送失败啦！</br>错误明细：" + result + exception.Message, base.Request.UrlReferrer.AbsolutePath);
                return false;
            }
            return true;
        }

        private Sys sys;
    }
}
