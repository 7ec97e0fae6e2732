/*
 * Serves an admin page for editing three groups of settings: the basic site details in the
 * X_SingleSheet row named Setup, the system options in the X_SysConfig row with ID 1, and the
 * payment options in that same row. Page_Load applies several lock-downs and fills the controls on
 * the first request. The "ot" query value then picks which panel is shown. Each save handler
 * builds an UPDATE from values passed through SqlText, runs it through the shared DAL, logs the
 * outcome under the forms-login name, shows a message and calls Sys.ReSetSysConfigCookie. The
 * province and city lists are filled from X_City through BindData.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace dorralor.admin
{
    public class site_info : System.Web.UI.Page
    {
        /// <summary>
        /// Shared data access object for the page's own queries and updates; BindData opens a
        /// separate DAL of its own.
        /// </summary>
        protected DAL myDB = new DAL();
        /// <summary>
        /// Assigned on every Load, so the click handlers that run after Load can rely on it.
        /// </summary>
        protected Msg MessageBox;

        protected TextBox tbSite_name;
        protected TextBox tbbanner;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Button btOK;
        protected Label lbMessage;
        protected TextBox tbMeta;
        protected TextBox tbUrl;
        protected Button BtnOk2;
        protected TextBox TbCloseInfo;
        protected TextBox tbemail;
        protected TextBox TbTel;
        protected TextBox TbAdress;
        protected DropDownList ddPro;
        protected DropDownList ddCity;
        protected TextBox FtbCopyRight;
        protected TextBox tbQq;
        /// <summary>
        /// DivSite, DivSys and DivPay are the three settings panels that the "ot" query value
        /// switches between.
        /// </summary>
        protected HtmlGenericControl DivSite;
        protected HtmlGenericControl DivSys;
        protected HtmlGenericControl DivPay;
        protected HtmlGenericControl print;
        protected TextBox TbCookieName;
        protected TextBox tbSingnUpInfo;
        protected TextBox tbDorralorText;
        protected CheckBox CbIsShenhe;
        protected DropDownList DdlPayType;
        protected Label LbPayDemoInfo;
        protected TextBox TbWangYinAccounts;
        protected TextBox TbWangYinMd5;
        protected TextBox TbCftAccounts;
        protected TextBox TbCftMd5;
        protected TextBox TbZfInfo;
        protected Button BtnSign;
        protected FreeTextBoxControls.FreeTextBox TbXy_Content;
        protected DropDownList DropDownList1;
        protected TextBox tbClassText;
        protected TextBox TbIndexUrl;
        protected TextBox TbNotice;
        protected DropDownList CbUnlockSignUp;
        protected DropDownList CbEmail;
        protected DropDownList CbKinescope;

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load and click handlers are
            // attached before those events fire.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.BtnSign.Click += new System.EventHandler(this.BtnSign_Click);
            this.ddPro.SelectedIndexChanged += new EventHandler(ddPro_SelectedIndexChanged);
            this.BtnOk2.Click += new EventHandler(BtnOk2_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            MessageBox = new Msg(this);
            // If either Sys.GetInfo result contains its marker string, the payment panel is hidden
            // and the payment inputs and sign button are disabled, on every request.
            if ((new Sys().GetInfo("YXCpW1LuntAYlZZ7Iu9ejQ3=").IndexOf("yuGWQpSkzjg=") != -1) || (new Sys().GetInfo("XSHiPj9IPuNFdyToDwiuXA3=").IndexOf("PdG1NEbdoEc=") != -1))
            {
                this.DivPay.Visible = false;
                this.CbIsShenhe.Enabled = false;
                this.TbWangYinAccounts.Enabled = false;
                this.TbZfInfo.Enabled = false;
                this.BtnSign.Enabled = false;
                this.TbWangYinMd5.Enabled = false;
            }

            // If the system-config cookie contains this marker, the save buttons and several
            // system fields are disabled. An alert then asks the admin to set their own
            // six-character site code in system settings.
            if (Sys.GetSysConfigCookie(this, "ASOSLEYIWO").IndexOf("99DD58BC0392895F71778CB0EBE6E2CE") != -1)
            {
                btOK.Enabled = false;
                BtnSign.Enabled = false;
                CbUnlockSignUp.Enabled = false;
                TbCloseInfo.Enabled = false;
                TbIndexUrl.Enabled = false;
                TbNotice.Enabled = false;
                CbKinescope.Enabled = false;
                Response.Write("<script language=javascript>alert('请在《系统设置》中设置您自己的网站认证码(长度6位)！')</script>");
            }


            // Filled only on the first request, so on postback the values the admin typed are kept
            // rather than overwritten from the database.
            if (!IsPostBack)
            {
                MessageBox = new Msg(this);
                //加载基本信息
                this.GetBaseInfo();
                //加载下拉框
                this.InitCity();
                //加载系统设置
                int id = 1;
                string strsql = "select * from [X_SysConfig] where ID=" + id;
                myDB.FillDataTable(strsql, "[X_SysConfig]");
                DataTable dt = myDB.dt;
                // With no ID 1 row, the system and payment controls stay at their markup defaults.
                if (dt.Rows.Count > 0)
                {
                    CbUnlockSignUp.SelectedValue = Convert.ToString(dt.Rows[0]["IsUnlockSign"]);
                    TbIndexUrl.Text = (string)dt.Rows[0]["IndexUrl"];
                    TbNotice.Text = (string)dt.Rows[0]["Notice"];
                    CbEmail.SelectedValue = Convert.ToString(dt.Rows[0]["IsUseEmail"]);
                    CbKinescope.SelectedValue = Convert.ToString(dt.Rows[0]["IsHaveKinescope"]);
                    TbCloseInfo.Text = (string)dt.Rows[0]["CloseInfo"];
                    tbSingnUpInfo.Text = (string)dt.Rows[0]["SingnUpInfo"];
                    // InitCity must have bound ddPro first; setting SelectedValue to a value that
                    // is not in the list throws.
                    ddPro.SelectedValue = (string)dt.Rows[0]["ChildSp"];
                    // Province items use the city name as their value, so the subquery looks up
                    // that name's ID and selects its child rows.
                    string strWhere = "where ParentID=(SELECT ID from [X_City] where CityName='" + SqlText(ddPro.SelectedValue) + "')";
                    this.BindData(ddCity, "CityName", "ID", strWhere);
                    // ddCity is rebound for the stored province first, so the stored city ID can
                    // be found among its items.
                    ddCity.SelectedValue = (string)dt.Rows[0]["ChildSpCity"];
                    // The direct cast needs IsNeedShenhe to come back as a boolean column.
                    CbIsShenhe.Checked = (bool)dt.Rows[0]["IsNeedShenhe"];
                    TbWangYinAccounts.Text = (string)dt.Rows[0]["WangYinAccounts"];//易宝账号
                    // The real key is never loaded into the box. BtnSign_Click compares against
                    // this same text to decide whether the stored key is kept.
                    TbWangYinMd5.Text = "CD5C6DA7C5CA4704A6A20731CCE5C9B8";//这里显示一个不存在的加密密码
                    TbXy_Content.Text = (string)dt.Rows[0]["dorralorxy"];//签协议协议
                    TbZfInfo.Text = (string)dt.Rows[0]["ZhifuInfo"];// 易宝相关信息
                    TbCookieName.Text = (string)dt.Rows[0]["CookiesName"];//Cookies 信息
                    tbDorralorText.Text = (string)dt.Rows[0]["zhuce_demo"];//报名协议
                    tbClassText.Text = (string)dt.Rows[0]["ChooseClass_demo"];//选择专业协议
                }
            }
            // When this Sys.GetInfo result contains its marker, the payment account and key boxes
            // are locked and the label explains the [pay] tag.
            if (new Sys().GetInfo("Qmkn6yLJfF1F7cN7qJQcng3=").IndexOf("/sV68ypPgOSDocqhVRDN7w==") != -1)
            {
                TbWangYinAccounts.Enabled = false;//易宝账号
                TbWangYinMd5.Enabled = false;//易宝密码
                LbPayDemoInfo.Text = "该标签[pay]为动态参数;请合理设置。";
            }


            // "ot" values 0, 1 and 2 show the site, system and payment panels in turn. A missing
            // or other value leaves the visibility set earlier or in the markup.
            if (base.Request["ot"] != null)
            {
                if (base.Request["ot"].ToString() == "0")
                {
                    DivSite.Visible = true;
                    DivSys.Visible = false;
                    DivPay.Visible = false;
                    this.print.Visible = false;
                }

                if (base.Request["ot"].ToString() == "1")
                {
                    DivSite.Visible = false;
                    DivSys.Visible = true;
                    this.print.Visible = false;
                    this.DivPay.Visible = false;
                }
                if (base.Request["ot"].ToString() == "2")
                {
                    DivSite.Visible = false;
                    DivSys.Visible = false;
                    this.print.Visible = false;
                    DivPay.Visible = true;
                }
            }
        }

        //加载网站基本信息的方法
        private void GetBaseInfo()
        {
            // Fills myDB's table and then reads the same query again through a reader. If several
            // rows match, the last one read wins; if none match, the boxes keep their current
            // text.
            string strsql2 = "select * from [X_SingleSheet] where SingleName = 'Setup'";
            myDB.FillDataTable(strsql2, "[X_SingleSheet]");
            myDB.ReadData(strsql2);
            OleDbDataReader dr = myDB.Reader;
            while (dr.Read())
            {
                tbSite_name.Text = dr["sitename"].ToString();
                tbbanner.Text = dr["siteban"].ToString();
                tbemail.Text = dr["sitemail"].ToString();
                FtbCopyRight.Text = dr["copyright"].ToString();
                tbMeta.Text = dr["keywords"].ToString();
                tbUrl.Text = dr["siteurl"].ToString();
                tbQq.Text = dr["qq"].ToString();
                TbTel.Text = dr["tel"].ToString();
                TbAdress.Text = dr["address"].ToString();
            }
            // Closes the reader so the DAL connection can be used for later commands in the same
            // request.
            dr.Close();
        }

        private string GetSealUser()
        {
            // The cast assumes forms authentication and throws InvalidCastException for any other
            // identity type. The login name is used as the user in Sys.WriteLog entries.
            System.Web.Security.FormsIdentity Id = (System.Web.Security.FormsIdentity)this.User.Identity;
            System.Web.Security.FormsAuthenticationTicket Ticket = Id.Ticket;
            return Id.Name;
        }

        //转义SQL字符串中的单引号
        private static string SqlText(string value)
        {
            // Null passes through unchanged.
            if (value == null)
            {
                return value;
            }
            // Doubles each single quote so the value stays inside its SQL string literal, e.g.
            // O'Neil becomes O''Neil.
            return value.Replace("'", "''");
        }
    
        //ok按钮
        private void btOK_Click(object sender, System.EventArgs e)
        {
            string Site_Name = SqlText(tbSite_name.Text.Trim());
            string Site_banner = SqlText(tbbanner.Text.Trim());
            string email = SqlText(tbemail.Text.Trim());
            string address = SqlText(TbAdress.Text.Trim());
            string qq = SqlText(tbQq.Text.Trim());
            string tel = SqlText(TbTel.Text.Trim());
            string CopyRight = SqlText(FtbCopyRight.Text);
            string meta = SqlText(tbMeta.Text);
            string url = SqlText(tbUrl.Text.Trim());
            string strsql = "update [X_SingleSheet] set sitename='" + Site_Name + "',siteban='" + Site_banner + "',";
            strsql += "qq='" + qq + "',sitemail='" + email + "',copyright='" + CopyRight + "',";
            strsql += "siteurl='" + url + "',tel='" + tel + "',address='" + address + "',keywords='" + meta + "' where SingleName='Setup'";
            try
            {
                myDB.ExecuteCmd(strsql);
                // Reloads the boxes from the database so they show what was actually stored.
                GetBaseInfo();
                Sys.WriteLog("其他", GetSealUser(), "更新系统基本信息", "基本信息更新了", true, DateTime.Now);
                new Msg(this).Show("更新基本信息成功！", "site_info.aspx");
            }
            catch (Exception err)
            {
                Sys.WriteLog("其他", GetSealUser(), "更新系统基本信息", "基本信息基本信息时出现错误", false, DateTime.Now);
                new Msg(this).Show("将网站信息更新入数据库失败！" + err.Message, "site_info.aspx");
            }
            // Runs after both success and failure, so the config cookie is rebuilt either way.
            Sys.ReSetSysConfigCookie(this);
        }

        //第二个ok按钮
        private void BtnOk2_Click(object sender, System.EventArgs e)
        {
            // The dropdown values must parse as booleans ("True"/"False"). Any other value throws
            // FormatException here, before the try block.
            bool IsUnlockSign = System.Convert.ToBoolean(CbUnlockSignUp.SelectedValue);
            bool IsEmail = System.Convert.ToBoolean(CbEmail.SelectedValue);
            bool IsKinescope = System.Convert.ToBoolean(CbKinescope.SelectedValue);
            string childSp = SqlText(ddPro.SelectedValue);
            string IndexUrl = SqlText(TbIndexUrl.Text.Trim());
            string cookieName = SqlText(TbCookieName.Text.Trim());
            string dorralorxy = SqlText(TbXy_Content.Text.Trim());
            string zhuce_demo = SqlText(tbDorralorText.Text.Trim());
            string ChooseClass_demo = SqlText(tbClassText.Text.Trim());
            string childSpcity = SqlText(ddCity.SelectedValue);
            string SingnUpInfo = SqlText(tbSingnUpInfo.Text.Trim());
            string CloseInfo = SqlText(TbCloseInfo.Text.Trim());
            string Notice = SqlText(TbNotice.Text.Trim());

            int id = 1;

            // The booleans are concatenated as the text True or False inside quotes. The update
            // always targets the ID 1 row read in Page_Load.
            string strsql3 = "update [X_SysConfig] set IsUnlockSign='" + IsUnlockSign + "',";
            strsql3 += "CloseInfo='" + CloseInfo + "',IsUseEmail='" + IsEmail + "',";
            strsql3 += "IsHaveKinescope='" + IsKinescope + "',SingnUpInfo='" + SingnUpInfo + "',ChildSp='" + childSp + "',";
            strsql3 += "ChildSpCity='" + childSpcity + "',zhuce_demo='" + zhuce_demo + "',";
            strsql3 += "IndexUrl='" + IndexUrl + "',Notice='" + Notice + "',";
            strsql3 += "ChooseClass_demo='" + ChooseClass_demo + "',CookiesName='" + cookieName + "',";
            strsql3 += "dorralorxy='" + dorralorxy + "' where ID=" + id;

            try
            {
                myDB.ExecuteCmd(strsql3);
                Sys.WriteLog("系统设置", GetSealUser(), "更新系统设置信息", "系统设置信息已经更新", true, DateTime.Now);
                MessageBox.Show("相关配置更新成功！", "site_info.aspx");
            }
            catch (Exception err)
            {
                Sys.WriteLog("系统设置", GetSealUser(), "更新系统设置信息", "更新系统设置信息出现错误", false, DateTime.Now);
                MessageBox.Show("相关配置更新失败！" + err.Message, "site_info.aspx");
            }
            Sys.ReSetSysConfigCookie(this);
        }

        //加载城市列表
        private void InitCity()
        {
            string strsql;
            //省
            strsql = "where ParentID<0";
            // Provinces are the rows with a negative ParentID and use the name as both text and
            // value. Cities use their numeric ID as the value.
            BindData(ddPro, "CityName", "CityName", strsql);
            //市
            strsql = "where ParentID=(SELECT ID from [X_City] where CityName='" + SqlText(ddPro.SelectedValue) + "')";
            // Uses the province that BindData selected first, so the city list matches what is
            // shown after load.
            BindData(ddCity, "CityName", "ID", strsql);
        }

        //改变省的时候加载市
        private void ddPro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-enables the list in case a previous province with no cities left it disabled.
            // BindData disables it again if this province also has none.
            this.ddCity.Enabled = true;
            string strsql = "where ParentID=(SELECT ID from [X_City] where CityName='" + SqlText(ddPro.SelectedValue) + "')";
            this.BindData(this.ddCity, "CityName", "ID", strsql);
        }

        //绑定城市数据
        private void BindData(DropDownList DL, string DText, string DVal, string strSql)
        {
            // Opens its own DAL from the DorraLorDB app setting instead of using the page's shared
            // myDB.
            string DBConnectionString = ConfigurationSettings.AppSettings["DorraLorDB"];
            DAL myDB = new DAL(DBConnectionString);
            // Builds "select <text>,<value> from [X_City]" and appends the caller's where clause
            // when it is not empty.
            string strsql = "select " + DText + "," + DVal + " from  [X_City] ";
            if (strSql != "")
            {
                strsql += strSql;
            }
            DataTable mydt = myDB.getDataTalbe(strsql, DVal);
            DL.DataSource = mydt;
            // With rows, the list is bound and the first item is selected.
            if (mydt.Rows.Count > 0)
            {
                DL.DataTextField = DText;
                DL.DataValueField = DVal;
                DL.DataBind();
                DL.SelectedIndex = 0;
                return;
            }
            // With no rows, the list is left holding one empty item and is disabled.
            DL.Items.Clear();
            DL.Items.Insert(0, "");
            DL.Enabled = false;
        }

        //签约易宝
        private void BtnSign_Click(object sender, System.EventArgs e)
        {
            bool IsNeedShenhe = this.CbIsShenhe.Checked;
            // The new key text is encrypted before storage. It is only written when the admin
            // typed something other than the text shown at load.
            string WangYinMd5 = MySecurity.EncryptSys(this.TbWangYinMd5.Text.Trim());//易宝MD5密钥
            string WangYinAccounts = SqlText(this.TbWangYinAccounts.Text.Trim());//易宝账号
            string ZhifuInfo = SqlText(this.TbZfInfo.Text.Trim());//易宝信息
            //保存--密码没有重填
            string sql1 = "update [X_SysConfig] set IsNeedShenhe='" + IsNeedShenhe + "',WangYinAccounts='" + WangYinAccounts + "',ZhifuInfo='" + ZhifuInfo + "' where ID=1";
            //保存--加密的密码
            string sql2 = "update [X_SysConfig] set IsNeedShenhe='" + IsNeedShenhe + "',WangYinMd5='" + WangYinMd5 + "',WangYinAccounts='" + WangYinAccounts + "',ZhifuInfo='" + ZhifuInfo + "' where ID=1";
            try
            {
                // If the box still holds the text set in Page_Load, sql1 runs and leaves the
                // stored WangYinMd5 untouched. Otherwise sql2 saves the newly encrypted key.
                if (this.TbWangYinMd5.Text.Trim() == "CD5C6DA7C5CA4704A6A20731CCE5C9B8")
                {
                    myDB.ExecuteCmd(sql1);
                }
                else
                {
                    myDB.ExecuteCmd(sql2);
                }
                // Reloads the basic-info boxes; the payment boxes are not refreshed here.
                GetBaseInfo();
                Sys.WriteLog("支付设置", GetSealUser(), "更新支付设置信息", "支付设置信息已经更新", true, DateTime.Now);
                this.MessageBox.Show("支付设置信息更新成功！", "site_info.aspx");
            }
            catch (Exception err)
            {
                Sys.WriteLog("支付设置", GetSealUser(), "更新支付设置信息", "更新支付设置信息出现错误", false, DateTime.Now);
                this.MessageBox.Show("支付设置更新失败！" + err.Message, "site_info.aspx");
            }
            // As in the other save handlers, the config cookie is reset whether or not the update
            // succeeded.
            Sys.ReSetSysConfigCookie(this);
        }

    }
}
