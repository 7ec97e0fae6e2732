/*
 * Runs the applicant login page. On the first request it fills the class list from open c_class
 * rows matching the "activite" config cookie value, shows the notice and two config texts, and
 * shows either the login form or the logged-in panel depending on whether the UserInfo cookie
 * exists. A login matches the name, the MD5 of the password and the selected class against
 * c_apply, writes the UserInfo cookie, and then either shows a welcome message or redirects to
 * returl. Logging out expires that cookie.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace dorralor
{
    public class UserCenter : PageBase
    {
        protected Label LbTitle;
        protected TextBox TbName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TbPass;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox Tb_check;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Label LbUserName;
        protected Label LbInfo;
        protected HyperLink HlDy;
        protected HyperLink HlKs;
        protected HyperLink HlMm;
        protected LinkButton LbtnLoginOut;
        protected HtmlGenericControl UserLoginDiv;
        protected DropDownList DdlClass;
        protected HtmlGenericControl d;
        protected Label Label2;
        protected Label Label1;
        protected HtmlGenericControl UserLoginSuccessDiv;
        protected HyperLink HpFindPsd;
        protected Label LbNotice;
        protected Button BtnLogin;
        protected Label LbDorralorText;
        protected Label LbClassText;
        /// <summary>
        /// Verification-code helper; Page_Load binds it to Label1, Label2 and Tb_check on every
        /// request, so it is ready before BtnLogin_Click calls Check on a postback.
        /// </summary>
        protected PanguYZM2 Yzm = new PanguYZM2();

        protected void Page_Load(object sender, EventArgs e)
        {
            //Yzm
            Yzm.StartWork(this, Label1, Label2, Tb_check);

            // Setup runs only on the first request, so a postback neither rebuilds the class list
            // nor issues a new code.
            if (!Page.IsPostBack)
            {
                Yzm.Creat();
                Sys.SetNotice(this, LbNotice);
                BulidClass();
                IsLogined();

                LbDorralorText.Text = Sys.GetSysConfigCookie(this, "dorralortext");
                LbClassText.Text = Sys.GetSysConfigCookie(this, "classtext");
            }
        }

        private void BulidClass()
        {
            // The config value goes through Sys.CheckSql before it is concatenated into the query.
            string strSql = "select classid,classname from c_class where openstate=1 and activity='" + Sys.CheckSql(Sys.GetSysConfigCookie(this, "activite")) + "'";
            DAL MyDB = new DAL();
            MyDB.FillDataTable(strSql, "mydb");

            DdlClass.Items.Clear();
            DataTable MyDt = MyDB.dt;
            if (MyDt.Rows.Count > 0)
            {
                for (int i = 0; i < MyDt.Rows.Count; i++)
                {
                    DdlClass.Items.Add(new ListItem(MyDt.Rows[i]["classname"].ToString(), MyDt.Rows[i]["classid"].ToString()));
                }
            }
            else
            {
                // With no open classes the list gets one placeholder item whose value is empty.
                // BtnLogin_Click's int.TryParse then fails on "" and classId stays 0, so the login
                // query ends with classid=0.
                DdlClass.Items.Add(new ListItem("暂未开放", ""));
            }
        }
        protected override void OnInit(EventArgs e)
        {
            // The handlers are attached before base.OnInit, so they are in place for the Load and
            // postback events.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.BtnLogin.Click += new EventHandler(this.BtnLogin_Click);
            this.LbtnLoginOut.Click += new EventHandler(LbtnLoginOut_Click);
            this.Load += new EventHandler(this.Page_Load);
        }

        private void IsLogined()
        {
            // Login state depends only on whether this cookie is present. Its name is the
            // forms-authentication cookie name plus "UserInfo", the same name that BtnLogin_Click
            // writes and LbtnLoginOut_Click expires.
            string strCookie = FormsAuthentication.FormsCookieName + "UserInfo";
            HttpCookie MyCookie = Request.Cookies[strCookie];

            if (MyCookie == null)
            {
                UserLoginSuccessDiv.Visible = false;
                UserLoginDiv.Visible = true;
            }
            else
            {
                UserLoginSuccessDiv.Visible = true;
                UserLoginDiv.Visible = false;

                // BtnLogin_Click encrypts only the name subkey, so it is decrypted here for
                // display.
                LbUserName.Text = MySecurity.DecryptSys(MyCookie["name"].ToString());
            }
        }

        private void LbtnLoginOut_Click(object sender, EventArgs e)
        {
            HttpCookie MyCookie;
            string strName = FormsAuthentication.FormsCookieName + "UserInfo";
            MyCookie = new HttpCookie(strName);
            // Sending a cookie with the same name, dated one day in the past, makes the browser
            // drop the stored one before the redirect.
            MyCookie.Expires = DateTime.Now.AddDays(-1);

            Response.Cookies.Add(MyCookie);
            Response.Redirect("Default.aspx");
        }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            // Both the field validators and Yzm.Check must pass. If either fails, the else branch
            // shows the verification-code message and issues a new code.
            if (Page.IsValid && Yzm.Check())
            {
                DAL MyDB = new DAL();


                string strName = Sys.CheckSql(TbName.Text.Trim());
                string strPass = new MySecurity().MD5(TbPass.Text);
                string m_Check = Tb_check.Text.Trim();
                int classId;
                // TryParse leaves classId at 0 when the selected value is empty or not a number.
                int.TryParse(this.DdlClass.SelectedValue, out classId);

                string strSql = "select identityid,head,name from c_apply where identityid='" + strName + "' and identitycode='" + strPass + "' and classid=" + classId;

                MyDB.ReadData(strSql);

                if (MyDB.Reader.Read())
                {
                    //创建Cookies
                    HttpCookie MyCookie = new HttpCookie(FormsAuthentication.FormsCookieName + "UserInfo");
                    MyCookie.Value = "";

                    //保存时长为30分钟
                    TimeSpan s = new TimeSpan(0, 0, 30, 0, 0);
                    MyCookie.Expires = System.DateTime.Now + s;

                    MyCookie["id"] = MyDB.Reader["identityid"].ToString();
                    MyCookie["ip"] = "10.10.10.10";
                    MyCookie["head"] = MyDB.Reader["head"].ToString();
                    MyCookie["name"] = MySecurity.EncryptSys(MyDB.Reader["name"].ToString());
                    Response.Cookies.Add(MyCookie);

                    if (Request["returl"] == null || !System.Text.RegularExpressions.Regex.IsMatch(Request["returl"], @"^(/(?!/)|[^/:?#\\\x00-\x20]+([/?#]|$))[^\\\x00-\x20]*$")) //returl 只接受本站地址
                    {
                        // When returl is absent or does not match the pattern, a welcome message
                        // pointing to UserCenter.aspx is shown and IsLogined refreshes the panels.
                        new Msg(this).Show("欢迎您，" + MyDB.Reader["name"].ToString(), "UserCenter.aspx");

                        IsLogined();
                    }
                    else
                        Response.Redirect(Request["returl"].ToString());
                }
                else
                {
                    new Msg(this).Show("个人信息不存在，您输入的登录名和密码不正确或该报名时段暂不开放！");
                }
            }
            else
            {
                new Msg(this).Show("您输入的验证码不正确！");
                // A fresh code is generated and the entry box is cleared, so the next attempt is
                // checked against the new code.
                Yzm.Creat();
                Tb_check.Text = "";
            }
        }
    }
}
