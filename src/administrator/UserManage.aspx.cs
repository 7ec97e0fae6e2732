/*
 * Lists the students of one class in a DataGrid and lets staff filter, search, page, delete,
 * approve and toggle payment for them. The current base SELECT lives in the LbSql label, so it
 * carries over between postbacks; filter buttons rewrite it and then call GetStuInfo. GetStuInfo
 * reads that query, adds a manager filter for restricted roles, relabels or hides grid columns
 * from the class's field setup, and binds the rows. Row and batch actions run update or delete
 * statements, then call GetStuInfo again. ItemDataBound then blanks cells or adds double-click
 * links, depending on the user's role and each row's trailing flag cell.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace dorralor.administrator
{
    public class UserManage : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button BtnAdd;
        protected System.Web.UI.WebControls.TextBox tbFindInfo;
        protected System.Web.UI.WebControls.Button BtnFind;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Button BtnAllStu;
        protected System.Web.UI.WebControls.Button BtnUnPay;
        protected System.Web.UI.WebControls.Button BtnUnShenHe;
        protected System.Web.UI.WebControls.Button BtnDelStu;
        protected System.Web.UI.WebControls.Button BtnPrint;
        protected System.Web.UI.WebControls.Button BtnDbout;
        protected System.Web.UI.WebControls.Button BtnShenHeStu;
        protected System.Web.UI.WebControls.Button BtnNotShenHeStu;
        /// <summary>
        /// Only read when building the export link in BtnDbout_Click.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList DdlStuInfoState;
        protected System.Web.UI.WebControls.DropDownList DdlClass;
        /// <summary>
        /// Search field picker: each item's text is a label and its value is a student column name.
        /// GetStuInfo rebuilds it on every call.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList DdlFinfInfo;
        /// <summary>
        /// Holds the base student query. GetStuInfo appends " and ..." to it, so it must always end
        /// in a WHERE condition.
        /// </summary>
        protected System.Web.UI.WebControls.Label LbSql;

#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are attached here, before the page lifecycle reaches Load and postback events,
		/// so Page_Load and the control events fire on this request.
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
			this.DdlClass.SelectedIndexChanged += new System.EventHandler(this.DdlClass_SelectedIndexChanged);
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.BtnAllStu.Click += new System.EventHandler(this.BtnAllStu_Click);
			this.BtnUnPay.Click += new System.EventHandler(this.BtnUnPay_Click);
			this.BtnUnShenHe.Click += new System.EventHandler(this.BtnUnShenHe_Click);
			this.BtnFind.Click += new System.EventHandler(this.BtnFind_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.BtnDelStu.Click += new System.EventHandler(this.BtnDelStu_Click);
			this.BtnShenHeStu.Click += new System.EventHandler(this.BtnShenHeStu_Click);
			this.BtnNotShenHeStu.Click += new System.EventHandler(this.BtnNotShenHeStu_Click);
			this.BtnDbout.Click += new System.EventHandler(this.BtnDbout_Click);
			this.BtnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        /// <summary>
        /// All work happens only on the first request. Postbacks rely on view state for the
        /// dropdowns and LbSql, and each event handler rebinds the grid itself.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                GetClassName();
                // A classid arrives from the DdlClass redirect. The value "palse" is the
                // all-classes entry, which skips straight to the dropdown branch.
                if (Request["classid"] != null && Request["classid"].ToString() != "palse")
                {
                    LbSql.Text = "select * from [student] where classid=" + Sys.CheckSql(Request["classid"].ToString());
                    // Setting SelectedValue to a value missing from the list throws. A classid for
                    // a class this user was not given in GetClassName fails here.
                    DdlClass.SelectedValue = Request["classid"].ToString();
                    GetStuInfo();
                }
                else if (DdlClass.Items.Count > 0)
                {
                    // GetClassName always adds the "palse" entry first, so a fresh request without
                    // classid selects it and takes the else branch, which hides the grid.
                    if (DdlClass.SelectedValue != "palse")//选中的不是全部班级
                    {
                        LbSql.Text = "select * from [student] where classid=" + DdlClass.SelectedValue;
                        GetStuInfo();
                    }
                    else
                    {
                        this.DataGrid1.Visible = false;
                    }
                }

                // Only the "系统管理员" role keeps the batch delete button.
                if (FindPower() != "系统管理员")
                {
                    this.BtnDelStu.Visible = false;
                }
            }
        }
        /// <summary>
        /// 获取用户名
        /// </summary>	
        private string GetUserName()
        {
            // The cast assumes forms authentication; any other identity type throws
            // InvalidCastException.
            FormsIdentity id;
            id = (FormsIdentity)User.Identity;
            return id.Name;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a '...' SQL literal, e.g. O'Neil
            // becomes O''Neil. A null value becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the role text stored in the forms ticket's UserData. Callers compare it with
        /// fixed role names, such as "系统管理员" and "招生管理员".
        /// </summary>
        public string FindPower()
        {
            FormsIdentity id;
            id = (FormsIdentity)User.Identity;
            FormsAuthenticationTicket ticket = id.Ticket;
            return ticket.UserData;
        }

        #region 获取班级名
        /// <summary>
        /// Rebuilds the class list. The first entry is always "全部班级" with the value "palse".
        /// Classes follow, newest id first, but only when their manager equals the cookie user name
        /// and Sys.CheckIsClassAdmin accepts their AdminUsers value.
        /// </summary>
        private void GetClassName()
        {
            DdlClass.Items.Clear();
            string sqltext = "select * from [class] where [manager]='" + SqlText(Sys.GetSysConfigCookie(this, "username")) + "'" + " order by id desc";
            DdlClass.Items.Add(new ListItem("全部班级", "palse"));
            DAL dalObj = new DAL();
            dalObj.FillDataTable(sqltext, "class");
            if (dalObj.dt.Rows.Count > 0)
            {
                for (int i = 0; i < dalObj.dt.Rows.Count; i++)
                {
                    if (Sys.CheckIsClassAdmin(dalObj.dt.Rows[i]["AdminUsers"].ToString(), this))
                    {
                        DdlClass.Items.Add(new ListItem(dalObj.dt.Rows[i]["name"].ToString(), dalObj.dt.Rows[i]["id"].ToString()));
                    }
                }
            }
            else
            {
                // With no matching classes, the user gets a message and the list holds only the
                // "palse" entry.
                Msg msg = new Msg(this);
                msg.Show("请先增加相关班级再进行此操作!");
            }
        }
        #endregion

        #region 获取学生信息

        /// <summary>
        /// Clears the search list and the grid before anything else, so an early return or an empty
        /// result leaves an empty grid. The class's headmastername then selects one [colum] row,
        /// which names and switches the grid columns and search fields. If either lookup finds no
        /// row, the Rows[0] access throws.
        /// </summary>
        private void GetStuInfo()
        {
            string sqltext;
            DdlFinfInfo.Items.Clear();
            this.DataGrid1.DataSource = null;
            this.DataGrid1.DataBind();
            if (DdlClass.SelectedValue == "palse") return;
            sqltext = "select [headmastername] from [class] where id=" + DdlClass.SelectedValue;
            DAL dalObj = new DAL();
            dalObj.FillDataTable(sqltext, "class");
            sqltext = "select [id],[columnname],[name],[nameen],[namemachine],[gender],[nativeprovinces],[native],[labelname1],[labelname2],[labelname3],[labelname4],[labelname5],[labelname6],[labelname7],[labelname8],[labelname9],[labelname10],[labelname11],[labelname12],[labelname13],[labelname14],[labelname15],[labelname16],[labelname17],[labelname18],[labelname19],[labelname20],[labelname21],[labelname22],[labelname23],[labelname24],[labelname25],[labelname26],[labelname27],[labelname28],[labelname29],[labelname30] from [colum] where headmaster=" + dalObj.dt.Rows[0][0].ToString();
            DAL dal = new DAL();
            dal.FillDataTable(sqltext, "thistab");
            string strInfo1 = dal.dt.Rows[0]["columnname"].ToString();
            string strInfo2 = dal.dt.Rows[0]["name"].ToString();
            string strInfo3 = dal.dt.Rows[0]["nameen"].ToString();
            string strInfo4 = dal.dt.Rows[0]["namemachine"].ToString();
            string strInfo5 = dal.dt.Rows[0]["gender"].ToString();
            string strInfo6 = dal.dt.Rows[0]["nativeprovinces"].ToString();
            string strInfo7 = dal.dt.Rows[0]["native"].ToString();
            string strInfo8 = dal.dt.Rows[0]["labelname1"].ToString();
            string strInfo9 = dal.dt.Rows[0]["labelname2"].ToString();
            string strInfo10 = dal.dt.Rows[0]["labelname3"].ToString();
            string strInfo11 = dal.dt.Rows[0]["labelname4"].ToString();
            string strInfo12 = dal.dt.Rows[0]["labelname5"].ToString();
            string strInfo13 = dal.dt.Rows[0]["labelname6"].ToString();
            string strInfo14 = dal.dt.Rows[0]["labelname7"].ToString();
            string strInfo15 = dal.dt.Rows[0]["labelname8"].ToString();
            string strInfo16 = dal.dt.Rows[0]["labelname9"].ToString();
            string strInfo17 = dal.dt.Rows[0]["labelname10"].ToString();
            string strInfo18 = dal.dt.Rows[0]["labelname11"].ToString();
            string strInfo19 = dal.dt.Rows[0]["labelname12"].ToString();
            string strInfo20 = dal.dt.Rows[0]["labelname13"].ToString();
            string strInfo21 = dal.dt.Rows[0]["labelname14"].ToString();
            string strInfo22 = dal.dt.Rows[0]["labelname15"].ToString();
            string strInfo23 = dal.dt.Rows[0]["labelname16"].ToString();
            string strInfo24 = dal.dt.Rows[0]["labelname17"].ToString();
            string strInfo25 = dal.dt.Rows[0]["labelname18"].ToString();
            string strInfo26 = dal.dt.Rows[0]["labelname19"].ToString();
            string strInfo27 = dal.dt.Rows[0]["labelname20"].ToString();
            string strInfo28 = dal.dt.Rows[0]["labelname21"].ToString();
            string strInfo29 = dal.dt.Rows[0]["labelname22"].ToString();
            string strInfo30 = dal.dt.Rows[0]["labelname23"].ToString();
            string strInfo31 = dal.dt.Rows[0]["labelname24"].ToString();
            string strInfo32 = dal.dt.Rows[0]["labelname25"].ToString();
            string strInfo33 = dal.dt.Rows[0]["labelname26"].ToString();
            string strInfo34 = dal.dt.Rows[0]["labelname27"].ToString();
            string strInfo35 = dal.dt.Rows[0]["labelname28"].ToString();
            string strInfo36 = dal.dt.Rows[0]["labelname29"].ToString();
            string strInfo37 = dal.dt.Rows[0]["labelname30"].ToString();
            // The 30 custom field definitions in order: index i maps to grid column i+7 and to
            // search value labelname(i+1). For example, index 0 maps to column 7 and labelname1.
            string[] mdt = { strInfo8, strInfo9, strInfo10, strInfo11, strInfo12, strInfo13, strInfo14, strInfo15, strInfo16, strInfo17, strInfo18, strInfo19, strInfo20, strInfo21, strInfo22, strInfo23, strInfo24, strInfo25, strInfo26, strInfo27, strInfo28, strInfo29, strInfo30, strInfo31, strInfo32, strInfo33, strInfo34, strInfo35, strInfo36, strInfo37 };
            // This label only adds a classid search option; no grid column belongs to it.
            if (strInfo1.Length > 0)
            {
                DdlFinfInfo.Items.Add(new ListItem(strInfo1, "classid"));
            }
            if (strInfo2.Length > 0)
            {
                DdlFinfInfo.Items.Add(new ListItem(strInfo2, "Name"));
            }
            // Fixed columns: 3 is NameEn, 4 is Gender, 5 is NativeProvinces and 6 is Native. An
            // empty label hides the column and leaves it out of the search list.
            if (strInfo3.Length > 0)
            {
                DdlFinfInfo.Items.Add(new ListItem(strInfo3, "NameEn"));
                this.DataGrid1.Columns[3].HeaderText = strInfo3;
            }
            else
            {
                this.DataGrid1.Columns[3].Visible = false;
            }
            if (strInfo4.Length > 0)
            {
                DdlFinfInfo.Items.Add(new ListItem(strInfo4, "NameMachine"));
                // Counted from the end of the column list. With 45 columns this is index 37, right
                // after the custom columns at 7 to 36.
                this.DataGrid1.Columns[this.DataGrid1.Columns.Count - 8].HeaderText = strInfo4;
            }
            else
            {
                this.DataGrid1.Columns[this.DataGrid1.Columns.Count - 8].Visible = false;
            }
            if (strInfo5.Length > 0)
            {
                DdlFinfInfo.Items.Add(new ListItem(strInfo5, "Gender"));
                this.DataGrid1.Columns[4].HeaderText = strInfo5;
            }
            else
            {
                this.DataGrid1.Columns[4].Visible = false;
            }
            // Native is added before NativeProvinces, so that is their order in the search
            // dropdown.
            if (strInfo7.Length > 0)
            {
                DdlFinfInfo.Items.Add(new ListItem(strInfo7, "Native"));
                this.DataGrid1.Columns[6].HeaderText = strInfo7;
            }
            else
            {
                this.DataGrid1.Columns[6].Visible = false;
            }
            if (strInfo6.Length > 0)
            {
                DdlFinfInfo.Items.Add(new ListItem(strInfo6, "NativeProvinces"));
                this.DataGrid1.Columns[5].HeaderText = strInfo6;
            }
            else
            {
                this.DataGrid1.Columns[5].Visible = false;
            }
            for (int i = 0; i < mdt.Length; i++)
            {
                string[] mlt;
                char[] arr = { '|' };
                // Each definition must split into at least four '|' parts, or the mlt[3] read
                // below throws IndexOutOfRangeException.
                mlt = mdt[i].Split(arr);
                //显示
                if (mlt[3] == "列表显示" && mlt[0] != "请输入" && mlt[1] != "标签别名")
                {
                    this.DataGrid1.Columns[i + 7].HeaderText = mlt[0];
                    this.DataGrid1.Columns[i + 7].Visible = true;
                }
                else
                {
                    this.DataGrid1.Columns[i + 7].Visible = false;
                }
                //搜索
                if (mlt[0] != "请输入" && mlt[1] != "标签别名")
                {
                    DdlFinfInfo.Items.Add(new ListItem(mlt[0], "labelname" + System.Convert.ToString(i + 1)));
                }
            }
            //按权限读取数据
            string sql;
            sql = LbSql.Text;
            // Roles other than these two see only students whose manager field contains their user
            // name.
            if (FindPower() != "系统管理员" && FindPower() != "招生管理员")
            {
                sql = sql + " and manager like '%" + SqlText(GetUserName()) + "%'";
            }
            DAL dal2 = new DAL();
            dal2.FillDataTable(sql, "student");
            //条件满足时绑定显示数据库结果
            if (dal2.dt.Rows.Count > 0)
            {
                this.DataGrid1.DataSource = dal2.dt;
                this.DataGrid1.DataBind();
            }
        }
        #endregion

        #region DataGrid1_ItemDataBound
        /// <summary>
        /// Runs for data rows only. The last cell is read as "true" or "false"; ItemCommand parses
        /// and flips this same cell as ispay. Other cells are addressed by offsets from the end, so
        /// these offsets depend on the grid's column layout.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem)
            {
                // For "普通管理员" on rows flagged true, four action cells are cleared. The cell at
                // Count-3 then gets a text that includes the row id from Cells[1].
                if (Sys.FindPower(this) == "普通管理员" && e.Item.Cells[e.Item.Cells.Count - 1].Text.ToLower() == "true")
                {
                    e.Item.Cells[e.Item.Cells.Count - 2].Text = "";
                    e.Item.Cells[e.Item.Cells.Count - 4].Text = "";
                    e.Item.Cells[e.Item.Cells.Count - 6].Text = "";
                    e.Item.Cells[e.Item.Cells.Count - 7].Text = "";
                    e.Item.Cells[e.Item.Cells.Count - 3].Text = "已网络报名  报名编号:" + e.Item.Cells[1].Text + "";
                    e.Item.BackColor = System.Drawing.Color.Azure;
                }
                if (Sys.FindPower(this) == "系统管理员" && e.Item.Cells[e.Item.Cells.Count - 1].Text.ToLower() == "false")
                {
                    e.Item.Cells[e.Item.Cells.Count - 4].Text = "";
                    e.Item.Cells[e.Item.Cells.Count - 6].Text = "";
                    e.Item.Cells[e.Item.Cells.Count - 7].Text = "";
                    e.Item.BackColor = System.Drawing.Color.MistyRose;
                }
                // Each remaining role handles rows flagged false. It clears its own set of cells
                // and adds double-click navigation to UserDetails.aspx. These links pass Cells[2]
                // as id, with either Type=1 plus no=Cells[1], or Type=2.
                if (Sys.FindPower(this) == "招生管理员" && e.Item.Cells[e.Item.Cells.Count - 1].Text.ToLower() == "false")
                {
                    e.Item.Cells[e.Item.Cells.Count - 6].Text = "";
                    e.Item.BackColor = System.Drawing.Color.MistyRose;
                    e.Item.Cells[e.Item.Cells.Count - 4].Attributes.Add("ondblclick", "location.href='UserDetails.aspx?id=" + HttpUtility.JavaScriptStringEncode(e.Item.Cells[2].Text) + "&Class=class&Type=1&no=" + e.Item.Cells[1].Text + "'");
                    e.Item.Cells[e.Item.Cells.Count - 7].Attributes.Add("ondblclick", "location.href='UserDetails.aspx?id=" + HttpUtility.JavaScriptStringEncode(e.Item.Cells[2].Text) + "&Class=class&Type=2'");
                }
                if (Sys.FindPower(this) == "预报名管理员" && e.Item.Cells[e.Item.Cells.Count - 1].Text.ToLower() == "false")
                {
                    e.Item.Cells[e.Item.Cells.Count - 7].Text = "";
                    e.Item.Cells[e.Item.Cells.Count - 6].Attributes.Add("ondblclick", "location.href='UserDetails.aspx?id=" + HttpUtility.JavaScriptStringEncode(e.Item.Cells[2].Text) + "&Class=class&Type=2'");
                    e.Item.BackColor = System.Drawing.Color.Azure;
                    e.Item.Cells[e.Item.Cells.Count - 4].Attributes.Add("ondblclick", "location.href='UserDetails.aspx?id=" + HttpUtility.JavaScriptStringEncode(e.Item.Cells[2].Text) + "&Class=class&Type=1&no=" + e.Item.Cells[1].Text + "'");
                }
                if (Sys.FindPower(this) == "学校管理员" && e.Item.Cells[e.Item.Cells.Count - 1].Text.ToLower() == "false")
                {
                    e.Item.Cells[e.Item.Cells.Count - 7].Text = "";
                    e.Item.Cells[e.Item.Cells.Count - 6].Attributes.Add("ondblclick", "location.href='UserDetails.aspx?id=" + HttpUtility.JavaScriptStringEncode(e.Item.Cells[2].Text) + "&Class=class&Type=2'");
                    e.Item.BackColor = System.Drawing.Color.Azure;
                    e.Item.Cells[e.Item.Cells.Count - 4].Attributes.Add("ondblclick", "location.href='UserDetails.aspx?id=" + HttpUtility.JavaScriptStringEncode(e.Item.Cells[2].Text) + "&Class=class&Type=1&no=" + e.Item.Cells[1].Text + "'");
                }
                if (Sys.FindPower(this) == "学校教师" && e.Item.Cells[e.Item.Cells.Count - 1].Text.ToLower() == "false")
                {
                    e.Item.Cells[e.Item.Cells.Count - 6].Text = "";

                    e.Item.BackColor = System.Drawing.Color.MistyRose;
                    e.Item.Cells[e.Item.Cells.Count - 7].Attributes.Add("ondblclick", "location.href='UserDetails.aspx?id=" + HttpUtility.JavaScriptStringEncode(e.Item.Cells[2].Text) + "&Class=class&Type=2'");
                    e.Item.Cells[e.Item.Cells.Count - 4].Attributes.Add("ondblclick", "location.href='UserDetails.aspx?id=" + HttpUtility.JavaScriptStringEncode(e.Item.Cells[2].Text) + "&Class=class&Type=1&no=" + e.Item.Cells[1].Text + "'");


                }
                //读取报名费用
                if (e.Item.Cells[e.Item.Cells.Count - 10].Text == "0")
                {
                    e.Item.Cells[e.Item.Cells.Count - 10].Text = "";
                }
                else
                {
                    string sql2 = "select [name] from [uchome_dorralor_items_db] where id=" + Convert.ToInt32(e.Item.Cells[e.Item.Cells.Count - 10].Text);
                    DAL dalObj = new DAL();
                    dalObj.FillDataTable(sql2, "uchome_dorralor_items_db");
                    if (dalObj.dt.Rows.Count > 0)
                    {
                        e.Item.Cells[e.Item.Cells.Count - 10].Text = dalObj.dt.Rows[0]["name"].ToString();
                    }
                    else
                        e.Item.Cells[e.Item.Cells.Count - 10].Text = "***服务器忙,请重新刷新***";
                }

            }
        }
        #endregion

        private void DdlClass_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Redirects instead of rebinding, so Page_Load's first-request path rebuilds the
            // dropdown, LbSql and grid from classid.
            Response.Redirect("UserManage.aspx?classid=" + DdlClass.SelectedValue);
        }

        //del click
        private void DataGrid1_DeleteCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cells[1] holds the student id used in the WHERE clause.
            string sqlcmd = "delete from student where id= " + e.Item.Cells[1].Text;
            DAL dalObj = new DAL();
            dalObj.ExecuteCmd(sqlcmd);
            Msg msg = new Msg(this);
            msg.Show("数据删除成功！");
            // Items still counts the rows bound before the delete. If that page had one row and is
            // not the first, the index steps back one, e.g. from 2 to 1, so the grid does not
            // point past its last page.
            if ((this.DataGrid1.Items.Count == 1) && (this.DataGrid1.CurrentPageIndex > 0))
            {
                this.DataGrid1.CurrentPageIndex--;
            }
            GetStuInfo();
        }

        private void DataGrid1_PageIndexChanged(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Setting CurrentPageIndex alone shows nothing new; the grid must be rebound.
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            GetStuInfo();
        }

        //查询
        private void BtnFind_Click(object sender, System.EventArgs e)
        {
            // Searching needs a concrete class; the all-classes entry does nothing.
            if (DdlClass.SelectedValue == "palse") return;
            if (tbFindInfo.Text != "")
            {
                // The chosen search column name goes into the SQL as is. The typed term is
                // quote-escaped and wrapped in % for a substring match.
                string strsql = "select * from [student] where " + DdlFinfInfo.SelectedValue + " like '%" + SqlText(tbFindInfo.Text.Trim()) + "%' and classid=" + DdlClass.SelectedValue + "";
                //必须使用此语句言来取出是否为班级管理员
                //若用等于则不能区分带汉字的名字
                if (FindPower() != "系统管理员" && FindPower() != "招生管理员")
                {

                    // Takes the manager value of the first class whose manager contains the user
                    // name, then filters students by it. If no class matches, Rows[0] throws, and
                    // nothing catches it here.
                    string sql = "select [manager] from [class] where  manager like '%" + SqlText(GetUserName()) + "%'";
                    DAL dal1 = new DAL();
                    dal1.FillDataTable(sql, "class");
                    strsql = "select * from [student] where " + DdlFinfInfo.SelectedValue + " like '%" + SqlText(tbFindInfo.Text.Trim()) + "%' and manager like '%" + SqlText(dal1.dt.Rows[0][0].ToString()) + "%' and classid=" + DdlClass.SelectedValue + "";
                }
                DAL dal = new DAL();
                dal.FillDataTable(strsql, "student");
                // Results are bound directly and not stored in LbSql, so a later page change or
                // action rebinds from LbSql and drops the search.
                this.DataGrid1.CurrentPageIndex = 0;
                if (dal.dt.Rows.Count > 0)
                {
                    this.DataGrid1.DataSource = dal.dt;
                    this.DataGrid1.DataBind();
                }
                else
                {
                    Msg msg = new Msg(this);
                    msg.Show("对不起，没有查找到数据");
                }
            }
            else
            {
                Msg msg = new Msg(this);
                msg.Show("请输入查询条件");
            }
        }

        //删除学生信息
        private void BtnDelStu_Click(object sender, System.EventArgs e)
        {
            // Deletes each checked row by its Cells[1] id and collects the Cells[2] texts for the
            // log, e.g. "A,B,".
            string names = "";
            try
            {
                foreach (DataGridItem Item in DataGrid1.Items)
                {
                    CheckBox CB = (CheckBox)Item.FindControl("CheckBox1");
                    if (CB.Checked == true)
                    {
                        names = names + Item.Cells[2].Text + ",";
                        int temp;
                        temp = int.Parse(Item.Cells[1].Text);
                        string sqlcmd = "delete from student where id=" + temp;
                        DAL dalObj = new DAL();
                        dalObj.ExecuteCmd(sqlcmd);
                    }
                }
                Msg msg = new Msg(this);
                msg.Show("数据删除成功！");
                Sys.WriteLog("删除报名学生", GetUserName(), "删除报名学生信息", names, true, System.DateTime.Now);
                GetStuInfo();
            }
            catch (Exception ee)
            {
                Msg msg = new Msg(this);
                msg.Show("删除信息失败！" + ee.Message);
            }
        }

        //导出数据
        private void BtnDbout_Click(object sender, System.EventArgs e)
        {
            // Passes the selected class and the state filter to the export page; the class value
            // may be "palse".
            Response.Redirect("openexcel.aspx?id=" + DdlClass.SelectedValue + "&state=" + DdlStuInfoState.SelectedValue + "");
        }

        //打印报名表
        private void BtnPrint_Click(object sender, System.EventArgs e)
        {
            // Writes a script into the response that opens print.aspx in a new window. The page
            // still renders normally after it.
            Response.Write("<script>window.open('print.aspx?id=" + DdlClass.SelectedValue + "')</script>");
        }

        //设置
        private void DataGrid1_ItemCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Runs for every command the grid raises, not only the names handled here. "Exam" and
            // "Interview" both flip the payment flag: Convert.ToBoolean reads the last cell, which
            // throws on any other text. A cell of "False" becomes !false, which concatenates as
            // "True", giving "ispay=True".
            if (e.CommandName == "Exam" || e.CommandName == "Interview")
            {
                bool isPaid = Convert.ToBoolean(e.Item.Cells[e.Item.Cells.Count - 1].Text);
                string rSql = "update student set ispay=" + !isPaid + " where id=" + int.Parse(e.Item.Cells[1].Text);
                DAL rDAL = new DAL();
                rDAL.ExecuteCmd(rSql);
                Sys.WriteLog("缴费设置", GetUserName(), "更改缴费类型", e.Item.Cells[2].Text + "的缴费编号：" + e.Item.Cells[1].Text + "", true, System.DateTime.Now);
                new Msg(this).Show("已更改" + e.Item.Cells[2].Text + "的支付状态：" + !isPaid + "");
            }
            if (e.CommandName == "Hkzt")
            {
                // This command only sets statement to 1; it never clears it.
                string rSql = "update student set statement=1 where id=" + int.Parse(e.Item.Cells[1].Text);
                DAL rDAL = new DAL();
                rDAL.ExecuteCmd(rSql);
                Sys.WriteLog("审核设置", GetUserName(), "审核报名数据", e.Item.Cells[2].Text + "的报名编号：" + e.Item.Cells[1].Text + "", true, System.DateTime.Now);
                new Msg(this).Show("已更改" + e.Item.Cells[2].Text + "的报名审核状态！");
            }
            // Rebinds after any command, so toggled values show at once.
            GetStuInfo();
        }

        //审核
        private void BtnShenHeStu_Click(object sender, System.EventArgs e)
        {
            string names = "";

            try
            {
                // Same checked-row loop as BtnDelStu_Click. Each checked student's statement is
                // set to true; because a bool is concatenated, the SQL text reads
                // "statement=True".
                foreach (DataGridItem Item in DataGrid1.Items)
                {
                    CheckBox CB = (CheckBox)Item.FindControl("CheckBox1");
                    if (CB.Checked == true)
                    {
                        names = names + Item.Cells[2].Text + ",";
                        int temp = int.Parse(Item.Cells[1].Text);
                        string sqlcmd = "update student set statement=" + true + " where id=" + temp;
                        DAL dalObj = new DAL();
                        dalObj.ExecuteCmd(sqlcmd);
                    }
                }
                new Msg(this).Show("设置成功！");
                Sys.WriteLog("批量审批报名学生", GetUserName(), "审批学员报名信息", names, true, System.DateTime.Now);
                GetStuInfo();
            }
            catch (Exception ee)
            {
                Msg msg = new Msg(this);
                msg.Show("审核失败！" + ee.Message);
            }
        }

        //未审核
        private void BtnNotShenHeStu_Click(object sender, System.EventArgs e)
        {
            string names = "";
            try
            {
                // Mirror of BtnShenHeStu_Click that writes "statement=False" for each checked row.
                foreach (DataGridItem Item in DataGrid1.Items)
                {
                    CheckBox CB = (CheckBox)Item.FindControl("CheckBox1");
                    if (CB.Checked == true)
                    {
                        names = names + Item.Cells[2].Text + ",";
                        int temp = int.Parse(Item.Cells[1].Text);
                        string sqlcmd = "update student set statement=" + false + " where id=" + temp;
                        DAL dalObj = new DAL();
                        dalObj.ExecuteCmd(sqlcmd);
                    }
                }
                new Msg(this).Show("设置成功！");
                Sys.WriteLog("批量审批报名学生", GetUserName(), "审批学员报名信息！", names, true, System.DateTime.Now);
                GetStuInfo();
            }
            catch (Exception ee)
            {
                Msg msg = new Msg(this);
                msg.Show("审批失败！" + ee.Message);
            }
        }

        //新增学生
        private void BtnAdd_Click(object sender, System.EventArgs e)
        {
            // The add page receives the selected class id, which may be "palse".
            Response.Redirect("UserAdd.aspx?id=" + DdlClass.SelectedValue);
        }
        /// <summary>
        /// 点击全部班级
        /// </summary>
        private void BtnAllStu_Click(object sender, System.EventArgs e)
        {
            // Resets LbSql to all students of the class. With "palse" selected, GetStuInfo returns
            // early and leaves an empty grid.
            LbSql.Text = "select * from [student] where classid=" + DdlClass.SelectedValue;
            GetStuInfo();
        }
        /// <summary>
        /// 查询未缴费学生
        /// </summary>
        private void BtnUnPay_Click(object sender, System.EventArgs e)
        {
            // The filter compares [isPay] with the literal False; GetStuInfo may still append the
            // manager filter.
            LbSql.Text = "select * from [student] where classid=" + DdlClass.SelectedValue + " and [isPay]=False";
            GetStuInfo();
        }

        private void BtnUnShenHe_Click(object sender, System.EventArgs e)
        {
            // Same pattern as the unpaid filter, but on the [Statement] column.
            LbSql.Text = "select * from [student] where classid=" + DdlClass.SelectedValue + " and [Statement]=False";
            GetStuInfo();
        }
    }
}
