/*
 * Builds printable card text for student records. On load, a Stuno list or a Kmid from the query
 * string selects one of two search methods; with neither, the page is hidden. Each search loads
 * Stu_message rows through D. For each row it takes that row's batch template from SysBmb, fills
 * its {jsxgzb...} placeholders from row columns and lookup tables, and frames it with header and
 * footer text from the batch's Txt_Print value. The framed text for all rows is joined into one
 * string for TextBox1, and Literal1 gets a textarea tag whose height comes from the PrintRows
 * setting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace dorralor.administrator
{
    public class AdminPrintStuCard2 : System.Web.UI.Page
    {
        protected Msg MessageBox;
        /// <summary>
        /// Data access shared by both searches: FillDataTable runs the query and the rows are then
        /// read from D.dt.
        /// </summary>
        DAL D = new DAL();
        DAL D2 = new DAL();
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.HtmlControls.HtmlTable TbFind;
        protected System.Web.UI.WebControls.DropDownList DdlPx;
        protected System.Web.UI.WebControls.DropDownList DdlShowNo;
        DAL D3 = new DAL();
        protected System.Web.UI.WebControls.TextBox TextBox1;
        /// <summary>
        /// Helper used for template lookups (GetDataBase), placeholder replacement (ReplaceStr) and
        /// the PrintRows setting (GetInfo).
        /// </summary>
        Sys S = new Sys();
        /// <summary>
        /// Raw Stuno query value as received; Search gets it before it is normalized.
        /// </summary>
        string Stunoa = "";


        /// <summary>
        /// Stuno is checked first, so when both parameters are present Kmid is ignored.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            MessageBox = new Msg(this);
            if (Request.QueryString["Stuno"] != null)
            {
                Stunoa = Request.QueryString["Stuno"].ToString();
                Search(Stunoa);
            }
            else if (Request.QueryString["Kmid"] != null)
            {
                string Kmid = Request.QueryString["Kmid"].ToString();
                Search2(Kmid);
            }
            else
            {
                // With neither parameter the page's controls are hidden and only this message text
                // is sent.
                this.Page.Visible = false;
                Response.Write("非法操作！");
                return;
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so that Page_Load is attached to Load
            // before the page lifecycle continues.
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

        /// <summary>
        /// Parses the trimmed value as a long and returns its canonical text, so only digits (and a
        /// sign) reach the SQL. " 0042 " becomes "42"; null, "" or "abc" become "0".
        /// </summary>
        private static string SafeId(string id)
        {
            long n;
            if (id != null && long.TryParse(id.Trim(), out n))
                return n.ToString();
            return "0";
        }

        /// <summary>
        /// Splits on commas, keeps only the entries that parse as long, and rejoins them. "12, x,7"
        /// gives "12,7"; if no entry parses it returns "0", so the IN list is never empty.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            StringBuilder sb = new StringBuilder();
            if (ids != null)
            {
                foreach (string item in ids.Split(','))
                {
                    long n;
                    if (long.TryParse(item.Trim(), out n))
                    {
                        if (sb.Length > 0)
                            sb.Append(',');
                        sb.Append(n);
                    }
                }
            }
            return sb.Length > 0 ? sb.ToString() : "0";
        }

        /// <summary>
        /// Prints every Stu_message row with the given Kmid, with no chushua condition. Kmid passes
        /// through SafeId, so a bad value queries Kmid=0.
        /// </summary>
        private void Search2(string Kmid)
        {
            string J = "";
            string SqlStr = "select * from Stu_message where Kmid=" + SafeId(Kmid);
            D.FillDataTable(SqlStr, "Stu_Message");
            // When no row matches, only the message is shown; the textarea tag and TextBox1 are
            // not set.
            if (D.dt.Rows.Count < 1)
            {
                Literal1.Text = "无符合条件的记录！";
                return;
            }
            else
            {
                foreach (DataRow DR in D.dt.Rows)
                {
                    // The template is chosen per row by baokaopici, so rows from different batches
                    // can use different layouts. Convert.ToInt32 throws if that column is not an
                    // integer.
                    string SQLtxt = S.GetDataBase("SysBmb", "Txt_jsxgzb", Convert.ToInt32(DR["baokaopici"].ToString()));
                    // Fills {jsxgzbzd1} through {jsxgzbzd30} from columns Zd1 to Zd30. Each token
                    // includes its closing brace, so replacing zd1 does not touch zd10 to zd19.
                    for (int i = 1; i <= 30; i++)
                    {
                        SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbzd" + i + "}", DR["Zd" + i].ToString());
                    }
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbcs}", DR["chushua"].ToString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbstuno}", DR["Stuno"].ToString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbstuname}", DR["stuName"].ToString());
                    // {jsxgzbsex} uses the SysSex lookup, whereas {jsxgzbxb} below hard-codes the
                    // text from the raw Sex value.
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbsex}", S.GetDataBase("SysSex", "Sex", Convert.ToInt32(DR["Sex"].ToString())));
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbjslx}", S.GetDataBase("SysJslx", "Title", Convert.ToInt32(DR["jslx"].ToString())));
                    // Print date and time come from the server clock at request time, formatted
                    // with the current culture's short patterns.
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbdyrq}", DateTime.Now.ToShortDateString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbdysj}", DateTime.Now.ToShortTimeString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbkcbz}", DR["Bmb_Bh"].ToString());
                    // Start shows only the date part of ddakssj and end only the time part of
                    // ddajssj. DateTime.Parse throws if either value is empty or not a date.
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbkssj}", DateTime.Parse(DR["ddakssj"].ToString()).ToShortDateString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbjssj}", DateTime.Parse(DR["ddajssj"].ToString()).ToShortTimeString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbtm}", DR["tel"].ToString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbjtdz}", DR["FamilyAdd"].ToString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbdadz}", DR["Address2"].ToString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbny}", DR["ny"].ToString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbbk}", DR["background"].ToString());
                    SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbdh}", DR["dh"].ToString());
                    // Only the exact text "1" gives 男; any other value, including empty, gives 女.
                    if (DR["Sex"].ToString() == "1")
                        SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbxb}", "男");
                    else
                        SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbxb}", "女");
                    // An empty zw blanks the placeholder instead of reaching Convert.ToInt32,
                    // which would throw on "".
                    if (DR["zw"].ToString() != "")
                        SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbzw}", S.GetDataBase("SysWork", "Txt", Convert.ToInt32(DR["zw"].ToString())));
                    else
                        SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbzw}", "");
                    // A ks value longer than 4 characters is shown inside full-width parentheses;
                    // a shorter value removes the placeholder entirely.
                    if (SQLtxt.IndexOf("{jsxgzbks}") != -1)
                    {
                        if (DR["ks"].ToString().Length > 4)
                        {
                            SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbks}", "（" + DR["ks"].ToString() + "）");
                        }
                        else
                        {
                            SQLtxt = S.ReplaceStr(SQLtxt, "{jsxgzbks}", "");
                        }
                    }
                    // Handles the first {jsxgzbkm...} token, taken from "{jsxgzbkm" up to the next
                    // "}". For "{jsxgzbkm|A|B}", YBMA is ["{jsxgzbkm","A","B}"]; with ks "ABCDE"
                    // the token becomes "{jsxgzbkmABCDE的A证件照片一张B最佳}", braces kept. The token needs
                    // at least two '|' or YBMA[2] throws.
                    if (SQLtxt.IndexOf("{jsxgzbkm") != -1)
                    {
                        string YBM = SQLtxt.Substring(SQLtxt.IndexOf("{jsxgzbkm"), SQLtxt.Length - SQLtxt.IndexOf("{jsxgzbkm"));
                        string YBM2 = YBM.Substring(0, YBM.IndexOf("}") + 1);
                        string[] YBMA = YBM2.Split('|');
                        if (DR["ks"].ToString().Length > 4)
                        {
                            SQLtxt = S.ReplaceStr(SQLtxt, YBM2, "{jsxgzbkm" + DR["ks"].ToString() + "的" + YBMA[1] + "证件照片一张" + YBMA[2].Replace("}", "") + "最佳}");
                        }
                        else
                        {
                            SQLtxt = S.ReplaceStr(SQLtxt, YBM2, "");
                        }
                    }
                    // Txt_Print must split into at least three '|' segments: the first two become
                    // centered headings and the third a right-aligned footer after the filled
                    // template.
                    string[] Print = S.GetDataBase("SysBmb", "Txt_Print", Convert.ToInt32(DR["baokaopici"].ToString())).Split('|');
                    J = J + "<div align=\"center\">" + Print[0] + "</div>";
                    J = J + "<div align=\"center\">" + Print[1] + "</div>";
                    J = J + "<table width=\"100%\">";
                    J = J + "<tr><td>";
                    J = J + SQLtxt;
                    J = J + "</td></tr></table>";
                    J = J + "<div align=\"right\">" + Print[2] + "</div>";
                    J = J + "</br>";
                }
            }
            // Literal1 carries only the opening textarea tag with the same name as TextBox1. Its
            // rows attribute is the PrintRows setting, and the HTML for all rows goes into
            // TextBox1.Text.
            Literal1.Text = "<textarea name=\"TextBox1\" cols=\"150\" rows=\"" + S.GetInfo("PrintRows") + "\">";
            TextBox1.Text = J;
        }

        /// <summary>
        /// Same card building as Search2, but it selects by a comma list of Stuno values. The
        /// SqlStr variable is reused to hold each row's template text after the query runs.
        /// </summary>
        private void Search(string Stuno)
        {
            string J = "";
            // Concatenating the bool true puts the text "True" in the SQL, so only rows whose
            // chushua equals True are returned.
            string SqlStr = "select * from Stu_message where 1=1 and stuno in (" + SafeIdList(Stuno) + ") and chushua=" + true;
            D.FillDataTable(SqlStr, "Stu_Message");
            if (D.dt.Rows.Count < 1)
            {
                Literal1.Text = "无符合条件的记录！";
                return;
            }
            else
            {
                foreach (DataRow DR in D.dt.Rows)
                {
                    // From here on, each row is filled exactly as in Search2. A change to
                    // placeholder handling has to be made in both methods to keep their output the
                    // same.
                    SqlStr = S.GetDataBase("SysBmb", "Txt_jsxgzb", Convert.ToInt32(DR["baokaopici"].ToString()));
                    for (int i = 1; i <= 30; i++)
                    {
                        SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbzd" + i + "}", DR["Zd" + i].ToString());
                    }
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbcs}", DR["chushua"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbstuno}", DR["Stuno"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbstuname}", DR["stuName"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbsex}", S.GetDataBase("SysSex", "Sex", Convert.ToInt32(DR["Sex"].ToString())));
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbjslx}", S.GetDataBase("SysJslx", "Title", Convert.ToInt32(DR["jslx"].ToString())));
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbdyrq}", DateTime.Now.ToShortDateString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbdysj}", DateTime.Now.ToShortTimeString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbkcbz}", DR["Bmb_Bh"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbkssj}", DateTime.Parse(DR["ddakssj"].ToString()).ToShortDateString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbjssj}", DateTime.Parse(DR["ddajssj"].ToString()).ToShortTimeString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbtm}", DR["tel"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbjtdz}", DR["FamilyAdd"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbdadz}", DR["Address2"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbny}", DR["ny"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbbk}", DR["background"].ToString());
                    SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbdh}", DR["dh"].ToString());
                    if (DR["Sex"].ToString() == "1")
                        SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbxb}", "男");
                    else
                        SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbxb}", "女");
                    if (DR["zw"].ToString() != "")
                        SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbzw}", S.GetDataBase("SysWork", "Txt", Convert.ToInt32(DR["zw"].ToString())));
                    else
                        SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbzw}", "");
                    if (SqlStr.IndexOf("{jsxgzbks}") != -1)
                    {
                        if (DR["ks"].ToString().Length > 4)
                        {
                            SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbks}", "（" + DR["ks"].ToString() + "）");
                        }
                        else
                        {
                            SqlStr = S.ReplaceStr(SqlStr, "{jsxgzbks}", "");
                        }
                    }
                    if (SqlStr.IndexOf("{jsxgzbkm") != -1)
                    {
                        string YBM = SqlStr.Substring(SqlStr.IndexOf("{jsxgzbkm"), SqlStr.Length - SqlStr.IndexOf("{jsxgzbkm"));
                        string YBM2 = YBM.Substring(0, YBM.IndexOf("}") + 1);
                        string[] YBMA = YBM2.Split('|');
                        if (DR["ks"].ToString().Length > 4)
                        {
                            SqlStr = S.ReplaceStr(SqlStr, YBM2, "{jsxgzbkm" + DR["ks"].ToString() + "的" + YBMA[1] + "证件照片一张" + YBMA[2].Replace("}", "") + "最佳}");
                        }
                        else
                        {
                            SqlStr = S.ReplaceStr(SqlStr, YBM2, "");
                        }
                    }
                    // Uses the same three-segment Txt_Print layout as Search2. A value with fewer
                    // than three '|' segments throws an index error here.
                    string[] Print = S.GetDataBase("SysBmb", "Txt_Print", Convert.ToInt32(DR["baokaopici"].ToString())).Split('|');
                    J = J + "<div align=\"center\">" + Print[0] + "</div>";
                    J = J + "<div align=\"center\">" + Print[1] + "</div>";
                    J = J + "<table width=\"100%\">";
                    J = J + "<tr><td>";
                    J = J + SqlStr;
                    J = J + "</td></tr></table>";
                    J = J + "<div align=\"right\">" + Print[2] + "</div>";
                    J = J + "</br>";
                }
            }
            // Same textarea handling as Search2. When no row matches, the early return above
            // leaves Literal1 showing only the no-records message.
            Literal1.Text = "<textarea name=\"TextBox1\" cols=\"150\" rows=\"" + S.GetInfo("PrintRows") + "\">";
            TextBox1.Text = J;
        }
    }
}
