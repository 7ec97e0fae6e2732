/*
 * Builds a page of up to 30 configurable fields and fills them with one stored record, chosen
 * through a signed admin cookie. On the first request, Page_Load checks the cookie. ReadOne then
 * finds the user's name, and FormInitContacts reads that name's 30 field definitions from the
 * admin table. It hides the DivN wrapper of each unused field and shows at most one input control
 * for each used field. FormInit then loads the Dorralor row whose SN comes from the cookie and
 * copies its ContactN values only into controls left visible, so it must run after
 * FormInitContacts. All per-field controls are found by IDs built at run time, such as "Form7C",
 * so the markup IDs must follow that numbering.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.UI.WebControls.Adapters;

namespace dorralor
{
    public class UserQ : System.Web.UI.Page
    {
        protected Label LbTitle;
        /// <summary>
        /// Each field number N from 1 to 30 has the same seven-control group, LabelNA, FormNE,
        /// FormNC, FormND, FormNA, FormNB and LabelNB. FormInitContacts and FormInit reach these
        /// through FindControl by ID, not through these fields.
        /// </summary>
        protected Label Label1A;
        protected Label Form1E;
        protected DropDownList Form1C;
        protected CheckBoxList Form1D;
        protected TextBox Form1A;
        protected TextBox Form1B;
        protected Label Label1B;
        protected Label Label2A;
        protected Label Form2E;
        protected DropDownList Form2C;
        protected CheckBoxList Form2D;
        protected TextBox Form2A;
        protected TextBox Form2B;
        protected Label Label2B;
        protected Label Label3A;
        protected Label Form3E;
        protected DropDownList Form3C;
        protected CheckBoxList Form3D;
        protected TextBox Form3A;
        protected TextBox Form3B;
        protected Label Label3B;
        protected Label Label4A;
        protected Label Form4E;
        protected DropDownList Form4C;
        protected CheckBoxList Form4D;
        protected TextBox Form4A;
        protected TextBox Form4B;
        protected Label Label4B;
        protected Label Label5A;
        protected Label Form5E;
        protected DropDownList Form5C;
        protected CheckBoxList Form5D;
        protected TextBox Form5A;
        protected TextBox Form5B;
        protected Label Label5B;
        protected Label Label6A;
        protected Label Form6E;
        protected DropDownList Form6C;
        protected CheckBoxList Form6D;
        protected TextBox Form6A;
        protected TextBox Form6B;
        protected Label Label6B;
        protected Label Label7A;
        protected Label Form7E;
        protected DropDownList Form7C;
        protected CheckBoxList Form7D;
        protected TextBox Form7A;
        protected TextBox Form7B;
        protected Label Label7B;
        protected Label Label8A;
        protected Label Form8E;
        protected DropDownList Form8C;
        protected CheckBoxList Form8D;
        protected TextBox Form8A;
        protected TextBox Form8B;
        protected Label Label8B;
        protected Label Label9A;
        protected Label Form9E;
        protected DropDownList Form9C;
        protected CheckBoxList Form9D;
        protected TextBox Form9A;
        protected TextBox Form9B;
        protected Label Label9B;
        protected Label Label10A;
        protected Label Form10E;
        protected DropDownList Form10C;
        protected CheckBoxList Form10D;
        protected TextBox Form10A;
        protected TextBox Form10B;
        protected Label Label10B;
        protected Label Label11A;
        protected Label Form11E;
        protected DropDownList Form11C;
        protected CheckBoxList Form11D;
        protected TextBox Form11A;
        protected TextBox Form11B;
        protected Label Label11B;
        protected Label Label12A;
        protected Label Form12E;
        protected DropDownList Form12C;
        protected CheckBoxList Form12D;
        protected TextBox Form12A;
        protected TextBox Form12B;
        protected Label Label12B;
        protected Label Label13A;
        protected Label Form13E;
        protected DropDownList Form13C;
        protected CheckBoxList Form13D;
        protected TextBox Form13A;
        protected TextBox Form13B;
        protected Label Label13B;
        protected Label Label14A;
        protected Label Form14E;
        protected DropDownList Form14C;
        protected CheckBoxList Form14D;
        protected TextBox Form14A;
        protected TextBox Form14B;
        protected Label Label14B;
        protected Label Label15A;
        protected Label Form15E;
        protected DropDownList Form15C;
        protected CheckBoxList Form15D;
        protected TextBox Form15A;
        protected TextBox Form15B;
        protected Label Label15B;
        protected Label Label16A;
        protected Label Form16E;
        protected DropDownList Form16C;
        protected CheckBoxList Form16D;
        protected TextBox Form16A;
        protected TextBox Form16B;
        protected Label Label16B;
        protected Label Label17A;
        protected Label Form17E;
        protected DropDownList Form17C;
        protected CheckBoxList Form17D;
        protected TextBox Form17A;
        protected TextBox Form17B;
        protected Label Label17B;
        protected Label Label18A;
        protected Label Form18E;
        protected DropDownList Form18C;
        protected CheckBoxList Form18D;
        protected TextBox Form18A;
        protected TextBox Form18B;
        protected Label Label18B;
        protected Label Label19A;
        protected Label Form19E;
        protected DropDownList Form19C;
        protected CheckBoxList Form19D;
        protected TextBox Form19A;
        protected TextBox Form19B;
        protected Label Label19B;
        protected Label Label20A;
        protected Label Form20E;
        protected DropDownList Form20C;
        protected CheckBoxList Form20D;
        protected TextBox Form20A;
        protected TextBox Form20B;
        protected Label Label20B;
        protected Label Label21A;
        protected Label Form21E;
        protected DropDownList Form21C;
        protected CheckBoxList Form21D;
        protected TextBox Form21A;
        protected TextBox Form21B;
        protected Label Label21B;
        protected Label Label22A;
        protected Label Form22E;
        protected DropDownList Form22C;
        protected CheckBoxList Form22D;
        protected TextBox Form22A;
        protected TextBox Form22B;
        protected Label Label22B;
        protected Label Label23A;
        protected Label Form23E;
        protected DropDownList Form23C;
        protected CheckBoxList Form23D;
        protected TextBox Form23A;
        protected TextBox Form23B;
        protected Label Label23B;
        protected Label Label24A;
        protected Label Form24E;
        protected DropDownList Form24C;
        protected CheckBoxList Form24D;
        protected TextBox Form24A;
        protected TextBox Form24B;
        protected Label Label24B;
        protected Label Label25A;
        protected Label Form25E;
        protected DropDownList Form25C;
        protected CheckBoxList Form25D;
        protected TextBox Form25A;
        protected TextBox Form25B;
        protected Label Label25B;
        protected Label Label26A;
        protected Label Form26E;
        protected DropDownList Form26C;
        protected CheckBoxList Form26D;
        protected TextBox Form26A;
        protected TextBox Form26B;
        protected Label Label26B;
        protected Label Label27A;
        protected Label Form27E;
        protected DropDownList Form27C;
        protected CheckBoxList Form27D;
        protected TextBox Form27A;
        protected TextBox Form27B;
        protected Label Label27B;
        protected Label Label28A;
        protected Label Form28E;
        protected DropDownList Form28C;
        protected CheckBoxList Form28D;
        protected TextBox Form28A;
        protected TextBox Form28B;
        protected Label Label28B;
        protected Label Label29A;
        protected Label Form29E;
        protected DropDownList Form29C;
        protected CheckBoxList Form29D;
        protected TextBox Form29A;
        protected TextBox Form29B;
        protected Label Label29B;
        protected Label Label30A;
        protected Label Form30E;
        protected DropDownList Form30C;
        protected CheckBoxList Form30D;
        protected TextBox Form30A;
        protected TextBox Form30B;
        protected Label Label30B;
        protected Label Label32;
        /// <summary>
        /// Payment amount box, filled by FormInit from PayMoney, with a default of "15".
        /// </summary>
        protected TextBox TbPayMoney;
        protected Label Lbjfje;
        protected CheckBox CbIsShenHe;
        protected HtmlGenericControl ZdyInfo;
        /// <summary>
        /// Div1 to Div30 wrap the controls of fields 1 to 30. Hiding DivN hides the whole field,
        /// and FormInit skips it.
        /// </summary>
        protected HtmlGenericControl Div1;
        protected HtmlGenericControl Div2;
        protected HtmlGenericControl Div3;
        protected HtmlGenericControl Div4;
        protected HtmlGenericControl Div5;
        protected HtmlGenericControl Div6;
        protected HtmlGenericControl Div7;
        protected HtmlGenericControl Div8;
        protected HtmlGenericControl Div9;
        protected HtmlGenericControl Div10;
        protected HtmlGenericControl Div11;
        protected HtmlGenericControl Div12;
        protected HtmlGenericControl Div13;
        protected HtmlGenericControl Div14;
        protected HtmlGenericControl Div15;
        protected HtmlGenericControl Div16;
        protected HtmlGenericControl Div17;
        protected HtmlGenericControl Div18;
        protected HtmlGenericControl Div19;
        protected HtmlGenericControl Div20;
        protected HtmlGenericControl Div21;
        protected HtmlGenericControl Div22;
        protected HtmlGenericControl Div23;
        protected HtmlGenericControl Div24;
        protected HtmlGenericControl Div25;
        protected HtmlGenericControl Div26;
        protected HtmlGenericControl Div27;
        protected HtmlGenericControl Div28;
        protected HtmlGenericControl Div29;
        protected HtmlGenericControl Div30;
        protected HtmlGenericControl AdminInfo;
        protected HtmlGenericControl Div33;
        protected HtmlGenericControl Div34;
        protected HtmlGenericControl Div36;

        /// <summary>
        /// All loading happens only on the first request; postbacks skip it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // The cookie name is the forms-authentication cookie name with "Admin" appended,
                // so it is a different cookie from the plain forms-authentication one.
                string cookieName = FormsAuthentication.FormsCookieName + "Admin";
                // Any null result from Msg.Signed sends the user to login.aspx before anything is
                // read.
                HttpCookie cookie = Msg.Signed(Request.Cookies[cookieName]);
                if (cookie == null)
                {
                    // Response.Redirect(string) ends the response by default. The return stops the
                    // method if it does not.
                    Response.Redirect("login.aspx");
                    return;
                }



                // Order matters: ReadOne sets which controls are visible, and FormInit fills only
                // the visible ones.
                ReadOne(cookie["username"]);
                FormInit(cookie["SqlSN"]);


            }
        }
        /// <summary>
        /// Maps the cookie's username to the name column of [user]. It passes that name on to
        /// FormInitContacts, which is the only caller that sets up the fields.
        /// </summary>
        private void ReadOne(string username)
        {
            DAL dal = new DAL();
            // Doubling single quotes keeps the value inside the SQL string literal. A null
            // username becomes "", which matches only rows whose username is empty.
            string safeName = (username ?? "").Replace("'", "''");
            string sqlStr = "select name from [user] where username='" + safeName + "'";
            dal.FillDataTable(sqlStr,"user");
            // With no matching user row, FormInitContacts never runs. No field is then hidden or
            // set up, and FormInit fills whatever the markup left visible.
            if (dal.dt.Rows.Count > 0)
            {
                // Only the first column of the first row is used, so if usernames repeat, the
                // first row returned decides.
                string name = dal.dt.Rows[0][0].ToString();
                FormInitContacts(name);
            }

        }

        /// <summary>
        /// Reads the 30 field definitions stored for this name and sets each field's visibility,
        /// caption, note, options and default value.
        /// </summary>
        private void FormInitContacts(string name)
        {
            DAL dal = new DAL();
            // The lookup uses the display name from [user], not the login username, as the admin
            // username.
            string sqlstr = "select Contacts1,Contacts2,Contacts3,Contacts4,Contacts5,Contacts6, "
                + "Contacts7,Contacts8,Contacts9,Contacts10,Contacts11,Contacts12,Contacts13, "
                + "Contacts14,Contacts15,Contacts16,Contacts17,Contacts18,Contacts19,Contacts20, "
                + "Contacts21,Contacts22,Contacts23,Contacts24,Contacts25,Contacts26,Contacts27, "
                + "Contacts28,Contacts29,Contacts30 From admin"
                + " Where username='" + name.Replace("'", "''") + "'";
            
            
            dal.FillDataTable(sqlstr, "dorralor");
            // With no admin row, nothing is changed.
            if (dal.dt.Rows.Count > 0)
            {


                // Element k holds column Contacts(k+1). A DBNull column becomes "", which hides
                // that field.
                string[] sqlDs = new string[30] { dal.dt.Rows[0][0].ToString(),
                                          dal.dt.Rows[0][1].ToString(),
                                          dal.dt.Rows[0][2].ToString(),
                                          dal.dt.Rows[0][3].ToString(),
                                          dal.dt.Rows[0][4].ToString(),
                                          dal.dt.Rows[0][5].ToString(),
                                          dal.dt.Rows[0][6].ToString(),
                                          dal.dt.Rows[0][7].ToString(),
                                          dal.dt.Rows[0][8].ToString(),
                                          dal.dt.Rows[0][9].ToString(),
                                          dal.dt.Rows[0][10].ToString(),
                                          dal.dt.Rows[0][11].ToString(),
                                          dal.dt.Rows[0][12].ToString(),
                                          dal.dt.Rows[0][13].ToString(),
                                          dal.dt.Rows[0][14].ToString(),
                                          dal.dt.Rows[0][15].ToString(),
                                          dal.dt.Rows[0][16].ToString(),
                                          dal.dt.Rows[0][17].ToString(),
                                          dal.dt.Rows[0][18].ToString(),
                                          dal.dt.Rows[0][19].ToString(),
                                          dal.dt.Rows[0][20].ToString(),
                                          dal.dt.Rows[0][21].ToString(),
                                          dal.dt.Rows[0][22].ToString(),
                                          dal.dt.Rows[0][23].ToString(),
                                          dal.dt.Rows[0][24].ToString(),
                                          dal.dt.Rows[0][25].ToString(),
                                          dal.dt.Rows[0][26].ToString(),
                                          dal.dt.Rows[0][27].ToString(),
                                          dal.dt.Rows[0][28].ToString(),
                                          dal.dt.Rows[0][29].ToString() };

                string[] ss;
                for (int i = 1; i <= 30; i++)
                {
                    // A definition is split on '|': part 0 caption, part 1 control type, part 3
                    // enable flag, part 4 default, part 5 note, part 6 '&'-separated options. For
                    // example, "Sex|下拉菜单||1|M|pick|M&F" gives caption "Sex", a dropdown with items
                    // M and F, and M selected.
                    ss = sqlDs[i - 1].Split('|');

                    // The field is hidden when the caption is empty or part 3 has no "1" anywhere,
                    // so "10" also enables it. Short-circuit evaluation means part 3 is read only
                    // when the caption is present, and then at least four parts must exist.
                    if (ss[0] == "" || ss[3].IndexOf("1") == -1)
                    {
                        // Hiding the wrapper Div hides all of its children. In FormInit their
                        // Visible then reads false, so they get no stored values.
                        HtmlGenericControl ZdyInfo = (HtmlGenericControl)FindControl("Div" + i);
                        ZdyInfo.Visible = false;
                    }
                    else
                    {
                        // The local names do not match the control IDs. Form1A is the caption
                        // label LabelNA, Form1B is text box FormNA, Form1F is text box FormNB, and
                        // Form1E is label FormNE.
                        Label Form1A = (Label)FindControl("Label" + i + "A"); //信息A

                        // A full-width colon is appended to the caption.
                        Form1A.Text = ss[0] + "：";

                        DropDownList Form1C = (DropDownList)FindControl("Form" + i + "C"); //信息C
                        CheckBoxList Form1D = (CheckBoxList)FindControl("Form" + i + "D"); //信息D
                        TextBox Form1B = (TextBox)FindControl("Form" + i + "A"); //信息B
                        Label Form1E = (Label)FindControl("Form" + i + "E");//信息E
                        TextBox Form1F = (TextBox)FindControl("Form" + i + "B");//信息F

                        //初始化为空
                        Form1B.Visible = false;
                        // All five value controls are hidden and emptied first. Each type branch
                        // below then turns on only its own control, so an unknown type shows the
                        // caption and no input.
                        Form1B.Text = "";

                        Form1F.Visible = false;
                        Form1F.Text = "";

                        Form1C.Visible = false;
                        Form1C.SelectedIndex = -1;

                        Form1D.Visible = false;
                        Form1D.SelectedIndex = -1;

                        Form1E.Visible = false;
                        Form1E.Text = "";


                        //控制备注显示
                        if (ss[5] != "")
                        {
                            // The note is read for every enabled field, so a definition needs at
                            // least six parts. If part 5 is empty, LabelNB keeps its markup text.
                            Label Label1B = (Label)FindControl("Label" + i + "B");  //信息B
                            Label1B.Text = ss[5];
                        }

                        //控制下拉菜单
                        if (ss[1] == "下拉菜单")
                        {
                            // Dropdown type. The options are rebuilt from part 6, so each page
                            // load reflects the current definition.
                            Form1C = (DropDownList)FindControl("Form" + i + "C"); //信息C

                            Form1C.Items.Clear();
                            Form1C.Visible = true;
                            // Items.Add(string) sets both text and value to the option string. The
                            // FindByValue check below and the SelectedValue assignment in FormInit
                            // depend on that.
                            string[] s = ss[6].Split('&');
                            for (int j = 0; j < s.Length; j++)
                            {
                                Form1C.Items.Add(s[j]);
                            }

                            // The default is applied only when it equals an existing option, so a
                            // stale default leaves no selection instead of throwing.
                            if (ss[4] != "" && Form1C.Items.FindByValue(ss[4]) != null)
                                Form1C.SelectedValue = ss[4];
                        }

                        //控制复选框
                        if (ss[1] == "复选框")
                        {
                            // Checkbox type. Only the one option exactly equal to part 4 is
                            // checked as the default.
                            Form1D = (CheckBoxList)FindControl("Form" + i + "D"); //信息D

                            Form1D.Visible = true;
                            Form1D.Items.Clear();
                            string[] s = ss[6].Split('&');
                            for (int j = 0; j < s.Length; j++)
                            {
                                Form1D.Items.Add(s[j]);
                                if (ss[4] != "")
                                {
                                    if (s[j] == ss[4])
                                    {
                                        // Index j is the item just added, because the list was
                                        // cleared before the loop.
                                        Form1D.Items[j].Selected = true;
                                    }
                                }

                            }
                        }

                        //控制单行文本
                        if (ss[1] == "单行文本")
                        {
                            // Single-line type uses text box FormNA, with part 4 as its initial
                            // text.
                            Form1B = (TextBox)FindControl("Form" + i + "A"); //信息B
                            Form1B.Visible = true;
                            if (ss[4] != "")
                                Form1B.Text = ss[4];
                        }

                        //控制多行文本
                        if (ss[1] == "多行文本")
                        {
                            // Multi-line type uses label FormNE, so its value is only displayed,
                            // not edited.
                            Form1E = (Label)FindControl("Form" + i + "E");//信息E
                            Form1E.Visible = true;
                            if (ss[4] != "")
                                Form1E.Text = ss[4];
                        }
                        //控制富文本
                        if (ss[1] == "富文本")
                        {
                            // Rich-text type uses text box FormNB.
                            Form1F = (TextBox)FindControl("Form" + i + "B");//信息F
                            Form1F.Visible = true;
                            if (ss[4] != "")
                                Form1F.Text = ss[4];
                        }


                    }
                }


            }
        }
        /// <summary>
        /// Loads the Dorralor row for SN into the payment controls and into each visible field
        /// control. It raises a single notice if any stored value could not be matched to the
        /// current options.
        /// </summary>
        private void FormInit(string SN)
        {
            bool OK = true;
            // SN is escaped the same way as the username. A null SN becomes "".
            string sqlstr = "select * from Dorralor Where SN='" + (SN ?? "").Replace("'", "''") + "'";
            DAL dal = new DAL();
            dal.FillDataTable(sqlstr,"dorralor");
            // With no row, the page's own output is hidden and a Msg is shown with a
            // missing-parameter text and an execution-error title.
            if (dal.dt.Rows.Count <= 0)
            {
                this.Visible = false;
                Msg M = new Msg(this);
                M.Show("缺少参数|dorralorq.aspx?sn=","执行错误");
                return;
            }

            // "15" stays when PayMoney is empty or DBNull, since DBNull.ToString() gives "".
            TbPayMoney.Text = "15";
            if (dal.dt.Rows[0]["PayMoney"].ToString() != "")
                TbPayMoney.Text = dal.dt.Rows[0]["PayMoney"].ToString();
            Lbjfje.Text = dal.dt.Rows[0]["StrIsPaidMoney"].ToString();
            // Convert.ToBoolean accepts "True" or "False", which a bit column gives through
            // ToString. An empty value throws FormatException.
            CbIsShenHe.Checked = System.Convert.ToBoolean(dal.dt.Rows[0]["IsShenHe"].ToString());
            for (int i = 1; i <= 30; i++)
            {
                HtmlGenericControl Div1 = (HtmlGenericControl)FindControl("Div" + i);
                TextBox Form1A = (TextBox)FindControl("Form" + i + "A");   //信息A
                TextBox Form1F = (TextBox)FindControl("Form" + i + "B");   //信息F
                DropDownList Form1C = (DropDownList)FindControl("Form" + i + "C"); //信息C
                CheckBoxList Form1D = (CheckBoxList)FindControl("Form" + i + "D"); //信息D
                // Form1B and Form1E both refer to label FormNE, so a multi-line value is written
                // to it twice.
                Label Form1B = (Label)FindControl("Form" + i + "E"); //信息B
                Label Form1E = (Label)FindControl("Form" + i + "E"); //信息E
                // In ASP.NET, Visible reads false when any parent is hidden, so the controls of a
                // hidden Div are also skipped by their own checks.
                if (Div1.Visible == true)
                {
                    if (Form1A.Visible == true)
                    {
                        // Values come from columns Contact1 to Contact30 of Dorralor, singular,
                        // not the Contacts columns of admin.
                        Form1A.Text = dal.dt.Rows[0]["Contact" + i].ToString();
                    }
                    if (Form1F.Visible == true)
                    {
                        Form1F.Text = dal.dt.Rows[0]["Contact" + i].ToString();
                    }
                    if (Form1B.Visible == true)
                    {
                        Form1B.Text = dal.dt.Rows[0]["Contact" + i].ToString();
                    }
                    if (Form1C.Visible == true)
                    {
                        // Setting SelectedValue to a value missing from a filled list throws. That
                        // case sets OK to false, and the default chosen by FormInitContacts
                        // remains.
                        if (dal.dt.Rows[0]["Contact" + i] != null && dal.dt.Rows[0]["Contact" + i].ToString() != "")
                        {
                            try
                            {
                                Form1C.SelectedValue = dal.dt.Rows[0]["Contact" + i].ToString();
                            }
                            catch (Exception)
                            {
                                OK = false;
                            }
                        }
                    }
                    if (Form1D.Visible == true)
                    {
                        // Stored choices are separated by "<br>" and turned into '|' for
                        // splitting. For example, "A<br>B<br>" gives ["A","B",""].
                        string key = dal.dt.Rows[0]["Contact" + i].ToString().Replace("<br>", "|");
                        string[] s = key.Split('|');

                        int matched = 0;
                        for (int j = 0; j < Form1D.Items.Count; j++)
                        {
                            // The last piece is skipped, since a trailing "<br>" leaves it empty.
                            // A value such as "A" with no trailing "<br>" gives ["A"], so nothing
                            // is checked and no mismatch is counted.
                            for (int m = 0; m < s.Length - 1; m++)
                            {
                                if (Form1D.Items[j].Text == s[m])
                                {
                                    // Items are only checked here, never unchecked, so a default
                                    // checked by FormInitContacts stays checked alongside the
                                    // stored choices.
                                    Form1D.Items[j].Selected = true;
                                    matched++;
                                }
                            }

                        }

                        // For example, stored "A<br>C<br>" with options A and B gives 1 match
                        // against 2 expected pieces, so OK becomes false.
                        if (matched != s.Length - 1)
                            OK = false;
                    }

                }
            }
            // One combined notice is shown after all 30 fields, saying that reading finished and
            // some fields differ in meaning.
            if (OK == false)
            {
                Msg M = new Msg(this);
                M.Show("读取完毕，部分字段意义不同");
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches Page_Load to Load before base.OnInit runs, so the handler
        /// is in place before the Load event fires.
        /// </summary>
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
    }
}
