/*
 * Serves an admin page that shows the dorralor_list rows for one record set (the "beian" query
 * value) in a grid, lets the user search and choose which columns to show, and downloads the grid
 * as an Excel-readable HTML file. On the first request Page_Load finds the form id and passes it
 * to SetGridHeaders, which renames or hides grid columns from the dorralor_form labels. It then
 * calls BindData to fill the grid and BindDdlFindInfo to fill the search dropdown and the column
 * checkboxes. Later postbacks go to the button handlers, which rely on the grid state kept from
 * that first bind. Button4_Click matches checkbox text against the header text that SetGridHeaders
 * wrote.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Globalization;

namespace dorralor.administrator {
    public class OutPutExcel : System.Web.UI.Page {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button BtnGl;
        protected System.Web.UI.WebControls.Button Button4;
        /// <summary>
        /// Each item's value is a dorralor_list column name that BtnGl_Click puts straight into the
        /// search WHERE clause.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList DdlFinfInfo;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox tbFindInfo;
        /// <summary>
        /// Button4_Click matches these items by their display text against grid header text, so the
        /// labels here must equal the headers set in SetGridHeaders.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList CheckBoxList1;
        /// <summary>
        /// Columns are addressed by fixed index: 2 to 8 hold the standard fields and 10 to 39 hold
        /// the 30 custom fields.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DataGrid1;

        private void Page_Load(object sender, System.EventArgs e) {
            string sqlStr;
            DAL dal;
            // Runs only on the first GET; postbacks keep the grid, dropdown and checkbox contents
            // from view state, so rebinding here would undo a search or a column choice.
            if (!Page.IsPostBack) {
                // The beian value goes through Convert.ToInt32 before it is joined to the SQL
                // prefix. The first column of the first row is taken as the dorralor_form id.
                sqlStr = dorralor.admin.FormSql.ById + Convert.ToInt32(Request.QueryString["beian"]);
                dal = new DAL();
                dal.FillDataTable(sqlStr, "myTab");
                // If no form row is found, headers stay as the markup defines them, but the grid
                // is still bound.
                if (dal.dt.Rows.Count > 0) {
                    SetGridHeaders(dal.dt.Rows[0][0].ToString());
                }
                BindData();
                BindDdlFindInfo();
            }
        }

        /// <summary>
        /// Reads one dorralor_form row and either sets the header text of each grid column or hides
        /// that column. Nothing changes if the id matches no row.
        /// </summary>
        private void SetGridHeaders(string formId) {
            DAL sqldal;
            DAL dal;
            string sqlStr;
            string Col2;
            string Col3;
            string Col4;
            string Col5;
            string Col6;
            string Col7;
            string Col8;
            string Col9;
            string Col10;
            string Col11;
            string Col12;
            string Col13;
            string Col14;
            string Col15;
            string Col16;
            string Col17;
            string Col18;
            string Col19;
            string Col20;
            string Col21;
            string Col22;
            string Col23;
            string Col24;
            string Col25;
            string Col26;
            string Col27;
            string Col28;
            string Col29;
            string Col30;
            string Col31;
            string Col32;
            string Col33;
            string Col34;
            string Col35;
            string Col36;
            string Col37;
            string Col38;
            sqldal = new DAL();
            dal = new DAL();
            sqlStr = "select col8,col2,col10,col3,col4,col5,col6,col7,col11,col12,col13,col14,col15,col16,col17,col18,col19,col20,col21,col22,col23,col24,col25,col26,col27,col28,col29,col30,col31,col32,col33,col34,col35,col36,col37,col38,col39,col40 from dorralor_form where id=" + formId;
            sqldal.FillDataTable(sqlStr, "list");
            if (sqldal.dt.Rows.Count > 0) {
                sqldal.dt.Rows[0]["col8"].ToString();
                Col2 = sqldal.dt.Rows[0]["col2"].ToString();
                Col3 = sqldal.dt.Rows[0]["col10"].ToString();
                Col4 = sqldal.dt.Rows[0]["col3"].ToString();
                Col5 = sqldal.dt.Rows[0]["col4"].ToString();
                Col6 = sqldal.dt.Rows[0]["col5"].ToString();
                Col7 = sqldal.dt.Rows[0]["col6"].ToString();
                Col8 = sqldal.dt.Rows[0]["col7"].ToString();
                // A fixed label needs more than one character to count, so an empty or
                // one-character label hides the column. For example, col10 = "X" hides grid column
                // 8. The field-to-column mapping is not in order: col2 goes to column 2, col10 to
                // column 8, and col3 to col7 go to columns 3 to 7.
                if (Col3.Length > 1) {
                    DataGrid1.Columns[8].HeaderText = Col3;
                } else {
                    DataGrid1.Columns[8].Visible = false;
                }
                if (Col2.Length > 1) {
                    DataGrid1.Columns[2].HeaderText = Col2;
                } else {
                    DataGrid1.Columns[2].Visible = false;
                }
                if (Col4.Length > 1) {
                    DataGrid1.Columns[3].HeaderText = Col4;
                } else {
                    DataGrid1.Columns[3].Visible = false;
                }
                if (Col5.Length > 1) {
                    DataGrid1.Columns[4].HeaderText = Col5;
                } else {
                    DataGrid1.Columns[4].Visible = false;
                }
                if (Col6.Length > 1) {
                    DataGrid1.Columns[5].HeaderText = Col6;
                } else {
                    DataGrid1.Columns[5].Visible = false;
                }
                if (Col7.Length > 1) {
                    DataGrid1.Columns[6].HeaderText = Col7;
                } else {
                    DataGrid1.Columns[6].Visible = false;
                }
                if (Col8.Length > 1) {
                    DataGrid1.Columns[7].HeaderText = Col8;
                } else {
                    DataGrid1.Columns[7].Visible = false;
                }
                Col9 = sqldal.dt.Rows[0]["col11"].ToString();
                Col10 = sqldal.dt.Rows[0]["col12"].ToString();
                Col11 = sqldal.dt.Rows[0]["col13"].ToString();
                Col12 = sqldal.dt.Rows[0]["col14"].ToString();
                Col13 = sqldal.dt.Rows[0]["col15"].ToString();
                Col14 = sqldal.dt.Rows[0]["col16"].ToString();
                Col15 = sqldal.dt.Rows[0]["col17"].ToString();
                Col16 = sqldal.dt.Rows[0]["col18"].ToString();
                Col17 = sqldal.dt.Rows[0]["col19"].ToString();
                Col18 = sqldal.dt.Rows[0]["col20"].ToString();
                Col19 = sqldal.dt.Rows[0]["col21"].ToString();
                Col20 = sqldal.dt.Rows[0]["col22"].ToString();
                Col21 = sqldal.dt.Rows[0]["col23"].ToString();
                Col22 = sqldal.dt.Rows[0]["col24"].ToString();
                Col23 = sqldal.dt.Rows[0]["col25"].ToString();
                Col24 = sqldal.dt.Rows[0]["col26"].ToString();
                Col25 = sqldal.dt.Rows[0]["col27"].ToString();
                Col26 = sqldal.dt.Rows[0]["col28"].ToString();
                Col27 = sqldal.dt.Rows[0]["col29"].ToString();
                Col28 = sqldal.dt.Rows[0]["col30"].ToString();
                Col29 = sqldal.dt.Rows[0]["col31"].ToString();
                Col30 = sqldal.dt.Rows[0]["col32"].ToString();
                Col31 = sqldal.dt.Rows[0]["col33"].ToString();
                Col32 = sqldal.dt.Rows[0]["col34"].ToString();
                Col33 = sqldal.dt.Rows[0]["col35"].ToString();
                Col34 = sqldal.dt.Rows[0]["col36"].ToString();
                Col35 = sqldal.dt.Rows[0]["col37"].ToString();
                Col36 = sqldal.dt.Rows[0]["col38"].ToString();
                Col37 = sqldal.dt.Rows[0]["col39"].ToString();
                Col38 = sqldal.dt.Rows[0]["col40"].ToString();
                // These are the 30 custom labels, form columns col11 to col40 in order, each
                // stored as text split on '|'.
                string[] customFields = new string[] { Col9, Col10, Col11, Col12, Col13, Col14, Col15, Col16, Col17, Col18, Col19, Col20, Col21, Col22, Col23, Col24, Col25, Col26, Col27, Col28, Col29, Col30, Col31, Col32, Col33, Col34, Col35, Col36, Col37, Col38 };
                // Custom field i goes to grid column i + 9. For example, col11 (i = 1) drives
                // column 10 and col40 (i = 30) drives column 39.
                for (int i = 1; i <= 30; i++) {
                    string[] parts = customFields[i - 1].Split('|');
                    // A label of "无" or a second segment of "2" hides the column; any other value
                    // sets the header to the first segment. For example, "Phone|1" shows the
                    // header "Phone", and "Phone|2" hides column 10.
                    if (parts[0] == "无" || parts[1] == "2") {
                        DataGrid1.Columns[i + 9].Visible = false;
                    } else {
                        DataGrid1.Columns[i + 9].HeaderText = parts[0];
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list query from the "lst" query value, adds any optional columns the request
        /// asks for, and binds the result to the grid.
        /// </summary>
        private void BindData() {
            string sqlStr;
            DAL dal;
            sqlStr = "select " + Request.QueryString["lst"];
            // Only a plain column list (or *) from dorralor_list with a numeric beian filter is
            // accepted. Anything else is replaced by select * for the integer beian value.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sqlStr, @"^select (\*|\w+(\s*,\s*\w+)*) from dorralor_list where beian=\d+$")) {
                sqlStr = "select * from dorralor_list where beian=" + Convert.ToInt32(Request.QueryString["beian"]);
            }
            // Each flag equal to "1" inserts an aliased column just before " from ". Later inserts
            // land after earlier ones. For example, "select col2 from dorralor_list where beian=5"
            // with xqsel=1 and fsret=1 becomes "select col2 ,col1 as [区号] ,col8 as [审核] from
            // dorralor_list where beian=5".
            if (Request["xqsel"].ToString() == "1") {
                sqlStr = sqlStr.Replace(" from ", " ,col1 as [区号] from ");
            }
            if (Request["fsret"].ToString() == "1") {
                sqlStr = sqlStr.Replace(" from ", " ,col8 as [审核] from ");
            }
            if (Request["fsres"].ToString() == "1") {
                sqlStr = sqlStr.Replace(" from ", " ,col31 as [备注信息] from ");
            }
            if (Request["fsdat"].ToString() == "1") {
                sqlStr = sqlStr.Replace(" from ", " ,col36 as [留言反馈] from ");
            }
            dal = new DAL();
            dal.FillDataTable(sqlStr, "mylist");
            DataGrid1.DataSource = dal.dt;
            DataGrid1.DataBind();
        }

        /// <summary>
        /// Sends the grid as it now stands, with its visible columns, headers and bound rows, as an
        /// HTML table that Excel opens as an .xls attachment.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e) {
            string fileName;
            string sqlStr;
            DAL dal;
            System.Globalization.CultureInfo myCItrad;
            StringWriter stringWriter;
            HtmlTextWriter htmlWriter;
            fileName = "";
            sqlStr = dorralor.admin.FormSql.ById + Convert.ToInt32(Request.QueryString["beian"]);
            dal = new DAL();
            dal.FillDataTable(sqlStr, "myTab");
            if (dal.dt.Rows.Count > 0) {
                // The download is named after the form id. If no row is found the file name is
                // left empty.
                fileName = dal.dt.Rows[0][0].ToString() + ".xls";
            }
            // Clear drops any page output already buffered, so only the grid markup reaches the
            // client.
            Response.Clear();
            Response.Buffer = true;
            Response.Charset = "UTF-8";
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName + "");
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("UTF-8");
            Response.ContentType = "application/ms-excel";
            // With view state off, rendering adds no view-state data to the exported markup.
            this.EnableViewState = false;
            // The zh-CN culture is used to format values while the grid is written into the string
            // buffer.
            myCItrad = new CultureInfo("zh-CN", true);
            stringWriter = new System.IO.StringWriter(myCItrad);
            htmlWriter = new HtmlTextWriter(stringWriter);
            // Only DataGrid1 is rendered, not the whole page.
            DataGrid1.RenderControl(htmlWriter);
            Response.Write(stringWriter.ToString());
            // Ends the response so that the normal page rendering does not add the rest of the
            // page to the file.
            Response.End();
        }

        protected override void OnInit(EventArgs e) {
            // Handlers are attached before base.OnInit so that they are in place before the Load
            // and postback events fire.
            AddEvent();
            base.OnInit(e);
        }

        private void AddEvent() {
            this.BtnGl.Click += new System.EventHandler(BtnGl_Click);
            this.Button4.Click += new System.EventHandler(Button4_Click);
            this.Button2.Click += new System.EventHandler(Button2_Click);
            this.Button1.Click += new System.EventHandler(Button1_Click);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(DataGrid1_ItemDataBound);
            this.Load += new System.EventHandler(Page_Load);
        }

        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
            // Only data rows get the class; header, footer and pager rows do not. Cell 2 is the
            // grid column that SetGridHeaders drives from the col2 label.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {
                e.Item.Cells[2].Attributes.Add("class", "mnr");
            }
        }

        private void Button2_Click(object sender, System.EventArgs e) {
            Response.Redirect("beiansel.aspx");
        }

        /// <summary>
        /// Fills the search dropdown and the column checkboxes from the form labels. Both lists are
        /// cleared first so a repeat call does not duplicate items.
        /// </summary>
        private void BindDdlFindInfo() {
            string sqlstr;
            DAL dal;
            string Col1;
            string Col2;
            string Col3;
            string Col4;
            string Col5;
            string Col6;
            string Col7;
            string Col8;
            string Col9;
            string Col10;
            string Col11;
            string Col12;
            string Col13;
            string Col14;
            string Col15;
            string Col16;
            string Col17;
            string Col18;
            string Col19;
            string Col20;
            string Col21;
            string Col22;
            string Col23;
            string Col24;
            string Col25;
            string Col26;
            string Col27;
            string Col28;
            string Col29;
            string Col30;
            string Col31;
            string Col32;
            string Col33;
            string Col34;
            string Col35;
            string Col36;
            string[] Col;
            int k;
            DdlFinfInfo.Items.Clear();
            CheckBoxList1.Items.Clear();
            // The beian value is used directly as the dorralor_form id here, while SetGridHeaders
            // receives the id found through FormSql.ById.
            sqlstr = "select col8,col2,col10,col3,col4,col5,col6,col7,col11,col12,col13,col14,col15,col16,col17,col18,col19,col20,col21,col22,col23,col24,col25,col26,col27,col28,col29,col30,col31,col32,col33,col34,col35,col36,col37,col38,col39,col40 from dorralor_form where id=" + Convert.ToInt32(Request.QueryString["beian"]) + "";
            dal = new DAL();
            dal.FillDataTable(sqlstr, "list");
            // With no form row both lists stay empty, and the fixed items added further down are
            // skipped too.
            if (dal.dt.Rows.Count == 0) {
                return;
            }
            Col1 = dal.dt.Rows[0]["col8"].ToString();
            Col2 = dal.dt.Rows[0]["col2"].ToString();
            Col3 = dal.dt.Rows[0]["col10"].ToString();
            Col4 = dal.dt.Rows[0]["col3"].ToString();
            Col5 = dal.dt.Rows[0]["col4"].ToString();
            Col6 = dal.dt.Rows[0]["col5"].ToString();
            Col7 = dal.dt.Rows[0]["col6"].ToString();
            Col8 = dal.dt.Rows[0]["col7"].ToString();
            Col9 = dal.dt.Rows[0]["col11"].ToString();
            Col10 = dal.dt.Rows[0]["col12"].ToString();
            Col11 = dal.dt.Rows[0]["col13"].ToString();
            Col12 = dal.dt.Rows[0]["col14"].ToString();
            Col13 = dal.dt.Rows[0]["col15"].ToString();
            Col14 = dal.dt.Rows[0]["col16"].ToString();
            Col15 = dal.dt.Rows[0]["col17"].ToString();
            Col16 = dal.dt.Rows[0]["col18"].ToString();
            Col17 = dal.dt.Rows[0]["col19"].ToString();
            Col18 = dal.dt.Rows[0]["col20"].ToString();
            Col19 = dal.dt.Rows[0]["col21"].ToString();
            Col20 = dal.dt.Rows[0]["col22"].ToString();
            Col21 = dal.dt.Rows[0]["col23"].ToString();
            Col22 = dal.dt.Rows[0]["col24"].ToString();
            Col23 = dal.dt.Rows[0]["col25"].ToString();
            dal.dt.Rows[0]["col26"].ToString();
            Col24 = dal.dt.Rows[0]["col27"].ToString();
            Col25 = dal.dt.Rows[0]["col28"].ToString();
            Col26 = dal.dt.Rows[0]["col29"].ToString();
            dal.dt.Rows[0]["col30"].ToString();
            Col27 = dal.dt.Rows[0]["col31"].ToString();
            Col28 = dal.dt.Rows[0]["col32"].ToString();
            Col29 = dal.dt.Rows[0]["col33"].ToString();
            Col30 = dal.dt.Rows[0]["col34"].ToString();
            Col31 = dal.dt.Rows[0]["col35"].ToString();
            Col32 = dal.dt.Rows[0]["col36"].ToString();
            Col33 = dal.dt.Rows[0]["col37"].ToString();
            Col34 = dal.dt.Rows[0]["col38"].ToString();
            Col35 = dal.dt.Rows[0]["col39"].ToString();
            Col36 = dal.dt.Rows[0]["col40"].ToString();
            // Holds 28 labels: col11 to col25, col27 to col29 and col31 to col40. The numbering
            // further down follows each label's position in this array, not its form column, so
            // col27's label gets suffix 16.
            Col = new string[] { Col9, Col10, Col11, Col12, Col13, Col14, Col15, Col16, Col17, Col18, Col19, Col20, Col21, Col22, Col23, Col24, Col25, Col26, Col27, Col28, Col29, Col30, Col31, Col32, Col33, Col34, Col35, Col36 };
            // Fixed labels need at least one character here, while SetGridHeaders needs more than
            // one. Each label maps to a dorralor_list column: col8 to col1, col2 to col2, col10 to
            // col3, col3 to col9, col4 to col10, col5 to col4, col6 to col5 and col7 to col6.
            if (Col1.Length > 0) {
                DdlFinfInfo.Items.Add(new ListItem(Col1,"col1"));
                CheckBoxList1.Items.Add(new ListItem(Col1,"区号"));
            }
            if (Col2.Length > 0) {
                DdlFinfInfo.Items.Add(new ListItem(Col2,"col2"));
                CheckBoxList1.Items.Add(new ListItem(Col2,"col2"));
            }
            if (Col3.Length > 0) {
                DdlFinfInfo.Items.Add(new ListItem(Col3,"col3"));
                CheckBoxList1.Items.Add(new ListItem(Col3,"col3"));
            }
            if (Col4.Length > 0) {
                DdlFinfInfo.Items.Add(new ListItem(Col4,"col9"));
                CheckBoxList1.Items.Add(new ListItem(Col4,"col9"));
            }
            if (Col5.Length > 0) {
                DdlFinfInfo.Items.Add(new ListItem(Col5,"col10"));
                CheckBoxList1.Items.Add(new ListItem(Col5,"col10"));
            }
            if (Col6.Length > 0) {
                DdlFinfInfo.Items.Add(new ListItem(Col6,"col4"));
                CheckBoxList1.Items.Add(new ListItem(Col6,"col4"));
            }
            if (Col7.Length > 0) {
                DdlFinfInfo.Items.Add(new ListItem(Col7,"col5"));
                CheckBoxList1.Items.Add(new ListItem(Col7,"col5"));
            }
            if (Col8.Length > 0) {
                DdlFinfInfo.Items.Add(new ListItem(Col8,"col6"));
                CheckBoxList1.Items.Add(new ListItem(Col8,"col6"));
            }
            // Custom labels use the same "label|flag" test as SetGridHeaders. The item value joins
            // a fixed literal with the 1-based position, for example position 0 gives suffix 1.
            for (k = 0; k < Col.Length; k++) {
                string[] strcol = Col[k].Split('|');
                if (strcol[0] != "无" && strcol[1] != "2") {
                    DdlFinfInfo.Items.Add(new ListItem(strcol[0], "冬训预约表" + Convert.ToString(k + 1)));
                    CheckBoxList1.Items.Add(new ListItem(strcol[0], "自定义项" + Convert.ToString(k + 1)));
                }
            }
            // These search targets are added whatever the form defines.
            DdlFinfInfo.Items.Add(new ListItem("科目二预约日期", "col32"));
            DdlFinfInfo.Items.Add(new ListItem("科目三预约日期", "col33"));
            DdlFinfInfo.Items.Add(new ListItem("快速通道日期", "col34"));
            DdlFinfInfo.Items.Add(new ListItem("退款申请日期", "col35"));
            DdlFinfInfo.Items.Add(new ListItem("备注信息", "col31"));
            CheckBoxList1.Items.Add(new ListItem("区号", "col1"));
            CheckBoxList1.Items.Add(new ListItem("到场时间", "col21"));
            CheckBoxList1.Items.Add(new ListItem("审核时间", "col22"));
            CheckBoxList1.Items.Add(new ListItem("报名时间", "col23"));
            CheckBoxList1.Items.Add(new ListItem("缴费时间", "col24"));
            // Every item is checked unless its value is "col33". None of the values added above is
            // "col33", so each item starts checked.
            for (k = 0; k < CheckBoxList1.Items.Count; k++) {
                if (CheckBoxList1.Items[k].Value != "col33") {
                    CheckBoxList1.Items[k].Selected = true;
                } else {
                    CheckBoxList1.Items[k].Selected = false;
                }
            }
        }

        /// <summary>
        /// Runs a LIKE search on the column chosen in the dropdown and rebinds the grid with the
        /// matching rows.
        /// </summary>
        private void BtnGl_Click(object sender, System.EventArgs e) {
            string sqlStr;
            DAL sqldal;
            // An empty box shows a message and leaves the grid unchanged. Surrounding spaces are
            // trimmed and single quotes are doubled before the text goes into the SQL literal.
            if (tbFindInfo.Text != "") {
                sqlStr = "select * from dorralor_list where " + DdlFinfInfo.SelectedValue + " like '%" + tbFindInfo.Text.Trim().Replace("'", "''") + "%' and beian=" + Convert.ToInt32(Request["beian"]) + "";
                // Users whose role is neither admin nor SuperAdmin are also limited to the first
                // dorralor_Access id found for their admin name. This condition is ANDed with the
                // same beian equality.
                if (Sys.FindPower(this) != "admin" && Sys.FindPower(this) != "SuperAdmin") {
                    string sqlstrr = "select id from dorralor_Access where AccessUser='" + ("" + Sys.getAdminName(this)).Replace("'", "''") + "'";
                    DAL dalsql = new DAL();
                    dalsql.FillDataTable(sqlstrr, "myTabList");
                    sqlStr = "select * from dorralor_list where " + DdlFinfInfo.SelectedValue + " like '%" + tbFindInfo.Text.Trim().Replace("'", "''") + "%' and beian in (" + dalsql.dt.Rows[0][0].ToString() + ") and beian=" + Convert.ToInt32(Request["beian"]) + "";
                }
                sqldal = new DAL();
                sqldal.FillDataTable(sqlStr, "list");
                // Resets to the first page so a short result set is not asked for a page index it
                // does not have.
                DataGrid1.CurrentPageIndex = 0;
                if (sqldal.dt.Rows.Count > 0) {
                    DataGrid1.DataSource = sqldal.dt;
                    DataGrid1.DataBind();
                    return;
                }
                // When nothing matches, the grid keeps the rows it showed before and only a
                // message is shown.
                new Msg(this).Show("对不起，不存在符合条件的记录！");
                return;
            }
            new Msg(this).Show("搜索内容不能为空！");
        }

        /// <summary>
        /// Shows or hides grid columns according to the checkboxes. A column changes only when its
        /// header text equals an item's text.
        /// </summary>
        private void Button4_Click(object sender, System.EventArgs e) {
            int i;
            foreach (System.Web.UI.WebControls.DataGridColumn column in DataGrid1.Columns) {
                for (i = 0; i < CheckBoxList1.Items.Count; i++) {
                    // If several items share one text, the last match in list order sets the
                    // column's visibility. Columns with no matching item keep their current
                    // visibility.
                    if (column.HeaderText == CheckBoxList1.Items[i].Text) {
                        column.Visible = CheckBoxList1.Items[i].Selected;
                    }
                }
            }
        }
    }
} // end of root namespace
