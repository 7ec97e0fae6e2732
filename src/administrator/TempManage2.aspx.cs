/*
 * Administrative page for listing, adding, editing, deleting and copying registration-form
 * templates, each stored as one row of ds_template. Page_Load chooses a mode from the "option"
 * query string: ADD or EDIT shows the edit panel and hides the grid, and any other value shows the
 * grid through FillDataGrid. Each row holds header fields plus thirty columns Form1 to Form30, and
 * each of those is a pipe-joined string of seven parts that map to the controls FormNA to FormNG.
 * FillTemp splits these strings into the controls, and BtnAdd_Click and BtnEdit_Click join them
 * back once CheckData passes. Templates whose ds_id is at or below the cs_edittemp value are left
 * out of the grid and offered in DDlTempOut as sources to copy from.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace dorralor.administrator
{
    public class TempManage2 : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load toggles these two panels so that only one of them is visible in each mode.
        /// </summary>
        protected HtmlGenericControl tempListDIV;
        protected HtmlGenericControl tempEditDIV;
        protected DataGrid DataGrid1;
        protected Button BtnAdd;
        protected Button BtnEdit;
        protected Label LbTmpName;
        protected TextBox TbTmpName;
        protected TextBox TbName;
        protected TextBox TbID;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected TextBox TbPic;
        protected TextBox TbPsd;
        protected DropDownList DdlIsFinal;
        protected Button BtnCheck;
        protected DropDownList DDlTempOut;
        protected Button BtnLoadTmp;
        /// <summary>
        /// Each group FormNA to FormNG, for N from 1 to 30, describes one form field: A, E, F and G
        /// are text boxes and B, C and D are drop-down lists. The IDs must keep exactly this
        /// pattern, because FillTemp and CheckData find the controls by building the ID string.
        /// </summary>
        protected TextBox Form11A;
        protected DropDownList Form11B;
        protected DropDownList Form11C;
        protected DropDownList Form11D;
        protected TextBox Form11E;
        protected TextBox Form11F;
        protected TextBox Form11G;
        protected TextBox Form12A;
        protected DropDownList Form12B;
        protected DropDownList Form12C;
        protected DropDownList Form12D;
        protected TextBox Form12E;
        protected TextBox Form12F;
        protected TextBox Form12G;
        protected TextBox Form13A;
        protected DropDownList Form13B;
        protected DropDownList Form13C;
        protected DropDownList Form13D;
        protected TextBox Form13E;
        protected TextBox Form13F;
        protected TextBox Form13G;
        protected TextBox Form14A;
        protected DropDownList Form14B;
        protected DropDownList Form14C;
        protected DropDownList Form14D;
        protected TextBox Form14E;
        protected TextBox Form14F;
        protected TextBox Form14G;
        protected TextBox Form15A;
        protected DropDownList Form15B;
        protected DropDownList Form15C;
        protected DropDownList Form15D;
        protected TextBox Form15E;
        protected TextBox Form15F;
        protected TextBox Form15G;
        protected TextBox Form16A;
        protected DropDownList Form16B;
        protected DropDownList Form16C;
        protected DropDownList Form16D;
        protected TextBox Form16E;
        protected TextBox Form16F;
        protected TextBox Form16G;
        protected TextBox Form17A;
        protected DropDownList Form17B;
        protected DropDownList Form17C;
        protected DropDownList Form17D;
        protected TextBox Form17E;
        protected TextBox Form17F;
        protected TextBox Form17G;
        protected TextBox Form18A;
        protected DropDownList Form18B;
        protected DropDownList Form18C;
        protected DropDownList Form18D;
        protected TextBox Form18E;
        protected TextBox Form18F;
        protected TextBox Form18G;
        protected TextBox Form19A;
        protected DropDownList Form19B;
        protected DropDownList Form19C;
        protected DropDownList Form19D;
        protected TextBox Form19E;
        protected TextBox Form19F;
        protected TextBox Form19G;
        protected TextBox Form20A;
        protected DropDownList Form20B;
        protected DropDownList Form20C;
        protected DropDownList Form20D;
        protected TextBox Form20E;
        protected TextBox Form20F;
        protected TextBox Form20G;
        protected TextBox Form21A;
        protected DropDownList Form21B;
        protected DropDownList Form21C;
        protected DropDownList Form21D;
        protected TextBox Form21E;
        protected TextBox Form21F;
        protected TextBox Form21G;
        protected TextBox Form22A;
        protected DropDownList Form22B;
        protected DropDownList Form22C;
        protected DropDownList Form22D;
        protected TextBox Form22E;
        protected TextBox Form22F;
        protected TextBox Form22G;
        protected TextBox Form23A;
        protected DropDownList Form23B;
        protected DropDownList Form23C;
        protected DropDownList Form23D;
        protected TextBox Form23E;
        protected TextBox Form23F;
        protected TextBox Form23G;
        protected TextBox Form24A;
        protected DropDownList Form24B;
        protected DropDownList Form24C;
        protected DropDownList Form24D;
        protected TextBox Form24E;
        protected TextBox Form24F;
        protected TextBox Form24G;
        protected TextBox Form25A;
        protected DropDownList Form25B;
        protected DropDownList Form25C;
        protected DropDownList Form25D;
        protected TextBox Form25E;
        protected TextBox Form25F;
        protected TextBox Form25G;
        protected TextBox Form26A;
        protected DropDownList Form26B;
        protected DropDownList Form26C;
        protected DropDownList Form26D;
        protected TextBox Form26E;
        protected TextBox Form26F;
        protected TextBox Form26G;
        protected TextBox Form27A;
        protected DropDownList Form27B;
        protected DropDownList Form27C;
        protected DropDownList Form27D;
        protected TextBox Form27E;
        protected TextBox Form27F;
        protected TextBox Form27G;
        protected TextBox Form28A;
        protected DropDownList Form28B;
        protected DropDownList Form28C;
        protected DropDownList Form28D;
        protected TextBox Form28E;
        protected TextBox Form28F;
        protected TextBox Form28G;
        protected TextBox Form29A;
        protected DropDownList Form29B;
        protected DropDownList Form29C;
        protected DropDownList Form29D;
        protected TextBox Form29E;
        protected TextBox Form29F;
        protected TextBox Form29G;
        protected TextBox Form30A;
        protected DropDownList Form30B;
        protected DropDownList Form30C;
        protected DropDownList Form30D;
        protected TextBox Form30E;
        protected TextBox Form30F;
        protected TextBox Form30G;
        /// <summary>
        /// Groups 1 to 10 are declared after groups 11 to 30. The order has no effect, because
        /// every lookup is by name.
        /// </summary>
        protected TextBox Form1A;
        protected DropDownList Form1B;
        protected DropDownList Form1C;
        protected DropDownList Form1D;
        protected TextBox Form1E;
        protected TextBox Form1F;
        protected TextBox Form1G;
        protected TextBox Form2A;
        protected DropDownList Form2B;
        protected DropDownList Form2C;
        protected DropDownList Form2D;
        protected TextBox Form2E;
        protected TextBox Form2F;
        protected TextBox Form2G;
        protected TextBox Form3A;
        protected DropDownList Form3B;
        protected DropDownList Form3C;
        protected DropDownList Form3D;
        protected TextBox Form3E;
        protected TextBox Form3F;
        protected TextBox Form3G;
        protected TextBox Form4A;
        protected DropDownList Form4B;
        protected DropDownList Form4C;
        protected DropDownList Form4D;
        protected TextBox Form4E;
        protected TextBox Form4F;
        protected TextBox Form4G;
        protected TextBox Form5A;
        protected DropDownList Form5B;
        protected DropDownList Form5C;
        protected DropDownList Form5D;
        protected TextBox Form5E;
        protected TextBox Form5F;
        protected TextBox Form5G;
        protected TextBox Form6A;
        protected DropDownList Form6B;
        protected DropDownList Form6C;
        protected DropDownList Form6D;
        protected TextBox Form6E;
        protected TextBox Form6F;
        protected TextBox Form6G;
        protected TextBox Form7A;
        protected DropDownList Form7B;
        protected DropDownList Form7C;
        protected DropDownList Form7D;
        protected TextBox Form7E;
        protected TextBox Form7F;
        protected TextBox Form7G;
        protected TextBox Form8A;
        protected DropDownList Form8B;
        protected DropDownList Form8C;
        protected DropDownList Form8D;
        protected TextBox Form8E;
        protected TextBox Form8F;
        protected TextBox Form8G;
        protected TextBox Form9A;
        protected DropDownList Form9B;
        protected DropDownList Form9C;
        protected DropDownList Form9D;
        protected TextBox Form9E;
        protected TextBox Form9F;
        protected TextBox Form9G;
        protected TextBox Form10A;
        protected DropDownList Form10B;
        protected DropDownList Form10C;
        protected DropDownList Form10D;
        protected TextBox Form10E;
        protected TextBox Form10F;
        protected TextBox Form10G;
        /// <summary>
        /// TbMobie is read from and written to the ds_Mobie column.
        /// </summary>
        protected TextBox TbEmail;
        protected Label Label4;
        protected TextBox TbMobie;
        protected Label Label5;
        protected TextBox TbTel;
        protected Label Label6;
        protected TextBox TbQq;
        protected Label Label7;
        protected TextBox TbCity;
        protected Label Label8;
        /// <summary>
        /// BtnCacel and BtnCecal2 are both wired to BtnCecal_Click, so either cancel button returns
        /// to the list.
        /// </summary>
        protected Button BtnCacel;
        protected Button BtnAdd2;
        protected Button BtnEdit2;
        protected Button BtnCecal2;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected ValidationSummary ValidationSummary1;
        /// <summary>
        /// Page_Load assigns this on every request, including postbacks. The grid's delete handler
        /// uses it, while the other handlers build their own Msg.
        /// </summary>
        protected Msg MessageBox;

        /// <summary>
        /// All setup runs only on the first GET request. On postbacks the controls keep their state
        /// through view state, and only the wired event handlers act.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created before the IsPostBack check, so it is already set when DataGrid1_ItemCommand
            // runs during a postback.
            MessageBox = new Msg(this.Page);
            if (!IsPostBack)
            {
                // j is the upper limit on the total number of templates. A null value converts to
                // 0, which makes the ADD check below refuse every add. A non-numeric string makes
                // Convert.ToInt32 throw a FormatException.
                int j = Convert.ToInt32(Sys.GetSysConfigCookie(this, "cs_formcount"));

                // The comparison is case-sensitive, so "add" or "edit" falls through to the list
                // mode.
                if (Request.QueryString["option"] == "ADD")
                {
                    string sql = "select * from ds_template";

                    DAL dal_fx = new DAL();
                    // Counts every template, including those at or below cs_edittemp that the grid
                    // hides.
                    dal_fx.FillDataTable(sql, "ds_template");

                    // For example, with j = 10 and ten rows present, 10 >= 10 holds and the add
                    // form is never shown.
                    if (dal_fx.dt.Rows.Count >= j)
                    {
                        new Msg(this).Show("最多支持" + j + "种登记表中，删除不需要的登记表类型再来添加", javascript.back);
                        // Returns before either panel is switched, so the panels keep their markup
                        // defaults.
                        return;
                    }

                    tempListDIV.Visible = false;
                    tempEditDIV.Visible = true;
                    // Hiding both edit buttons leaves only the two add buttons able to submit in
                    // this mode.
                    BtnEdit.Visible = false;
                    BtnEdit2.Visible = false;
                    LbTmpName.Text = "添加新参阅登记表模板";
                    // Fills the copy-source list so the new template can start from an existing
                    // one.
                    Fillddl();
                }
                else if (Request.QueryString["option"] == "EDIT")
                {
                    // FillTemp is called with an empty mode just below, and it overwrites this
                    // label with the template's own name.
                    LbTmpName.Text = "编辑参阅登记表模板";
                    tempListDIV.Visible = false;
                    tempEditDIV.Visible = true;

                    // Hiding both add buttons leaves only the two edit buttons able to submit in
                    // this mode.
                    BtnAdd.Visible = false;
                    BtnAdd2.Visible = false;

                    // The id parameter must be present and numeric. If it is missing, ToString
                    // throws a NullReferenceException, and if it is not a number, int.Parse inside
                    // FillTemp throws.
                    FillTemp(Request.QueryString["id"].ToString(), "");
                    Fillddl();
                }
                else
                {

                    // Any option other than ADD or EDIT, or no option at all, shows the template
                    // grid.
                    tempListDIV.Visible = true;
                    tempEditDIV.Visible = false;


                    FillDataGrid();
                }

            }
        }

        #region 模板列表

        /// <summary>
        /// Binds the grid to the templates with ds_id greater than cs_edittemp, in ascending order.
        /// For example, with cs_edittemp = 3, templates 1 to 3 are hidden and 4 onward are listed.
        /// </summary>
        private void FillDataGrid()
        {
            int temp = Convert.ToInt32(Sys.GetSysConfigCookie(this, "cs_edittemp"));

            DAL dal_2 = new DAL();
            // temp is an int, so only digits are concatenated into the query.
            string sql_2 = "select * from ds_template where ds_id>" + temp + " order by ds_id asc";

            dal_2.FillDataSet(sql_2, "ds_template");


            this.DataGrid1.DataSource = dal_2.ds.Tables["ds_template"];


            // Cache is shared by the whole application, so each listing replaces the table stored
            // under list_tmp for every user.
            Cache["list_tmp"] = dal_2.ds.Tables["ds_template"];

            this.DataGrid1.DataBind();

            // Clears any grid selection after rebinding.
            DataGrid1.SelectedIndex = -1;


        }

        #endregion

        #region 填充下拉列表

        /// <summary>
        /// Fills DDlTempOut with the templates that FillDataGrid leaves out, those with ds_id at or
        /// below cs_edittemp, so they serve as copy sources.
        /// </summary>
        private void Fillddl()
        {
            int temp = Convert.ToInt32(Sys.GetSysConfigCookie(this, "cs_edittemp"));
            // Clearing first stops repeated calls from adding duplicate items.
            DDlTempOut.Items.Clear();

            string sql_2 = "select * from ds_template where ds_id <=" + temp + " order by ds_id asc";

            DAL d_d2 = new DAL();
            d_d2.FillDataTable(sql_2, "ds_template");
            int d_d2_count = d_d2.dt.Rows.Count;

            if (d_d2_count > 0)
            {
                // The prompt item carries the value "abcdefg", which BtnLoadTmp_Click checks so
                // that choosing the prompt loads nothing. The empty-list item below uses the same
                // value for the same reason.
                DDlTempOut.Items.Add(new ListItem("选择模板复制", "abcdefg"));
                for (int i = 0; i < d_d2_count; i++)
                {

                    // The item text is the template name, and the value is ds_id, which FillTemp
                    // later parses as an int.
                    DDlTempOut.Items.Add(new ListItem(d_d2.dt.Rows[i]["ds_tmpname"].ToString(), d_d2.dt.Rows[i]["ds_id"].ToString()));

                }
            }
            else
            {
                DDlTempOut.Items.Add(new ListItem("无登记表模板可复制", "abcdefg"));
            }


        }

        #endregion

        #region 填充待修改的模板

        /// <summary>
        /// Loads one template row into the edit controls. It always reads Rows[0], so an id with no
        /// matching row throws an IndexOutOfRangeException. When mode is "no", the name, display
        /// name, final flag and ID are skipped, which lets a copy keep the identity values already
        /// typed for the new template while taking over the contact and field settings.
        /// </summary>
        private void FillTemp(string templateId, string mode)
        {

            // int.Parse throws on a non-numeric id before the query is built.
            string sql = " select *  from ds_template where ds_id=" + int.Parse(templateId) + "";

            DAL dal = new DAL();
            dal.FillDataTable(sql, "ds_template");



            if (mode != "no")
            {
                TbTmpName.Text = dal.dt.Rows[0]["ds_tmpname"].ToString();
                LbTmpName.Text = "修改登记表模板：" + dal.dt.Rows[0]["ds_tmpname1"].ToString();
                TbName.Text = dal.dt.Rows[0]["ds_tmpname1"].ToString();
                // Setting SelectedValue to a value that is not among the list items causes ASP.NET
                // to throw, so the stored ds_isfinal must match one of DdlIsFinal's values.
                DdlIsFinal.SelectedValue = dal.dt.Rows[0]["ds_isfinal"].ToString();
                TbID.Text = dal.dt.Rows[0]["ds_id"].ToString();
            }

            // The contact, password and picture fields are copied in both modes.
            TbCity.Text = dal.dt.Rows[0]["ds_city"].ToString();

            TbEmail.Text = dal.dt.Rows[0]["ds_email"].ToString();
            TbMobie.Text = dal.dt.Rows[0]["ds_Mobie"].ToString();
            TbQq.Text = dal.dt.Rows[0]["ds_qq"].ToString();
            TbTel.Text = dal.dt.Rows[0]["ds_tel"].ToString();

            TbPsd.Text = dal.dt.Rows[0]["ds_psd"].ToString();
            TbPic.Text = dal.dt.Rows[0]["ds_pic"].ToString();

            // The bounds 1 and 30 must match both the Form1 to Form30 columns and the thirty
            // control groups.
            for (int i = 1; i <= 30; i++)
            {
                TextBox TxT = (TextBox)this.FindControl("Form" + i + "A");
                // For example, "Phone|v1|v2|v3|e|f|g" splits into seven parts that go to A, B, C,
                // D, E, F and G in that order. Fewer than seven parts throws an
                // IndexOutOfRangeException, any parts after the seventh are ignored, and a "|"
                // typed into a text box shifts every later part.
                string[] temparry = dal.dt.Rows[0]["Form" + i].ToString().Split('|');
                TxT.Text = temparry[0];

                DropDownList DdlA = (DropDownList)this.FindControl("Form" + i + "B");
                // Each drop-down has the same rule as DdlIsFinal: the stored part must be one of
                // its item values.
                DdlA.SelectedValue = temparry[1];
                DropDownList DdlB = (DropDownList)this.FindControl("Form" + i + "C");
                DdlB.SelectedValue = temparry[2];
                DropDownList DdlC = (DropDownList)this.FindControl("Form" + i + "D");
                DdlC.SelectedValue = temparry[3];

                TextBox TxT2 = (TextBox)this.FindControl("Form" + i + "E");
                TxT2.Text = temparry[4];
                TextBox TxT3 = (TextBox)this.FindControl("Form" + i + "F");
                TxT3.Text = temparry[5];
                TextBox TxT4 = (TextBox)this.FindControl("Form" + i + "G");
                TxT4.Text = temparry[6];


            }


        }
        #endregion

        /// <summary>
        /// Attaches the event handlers before base.OnInit runs, so they are in place before the
        /// load and postback events are raised.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Each of add, edit and cancel has two buttons that share one handler. The Load event is
        /// also hooked to Page_Load here.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGrid1.ItemCommand += new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.DataGrid1.ItemDataBound += new DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.BtnLoadTmp.Click += new EventHandler(this.BtnLoadTmp_Click);
            this.BtnAdd2.Click += new EventHandler(this.BtnAdd_Click);
            this.BtnEdit2.Click += new EventHandler(this.BtnEdit_Click);
            this.BtnCecal2.Click += new EventHandler(this.BtnCecal_Click);
            this.BtnCheck.Click += new EventHandler(this.BtnCheck_Click);
            this.BtnAdd.Click += new EventHandler(this.BtnAdd_Click);
            this.BtnEdit.Click += new EventHandler(this.BtnEdit_Click);
            this.BtnCacel.Click += new EventHandler(this.BtnCecal_Click);
            this.Load += new EventHandler(this.Page_Load);
        }

        #region 数据库操作
        /// <summary>
        /// Handles the grid's row commands. Cells[0] must hold the template ID and Cells[1] its
        /// name, so these indexes depend on the grid's column layout.
        /// </summary>
        private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            DAL cmd = new DAL();

            if (e.CommandName == "Delete")
            {
                // int.Parse throws if the first cell holds anything other than an integer.
                int id = int.Parse(e.Item.Cells[0].Text);
                // Any ds_dorralor row whose ds_sheng equals this template ID counts as an entry
                // that uses the template.
                string sql2 = "select * from ds_dorralor where ds_sheng=" + id;

                DataTable dt2 = cmd.getDataTalbe(sql2, "ds_dorralor");

                // A single referencing row is enough to refuse the delete.
                if (dt2.Rows.Count > 0)
                {
                    MessageBox.Show("该模板已有报名信息，不可删除！", javascript.back);
                }
                else
                {
                    // The finally block rebinds the grid whether the delete succeeded or threw.
                    try
                    {
                        string dstr = "delete from ds_template where ds_id=" + id;

                        DAL cmd2 = new DAL();
                        cmd2.ExecuteCmd(dstr);

                        // The log entry is written only after ExecuteCmd returns without an
                        // exception.
                        Sys.WriteLog("登记表管理", Sys.getAdminName(this), "删除登记表模板", e.Item.Cells[1].Text + "[模板ID：" + e.Item.Cells[0].Text + "]" + "！", true, DateTime.Now);

                        MessageBox.Show("登记表模板删除成功！", javascript.back);
                    }
                    catch (Exception ex)
                    {

                        // Shows the exception's own message instead of the success text.
                        MessageBox.Show(ex.Message);

                    }
                    finally
                    {
                        FillDataGrid();
                    }
                }

            }

            // These two checks are independent ifs, and a single command name matches at most one
            // of them.
            if (e.CommandName == "Edit")
            {

                String temp = e.Item.Cells[0].Text;

                // Redirecting turns the edit into a fresh GET request, so Page_Load takes the EDIT
                // branch and fills the form from the database.
                Response.Redirect("TempManage2.aspx?option=EDIT&id=" + temp);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCecal_Click(object sender, EventArgs e)
        {
            // Redirecting without a query string makes Page_Load show the list mode.
            Response.Redirect("TempManage2.aspx");

        }
        /// <summary>
        /// Saves the edited template. CheckData must pass first, then the whole row is rewritten
        /// from the controls.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (CheckData() == false)
                return;


            // The original ID comes from the query string, while TbID may hold a different value.
            // The update below writes TbID's value into ds_id, so it can renumber the template.
            string strid = Sys.TrueSql(Request.QueryString["id"].ToString());


            // Joins the seven parts with "|" in the same order that FillTemp splits them.
            string form1 = Form1A.Text + "|" + Form1B.SelectedValue + "|" + Form1C.SelectedValue + "|" + Form1D.SelectedValue + "|" + Form1E.Text + "|" + Form1F.Text + "|" + Form1G.Text + "";
            string form2 = Form2A.Text + "|" + Form2B.SelectedValue + "|" + Form2C.SelectedValue + "|" + Form2D.SelectedValue + "|" + Form2E.Text + "|" + Form2F.Text + "|" + Form2G.Text + "";
            string form3 = Form3A.Text + "|" + Form3B.SelectedValue + "|" + Form3C.SelectedValue + "|" + Form3D.SelectedValue + "|" + Form3E.Text + "|" + Form3F.Text + "|" + Form3G.Text + "";
            string form4 = Form4A.Text + "|" + Form4B.SelectedValue + "|" + Form4C.SelectedValue + "|" + Form4D.SelectedValue + "|" + Form4E.Text + "|" + Form4F.Text + "|" + Form4G.Text + "";
            string form5 = Form5A.Text + "|" + Form5B.SelectedValue + "|" + Form5C.SelectedValue + "|" + Form5D.SelectedValue + "|" + Form5E.Text + "|" + Form5F.Text + "|" + Form5G.Text + "";
            string form6 = Form6A.Text + "|" + Form6B.SelectedValue + "|" + Form6C.SelectedValue + "|" + Form6D.SelectedValue + "|" + Form6E.Text + "|" + Form6F.Text + "|" + Form6G.Text + "";
            string form7 = Form7A.Text + "|" + Form7B.SelectedValue + "|" + Form7C.SelectedValue + "|" + Form7D.SelectedValue + "|" + Form7E.Text + "|" + Form7F.Text + "|" + Form7G.Text + "";
            string form8 = Form8A.Text + "|" + Form8B.SelectedValue + "|" + Form8C.SelectedValue + "|" + Form8D.SelectedValue + "|" + Form8E.Text + "|" + Form8F.Text + "|" + Form8G.Text + "";
            string form9 = Form9A.Text + "|" + Form9B.SelectedValue + "|" + Form9C.SelectedValue + "|" + Form9D.SelectedValue + "|" + Form9E.Text + "|" + Form9F.Text + "|" + Form9G.Text + "";
            string form10 = Form10A.Text + "|" + Form10B.SelectedValue + "|" + Form10C.SelectedValue + "|" + Form10D.SelectedValue + "|" + Form10E.Text + "|" + Form10F.Text + "|" + Form10G.Text + "";

            string form11 = Form11A.Text + "|" + Form11B.SelectedValue + "|" + Form11C.SelectedValue + "|" + Form11D.SelectedValue + "|" + Form11E.Text + "|" + Form11F.Text + "|" + Form11G.Text + "";
            string form12 = Form12A.Text + "|" + Form12B.SelectedValue + "|" + Form12C.SelectedValue + "|" + Form12D.SelectedValue + "|" + Form12E.Text + "|" + Form12F.Text + "|" + Form12G.Text + "";
            string form13 = Form13A.Text + "|" + Form13B.SelectedValue + "|" + Form13C.SelectedValue + "|" + Form13D.SelectedValue + "|" + Form13E.Text + "|" + Form13F.Text + "|" + Form13G.Text + "";
            string form14 = Form14A.Text + "|" + Form14B.SelectedValue + "|" + Form14C.SelectedValue + "|" + Form14D.SelectedValue + "|" + Form14E.Text + "|" + Form14F.Text + "|" + Form14G.Text + "";
            string form15 = Form15A.Text + "|" + Form15B.SelectedValue + "|" + Form15C.SelectedValue + "|" + Form15D.SelectedValue + "|" + Form15E.Text + "|" + Form15F.Text + "|" + Form15G.Text + "";
            string form16 = Form16A.Text + "|" + Form16B.SelectedValue + "|" + Form16C.SelectedValue + "|" + Form16D.SelectedValue + "|" + Form16E.Text + "|" + Form16F.Text + "|" + Form16G.Text + "";
            string form17 = Form17A.Text + "|" + Form17B.SelectedValue + "|" + Form17C.SelectedValue + "|" + Form17D.SelectedValue + "|" + Form17E.Text + "|" + Form17F.Text + "|" + Form17G.Text + "";
            string form18 = Form18A.Text + "|" + Form18B.SelectedValue + "|" + Form18C.SelectedValue + "|" + Form18D.SelectedValue + "|" + Form18E.Text + "|" + Form18F.Text + "|" + Form18G.Text + "";
            string form19 = Form19A.Text + "|" + Form19B.SelectedValue + "|" + Form19C.SelectedValue + "|" + Form19D.SelectedValue + "|" + Form19E.Text + "|" + Form19F.Text + "|" + Form19G.Text + "";
            string form20 = Form20A.Text + "|" + Form20B.SelectedValue + "|" + Form20C.SelectedValue + "|" + Form20D.SelectedValue + "|" + Form20E.Text + "|" + Form20F.Text + "|" + Form20G.Text + "";

            string form21 = Form21A.Text + "|" + Form21B.SelectedValue + "|" + Form21C.SelectedValue + "|" + Form21D.SelectedValue + "|" + Form21E.Text + "|" + Form21F.Text + "|" + Form21G.Text + "";
            string form22 = Form22A.Text + "|" + Form22B.SelectedValue + "|" + Form22C.SelectedValue + "|" + Form22D.SelectedValue + "|" + Form22E.Text + "|" + Form22F.Text + "|" + Form22G.Text + "";
            string form23 = Form23A.Text + "|" + Form23B.SelectedValue + "|" + Form23C.SelectedValue + "|" + Form23D.SelectedValue + "|" + Form23E.Text + "|" + Form23F.Text + "|" + Form23G.Text + "";
            string form24 = Form24A.Text + "|" + Form24B.SelectedValue + "|" + Form24C.SelectedValue + "|" + Form24D.SelectedValue + "|" + Form24E.Text + "|" + Form24F.Text + "|" + Form24G.Text + "";
            string form25 = Form25A.Text + "|" + Form25B.SelectedValue + "|" + Form25C.SelectedValue + "|" + Form25D.SelectedValue + "|" + Form25E.Text + "|" + Form25F.Text + "|" + Form25G.Text + "";
            string form26 = Form26A.Text + "|" + Form26B.SelectedValue + "|" + Form26C.SelectedValue + "|" + Form26D.SelectedValue + "|" + Form26E.Text + "|" + Form26F.Text + "|" + Form26G.Text + "";
            string form27 = Form27A.Text + "|" + Form27B.SelectedValue + "|" + Form27C.SelectedValue + "|" + Form27D.SelectedValue + "|" + Form27E.Text + "|" + Form27F.Text + "|" + Form27G.Text + "";
            string form28 = Form28A.Text + "|" + Form28B.SelectedValue + "|" + Form28C.SelectedValue + "|" + Form28D.SelectedValue + "|" + Form28E.Text + "|" + Form28F.Text + "|" + Form28G.Text + "";
            string form29 = Form29A.Text + "|" + Form29B.SelectedValue + "|" + Form29C.SelectedValue + "|" + Form29D.SelectedValue + "|" + Form29E.Text + "|" + Form29F.Text + "|" + Form29G.Text + "";
            string form30 = Form30A.Text + "|" + Form30B.SelectedValue + "|" + Form30C.SelectedValue + "|" + Form30D.SelectedValue + "|" + Form30E.Text + "|" + Form30F.Text + "|" + Form30G.Text + "";

            // These values are trimmed before saving, but TbName below is saved as typed.
            string tmpname = this.TbTmpName.Text.Trim();
            string id = this.TbID.Text.Trim();
            string pic = this.TbPic.Text.Trim();
            string psd = this.TbPsd.Text.Trim();

            string tmpname1 = this.TbName.Text;

            string city = this.TbCity.Text.Trim();
            string email = this.TbEmail.Text.Trim();
            string mobile = this.TbMobie.Text.Trim();
            string qq = this.TbQq.Text.Trim();
            string tel = this.TbTel.Text.Trim();

            // Both IDs are placed into the SQL without quotes, so each must first parse as an int.
            if (!IsNumber(id) || !IsNumber(strid))
            {
                new Msg(this).Show("模板ID必须为数字");
                return;
            }

            // The SET clause writes the new id into ds_id, while the WHERE clause matches the old
            // strid.
            string sql = "update ds_template set ds_tmpname='" + SqlText(tmpname) + "',ds_tmpname1='" + SqlText(tmpname1) + "',ds_id=" + id + ", ds_pic='" + SqlText(pic) + "',ds_psd='" + SqlText(psd) + "'," +
                        "ds_email='" + SqlText(email) + "',ds_tel='" + SqlText(tel) + "',ds_qq='" + SqlText(qq) + "',ds_Mobie='" + SqlText(mobile) + "',ds_city='" + SqlText(city) + "'," +
            "Form1='" + SqlText(form1) + "',Form2='" + SqlText(form2) + "',Form3='" + SqlText(form3) + "',Form4='" + SqlText(form4) + "',Form5='" + SqlText(form5) + "'," +
                        "Form6='" + SqlText(form6) + "',Form7='" + SqlText(form7) + "',Form8='" + SqlText(form8) + "',Form9='" + SqlText(form9) + "',Form10='" + SqlText(form10) + "'," +

                         "Form11='" + SqlText(form11) + "',Form12='" + SqlText(form12) + "',Form13='" + SqlText(form13) + "',Form14='" + SqlText(form14) + "',Form15='" + SqlText(form15) + "'," +
                        "Form16='" + SqlText(form16) + "',Form17='" + SqlText(form17) + "',Form18='" + SqlText(form18) + "',Form19='" + SqlText(form19) + "',Form20='" + SqlText(form20) + "'," +

                          "Form21='" + SqlText(form21) + "',Form22='" + SqlText(form22) + "',Form23='" + SqlText(form23) + "',Form24='" + SqlText(form24) + "',Form25='" + SqlText(form25) + "'," +
                        "Form26='" + SqlText(form26) + "',Form27='" + SqlText(form27) + "',Form28='" + SqlText(form28) + "',Form29='" + SqlText(form29) + "'," +

                        "ds_isfinal='" + SqlText(DdlIsFinal.SelectedValue) + "',Form30='" + SqlText(form30) + "' where ds_id=" + strid + "";

            // No try block surrounds this call, so a database error propagates out of the handler.
            DAL cmd = new DAL();
            cmd.ExecuteCmd(sql);


            // The log records the name together with the original ID from the query string.
            Sys.WriteLog("登记表管理", Sys.getAdminName(this), "修改登记表模板", tmpname + "[模板ID：" + strid + "]", true, DateTime.Now);
            new Msg(this).Show("修改登记表模板成功", javascript.back);

        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // Inserts a new template from the controls once CheckData passes. Unlike the edit
            // handler, it does not trim the values.
            if (CheckData() == false)
                return;

            string form1 = Form1A.Text + "|" + Form1B.SelectedValue + "|" + Form1C.SelectedValue + "|" + Form1D.SelectedValue + "|" + Form1E.Text + "|" + Form1F.Text + "|" + Form1G.Text + "";
            string form2 = Form2A.Text + "|" + Form2B.SelectedValue + "|" + Form2C.SelectedValue + "|" + Form2D.SelectedValue + "|" + Form2E.Text + "|" + Form2F.Text + "|" + Form2G.Text + "";
            string form3 = Form3A.Text + "|" + Form3B.SelectedValue + "|" + Form3C.SelectedValue + "|" + Form3D.SelectedValue + "|" + Form3E.Text + "|" + Form3F.Text + "|" + Form3G.Text + "";
            string form4 = Form4A.Text + "|" + Form4B.SelectedValue + "|" + Form4C.SelectedValue + "|" + Form4D.SelectedValue + "|" + Form4E.Text + "|" + Form4F.Text + "|" + Form4G.Text + "";
            string form5 = Form5A.Text + "|" + Form5B.SelectedValue + "|" + Form5C.SelectedValue + "|" + Form5D.SelectedValue + "|" + Form5E.Text + "|" + Form5F.Text + "|" + Form5G.Text + "";
            string form6 = Form6A.Text + "|" + Form6B.SelectedValue + "|" + Form6C.SelectedValue + "|" + Form6D.SelectedValue + "|" + Form6E.Text + "|" + Form6F.Text + "|" + Form6G.Text + "";
            string form7 = Form7A.Text + "|" + Form7B.SelectedValue + "|" + Form7C.SelectedValue + "|" + Form7D.SelectedValue + "|" + Form7E.Text + "|" + Form7F.Text + "|" + Form7G.Text + "";
            string form8 = Form8A.Text + "|" + Form8B.SelectedValue + "|" + Form8C.SelectedValue + "|" + Form8D.SelectedValue + "|" + Form8E.Text + "|" + Form8F.Text + "|" + Form8G.Text + "";
            string form9 = Form9A.Text + "|" + Form9B.SelectedValue + "|" + Form9C.SelectedValue + "|" + Form9D.SelectedValue + "|" + Form9E.Text + "|" + Form9F.Text + "|" + Form9G.Text + "";
            string form10 = Form10A.Text + "|" + Form10B.SelectedValue + "|" + Form10C.SelectedValue + "|" + Form10D.SelectedValue + "|" + Form10E.Text + "|" + Form10F.Text + "|" + Form10G.Text + "";

            string form11 = Form11A.Text + "|" + Form11B.SelectedValue + "|" + Form11C.SelectedValue + "|" + Form11D.SelectedValue + "|" + Form11E.Text + "|" + Form11F.Text + "|" + Form11G.Text + "";
            string form12 = Form12A.Text + "|" + Form12B.SelectedValue + "|" + Form12C.SelectedValue + "|" + Form12D.SelectedValue + "|" + Form12E.Text + "|" + Form12F.Text + "|" + Form12G.Text + "";
            string form13 = Form13A.Text + "|" + Form13B.SelectedValue + "|" + Form13C.SelectedValue + "|" + Form13D.SelectedValue + "|" + Form13E.Text + "|" + Form13F.Text + "|" + Form13G.Text + "";
            string form14 = Form14A.Text + "|" + Form14B.SelectedValue + "|" + Form14C.SelectedValue + "|" + Form14D.SelectedValue + "|" + Form14E.Text + "|" + Form14F.Text + "|" + Form14G.Text + "";
            string form15 = Form15A.Text + "|" + Form15B.SelectedValue + "|" + Form15C.SelectedValue + "|" + Form15D.SelectedValue + "|" + Form15E.Text + "|" + Form15F.Text + "|" + Form15G.Text + "";
            string form16 = Form16A.Text + "|" + Form16B.SelectedValue + "|" + Form16C.SelectedValue + "|" + Form16D.SelectedValue + "|" + Form16E.Text + "|" + Form16F.Text + "|" + Form16G.Text + "";
            string form17 = Form17A.Text + "|" + Form17B.SelectedValue + "|" + Form17C.SelectedValue + "|" + Form17D.SelectedValue + "|" + Form17E.Text + "|" + Form17F.Text + "|" + Form17G.Text + "";
            string form18 = Form18A.Text + "|" + Form18B.SelectedValue + "|" + Form18C.SelectedValue + "|" + Form18D.SelectedValue + "|" + Form18E.Text + "|" + Form18F.Text + "|" + Form18G.Text + "";
            string form19 = Form19A.Text + "|" + Form19B.SelectedValue + "|" + Form19C.SelectedValue + "|" + Form19D.SelectedValue + "|" + Form19E.Text + "|" + Form19F.Text + "|" + Form19G.Text + "";
            string form20 = Form20A.Text + "|" + Form20B.SelectedValue + "|" + Form20C.SelectedValue + "|" + Form20D.SelectedValue + "|" + Form20E.Text + "|" + Form20F.Text + "|" + Form20G.Text + "";

            string form21 = Form21A.Text + "|" + Form21B.SelectedValue + "|" + Form21C.SelectedValue + "|" + Form21D.SelectedValue + "|" + Form21E.Text + "|" + Form21F.Text + "|" + Form21G.Text + "";
            string form22 = Form22A.Text + "|" + Form22B.SelectedValue + "|" + Form22C.SelectedValue + "|" + Form22D.SelectedValue + "|" + Form22E.Text + "|" + Form22F.Text + "|" + Form22G.Text + "";
            string form23 = Form23A.Text + "|" + Form23B.SelectedValue + "|" + Form23C.SelectedValue + "|" + Form23D.SelectedValue + "|" + Form23E.Text + "|" + Form23F.Text + "|" + Form23G.Text + "";
            string form24 = Form24A.Text + "|" + Form24B.SelectedValue + "|" + Form24C.SelectedValue + "|" + Form24D.SelectedValue + "|" + Form24E.Text + "|" + Form24F.Text + "|" + Form24G.Text + "";
            string form25 = Form25A.Text + "|" + Form25B.SelectedValue + "|" + Form25C.SelectedValue + "|" + Form25D.SelectedValue + "|" + Form25E.Text + "|" + Form25F.Text + "|" + Form25G.Text + "";
            string form26 = Form26A.Text + "|" + Form26B.SelectedValue + "|" + Form26C.SelectedValue + "|" + Form26D.SelectedValue + "|" + Form26E.Text + "|" + Form26F.Text + "|" + Form26G.Text + "";
            string form27 = Form27A.Text + "|" + Form27B.SelectedValue + "|" + Form27C.SelectedValue + "|" + Form27D.SelectedValue + "|" + Form27E.Text + "|" + Form27F.Text + "|" + Form27G.Text + "";
            string form28 = Form28A.Text + "|" + Form28B.SelectedValue + "|" + Form28C.SelectedValue + "|" + Form28D.SelectedValue + "|" + Form28E.Text + "|" + Form28F.Text + "|" + Form28G.Text + "";
            string form29 = Form29A.Text + "|" + Form29B.SelectedValue + "|" + Form29C.SelectedValue + "|" + Form29D.SelectedValue + "|" + Form29E.Text + "|" + Form29F.Text + "|" + Form29G.Text + "";
            string form30 = Form30A.Text + "|" + Form30B.SelectedValue + "|" + Form30C.SelectedValue + "|" + Form30D.SelectedValue + "|" + Form30E.Text + "|" + Form30F.Text + "|" + Form30G.Text + "";

            // The values are taken as typed, without Trim.
            string tmpname = this.TbTmpName.Text;
            string id = this.TbID.Text;
            string pic = this.TbPic.Text;
            string psd = this.TbPsd.Text;

            string tmpname1 = this.TbName.Text;

            string city = this.TbCity.Text;
            string email = this.TbEmail.Text;
            string mobile = this.TbMobie.Text;
            string qq = this.TbQq.Text;
            string tel = this.TbTel.Text;

            // Only TbID is checked, because it is the one value inserted without quotes.
            if (!IsNumber(id))
            {
                new Msg(this).Show("模板ID必须为数字");
                return;
            }

            // The INSERT has no column list, so it depends on ds_template's column order: name,
            // id, picture, password, display name, city, email, mobile, QQ, telephone, Form1 to
            // Form30, and then the final flag.
            string sql = "Insert into ds_template values('" + SqlText(tmpname) + "'," + id + ",'" + SqlText(pic) + "','" + SqlText(psd) + "','" + SqlText(tmpname1) + "'," +
            "'" + SqlText(city) + "','" + SqlText(email) + "','" + SqlText(mobile) + "','" + SqlText(qq) + "','" + SqlText(tel) + "'," +
             "'" + SqlText(form1) + "','" + SqlText(form2) + "','" + SqlText(form3) + "','" + SqlText(form4) + "','" + SqlText(form5) + "'," +
            "'" + SqlText(form6) + "','" + SqlText(form7) + "','" + SqlText(form8) + "','" + SqlText(form9) + "','" + SqlText(form10) + "'," +
             "'" + SqlText(form11) + "','" + SqlText(form12) + "','" + SqlText(form13) + "','" + SqlText(form14) + "','" + SqlText(form15) + "'," +
            "'" + SqlText(form16) + "','" + SqlText(form17) + "','" + SqlText(form18) + "','" + SqlText(form19) + "','" + SqlText(form20) + "'," +
              "'" + SqlText(form21) + "','" + SqlText(form22) + "','" + SqlText(form23) + "','" + SqlText(form24) + "','" + SqlText(form25) + "'," +
            "'" + SqlText(form26) + "','" + SqlText(form27) + "','" + SqlText(form28) + "','" + SqlText(form29) + "','" + SqlText(form30) + "'," +
            "'" + SqlText(DdlIsFinal.SelectedValue) + "')";

            // No try block surrounds this call, so a failure such as a duplicate ID propagates out
            // of the handler.
            DAL cmd = new DAL();
            cmd.ExecuteCmd(sql);
            // The log records only the template name.
            Sys.WriteLog("登记表管理", Sys.getAdminName(this), "添加登记表模板", tmpname, true, DateTime.Now);
            new Msg(this).Show("添加登记表模板成功", javascript.back);

        }
        #endregion

        /// <summary>
        /// Doubles each apostrophe so that the value can sit inside a single-quoted SQL literal,
        /// and turns null into an empty string. For example, "O'Neil" becomes "O''Neil".
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Uses int.TryParse with the current culture. It accepts surrounding whitespace and a
        /// leading sign, and returns false for "", "12a" or any value outside the int range.
        /// </summary>
        private static bool IsNumber(string value)
        {
            int number;
            return int.TryParse(value, out number);
        }

        /// <summary>
        /// 检查输入
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {

            // Collects the messages for all thirty groups and shows them together at the end, so
            // the user sees every error at once.
            string warnmsg = "";
            for (int i = 1; i <= 30; i++)
            {
                TextBox TxT = (TextBox)this.FindControl("Form" + i + "A");
                DropDownList ddlA = (DropDownList)this.FindControl("Form" + i + "B");
                DropDownList ddlB = (DropDownList)this.FindControl("Form" + i + "C");
                DropDownList ddlC = (DropDownList)this.FindControl("Form" + i + "D");

                TextBox TxT2 = (TextBox)this.FindControl("Form" + i + "E");
                TextBox TxT3 = (TextBox)this.FindControl("Form" + i + "F");
                TextBox TxT4 = (TextBox)this.FindControl("Form" + i + "G");

                // A, E, F and G are each required, and all four use the same message text.
                if (TxT.Text.Trim() == "")
                {
                    warnmsg += "表单" + i + "的显示项不可为空<br>";
                    // The red colour stays on the control through view state after the postback.
                    TxT.ForeColor = System.Drawing.Color.Red;
                }
                if (TxT2.Text.Trim() == "")
                {
                    warnmsg += "表单" + i + "的显示项不可为空<br>";
                    TxT2.ForeColor = System.Drawing.Color.Red;
                }
                if (TxT3.Text.Trim() == "")
                {
                    warnmsg += "表单" + i + "的显示项不可为空<br>";
                    TxT3.ForeColor = System.Drawing.Color.Red;
                }
                if (TxT4.Text.Trim() == "")
                {
                    warnmsg += "表单" + i + "的显示项不可为空<br>";
                    TxT4.ForeColor = System.Drawing.Color.Red;
                }
                // When B selects one of the two list-type values, G must contain a "#".
                if (ddlA.SelectedValue == "下拉框" || ddlA.SelectedValue == "复选框")
                {
                    if (TxT4.Text.Trim().IndexOf("#") == -1)
                    {
                        warnmsg += "表单" + i + "的 菜单内容未填 或格式不对<br>";
                        TxT4.ForeColor = System.Drawing.Color.Red;
                        // Prefixing "#" lets the next submit pass this check. For example, "red"
                        // becomes "#red". An empty G is flagged twice, once by the required check
                        // and once here, and then becomes "#", which passes both checks next time.
                        TxT4.Text = "#" + TxT4.Text;
                    }
                }
            }
            // Any collected message stops the save, and both add and edit return without writing.
            if (warnmsg != "")
            {
                new Msg(this).Show(warnmsg);
                return false;
            }
            return true;
        }
        private void BtnCheck_Click(object sender, EventArgs e)
        { }

        /// <summary>
        /// Copies the field and contact settings of the chosen source template into the form,
        /// leaving the identity fields as they are.
        /// </summary>
        private void BtnLoadTmp_Click(object sender, EventArgs e)
        {
            // The placeholder value marks the prompt item, so choosing it does nothing.
            if (DDlTempOut.SelectedValue != "abcdefg")
            {
                FillTemp(DDlTempOut.SelectedValue, "no");
            }
        }

        /// <summary>
        /// Attaches a client-side confirmation to each row's delete cell.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {


            // Only data rows get the script. Header, footer and pager rows are skipped.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.EditItem)
            {
                {
                    // Cells[2] is taken to be the delete cell. If the user cancels, confirm
                    // returns false, which cancels the click and therefore the postback.
                    e.Item.Cells[2].Attributes.Add("onclick", "return confirm('确定删除[" + e.Item.Cells[1].Text + "]模板吗?')");
                }



            }
        }
    }
}
