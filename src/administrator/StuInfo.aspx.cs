/*
 * Shows one college record, with labels and visibility taken from a configurable field-set row.
 * Page_Load calls StudentIfo, which first calls query_isGuangdong. That method reads ISGD from
 * BM_MessionType using the messtypeid query value, or returns "%" when no row matches. StudentIfo
 * then takes the first BM_College row whose ISGD is LIKE that value and reads its FieldShow as a
 * BM_FieldSet id. GetFieldFieldSet loads that field-set row and the BM_College row named by the
 * colid query value. It fills thirty numbered Label/Literal/Div slots plus the ID, photo and name
 * blocks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace dorralor.administrator
{
    public class StuInfo : System.Web.UI.Page
    {
        /// <summary>
        /// The numbered Label, Literal and Div controls are found by building names such as "Label"
        /// + i in GetFieldFieldSet. Their IDs in the markup must therefore keep exactly this
        /// numbering, or the casts fail.
        /// </summary>
        protected Label Label1;
        protected Label Label2;
        protected Literal Literal2;
        protected HtmlGenericControl Div2;
        protected Label Label3;
        protected Literal Literal3;
        protected Label Label4;
        protected Literal Literal4;
        protected Label Label5;
        protected Literal Literal5;
        protected Label Label6;
        protected Literal Literal6;
        protected Label Label7;
        protected Literal Literal7;
        protected Label Label8;
        protected Literal Literal8;
        protected Label Label9;
        protected Literal Literal9;
        protected Label Label10;
        protected Literal Literal10;
        protected Label Label11;
        protected Literal Literal11;
        protected Label Label12;
        protected Literal Literal12;
        protected Label Label13;
        protected Literal Literal13;
        protected Label Label14;
        protected Literal Literal14;
        protected Label Label15;
        protected Literal Literal15;
        protected Label Label16;
        protected Literal Literal16;
        protected Label Label17;
        protected Literal Literal17;
        protected Label Label18;
        protected Literal Literal18;
        protected Label Label19;
        protected Literal Literal19;
        protected Label Label20;
        protected Literal Literal20;
        protected Label Label21;
        protected Literal Literal21;
        protected Label Label22;
        protected Literal Literal22;
        protected Label Label23;
        protected Literal Literal23;
        protected Label Label24;
        protected Literal Literal24;
        protected Label Label25;
        protected Literal Literal25;
        protected Label Label26;
        protected Literal Literal26;
        protected Label Label27;
        protected Literal Literal27;
        protected Label Label28;
        protected Literal Literal28;
        protected Label Label29;
        protected Literal Literal29;
        protected Label Label30;
        protected Literal Literal30;
        protected Label Label31;
        protected Literal Literal31;
        protected HtmlGenericControl Div1;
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
        protected HtmlGenericControl Div31;
        /// <summary>
        /// The name, ID and photo controls are filled outside the numbered loop, each from a named
        /// column.
        /// </summary>
        protected Label LabelName;
        protected Literal LiteralName;
        protected Label LabelIDport;
        protected Literal LiteralIDport;
        protected Label LabelPic;
        protected Literal LiteralPic;
        protected HtmlGenericControl DivName;
        protected HtmlGenericControl DivIDport;
        protected HtmlGenericControl DivPic;
        protected HtmlGenericControl DivClose;
        protected Literal Literal1;

        private void Page_Load(object sender, EventArgs e)
        {
            StudentIfo();
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Returns the first column of the first matching row as a string, or "%" when there is no
        /// row. Example: messtypeid=7 gives the query "where id=7". The int.Parse round trip lets
        /// only integer text into the SQL. A non-numeric value throws FormatException, and a
        /// missing key makes ToString throw NullReferenceException.
        /// </summary>
        private string query_isGuangdong()
        {
            string sqlstr = "select ISGD from BM_MessionType where id=" + int.Parse(Request.QueryString["messtypeid"].ToString()).ToString();

            DAL sdal = new DAL();
            sdal.FillDataTable(sqlstr, "guangdonglogo");

            if (sdal.dt.Rows.Count > 0)
            {
                string Isguangdong = sdal.dt.Rows[0][0].ToString();
                return Isguangdong;
            }
            else 
            {
                string Isguangdong = "%";
                return Isguangdong;
            }


        }
        private void StudentIfo()
        {
            DAL sdal = new DAL();

            // The result of query_isGuangdong is placed inside a quoted LIKE pattern. With "%" it
            // matches every row whose ISGD is not NULL.
            string sqlstr = "select top 1 * from BM_College where ISGD like '" + query_isGuangdong () + "'";

            sdal.FillDataTable(sqlstr, "StuzzInfoDa" );

            // If no college row matches, nothing is filled and every control keeps its markup
            // defaults.
            if (sdal.dt.Rows.Count > 0)
            {
                string FieldShow = sdal.dt.Rows[0]["FieldShow"].ToString();

                GetFieldFieldSet(FieldShow);
            }

        }
        /// <summary>
        /// S1 is the FieldShow value and is concatenated directly into the id filter. Two DAL
        /// instances are used so that the field-set result and the college result are each read
        /// from their own dt.
        /// </summary>
        private void GetFieldFieldSet(string S1) 
        {
            DAL sdal = new DAL();
            DAL sdal2 = new DAL();

            string sqlstr = "select * from BM_FieldSet where id=" + S1;

            sdal.FillDataTable(sqlstr, "StuzzInfoDa");

            // colid must be present and an integer, or this line throws in the same way as
            // messtypeid does.
            string sqlstr2 = "select * from BM_College where id=" + int.Parse(Request.QueryString["colid"].ToString()).ToString();

            sdal2.FillDataTable(sqlstr2, "StuzzInfoDa");

            // Both rows are required; if either query returns nothing, the page shows no field
            // values at all.
            if (sdal.dt.Rows.Count > 0 && sdal2.dt.Rows.Count > 0)
            {
                sdal.dt.Rows[0]["FieldName"].ToString();
                // The variable numbers are one higher than the column numbers. Column FieldName1
                // holds the ID label, FieldName2 the photo label, and FieldName3 through
                // FieldName32 the labels for slots 1 to 30.
                string FieldName2 = sdal.dt.Rows[0]["FieldName1"].ToString();
                string FieldName3 = sdal.dt.Rows[0]["FieldName2"].ToString();
                string FieldName4 = sdal.dt.Rows[0]["FieldName3"].ToString();
                string FieldName5 = sdal.dt.Rows[0]["FieldName4"].ToString();
                string FieldName6 = sdal.dt.Rows[0]["FieldName5"].ToString();
                string FieldName7 = sdal.dt.Rows[0]["FieldName6"].ToString();
                string FieldName8 = sdal.dt.Rows[0]["FieldName7"].ToString();
                string FieldName9 = sdal.dt.Rows[0]["FieldName8"].ToString();
                string FieldName10 = sdal.dt.Rows[0]["FieldName9"].ToString();
                string FieldName11 = sdal.dt.Rows[0]["FieldName10"].ToString();
                string FieldName12 = sdal.dt.Rows[0]["FieldName11"].ToString();
                string FieldName13 = sdal.dt.Rows[0]["FieldName12"].ToString();
                string FieldName14 = sdal.dt.Rows[0]["FieldName13"].ToString();
                string FieldName15 = sdal.dt.Rows[0]["FieldName14"].ToString();
                string FieldName16 = sdal.dt.Rows[0]["FieldName15"].ToString();
                string FieldName17 = sdal.dt.Rows[0]["FieldName16"].ToString();
                string FieldName18 = sdal.dt.Rows[0]["FieldName17"].ToString();
                string FieldName19 = sdal.dt.Rows[0]["FieldName18"].ToString();
                string FieldName20 = sdal.dt.Rows[0]["FieldName19"].ToString();
                string FieldName21 = sdal.dt.Rows[0]["FieldName20"].ToString();
                string FieldName22 = sdal.dt.Rows[0]["FieldName21"].ToString();
                string FieldName23 = sdal.dt.Rows[0]["FieldName22"].ToString();
                string FieldName24 = sdal.dt.Rows[0]["FieldName23"].ToString();
                string FieldName25 = sdal.dt.Rows[0]["FieldName24"].ToString();
                string FieldName26 = sdal.dt.Rows[0]["FieldName25"].ToString();
                string FieldName27 = sdal.dt.Rows[0]["FieldName26"].ToString();
                string FieldName28 = sdal.dt.Rows[0]["FieldName27"].ToString();
                string FieldName29 = sdal.dt.Rows[0]["FieldName28"].ToString();
                string FieldName30 = sdal.dt.Rows[0]["FieldName29"].ToString();
                string FieldName31 = sdal.dt.Rows[0]["FieldName30"].ToString();
                string FieldName32 = sdal.dt.Rows[0]["FieldName31"].ToString();
                string FieldName33 = sdal.dt.Rows[0]["FieldName32"].ToString();

                // getstr[0] is column FieldName3, so slot i reads getstr[i - 1]. For example, slot
                // 1 reads FieldName3 and slot 30 reads FieldName32.
                string[] getstr = {FieldName4,FieldName5,FieldName6,FieldName7,FieldName8,FieldName9,FieldName10,FieldName11,FieldName12,FieldName13,
                                      FieldName14,FieldName15,FieldName16,FieldName17,FieldName18,FieldName19,FieldName20,FieldName21,FieldName22,FieldName23,
                                      FieldName24,FieldName25,FieldName26,FieldName27,FieldName28,FieldName29,FieldName30,FieldName31,FieldName32,FieldName33 };
                                  
                // Only the text before the first '|' is used as the label. For example, "Phone|x"
                // shows "Phone". A value with no bar gives a one-element array, so parts[0] always
                // exists; an empty or DBNull value gives an empty label.
                for (int i = 1; i <= 30; i++)
                {
                     string[] parts= getstr[i - 1].Split('|');

                     if (parts[0] == "$NOSHOW$")
                     {
                         // The lookup depends on a control with ID "Div" + i existing. FindControl
                         // returns null otherwise, and setting Visible then throws.
                         HtmlGenericControl f1 = (HtmlGenericControl)(this.FindControl("Div" + i));
                         f1.Visible = false;
                     }
                     else
                     {

                         Label lb1 = (Label)(this.FindControl("Label" + i));
                         lb1.Text = parts[0];
                         Literal per1 = (Literal)(this.FindControl("Literal" + i));
                         // The value is read by ordinal i + 2: slot 1 reads column 3 and slot 30
                         // reads column 32. The BM_College column order must therefore line up
                         // with the field-set order. The text is HTML-encoded because a Literal
                         // renders its text unchanged.
                         per1.Text = HttpUtility.HtmlEncode(sdal2.dt.Rows[0][i + 2].ToString());
                     }
                    
                }
                //证件类别
                if (FieldName2 == "")
                {
                    // An empty label text hides the whole ID block. DBNull also converts to an
                    // empty string, so a NULL label hides it too.
                    DivIDport.Visible = false;

                }
                else
                {
                    LabelIDport.Text = FieldName2;
                    LiteralIDport.Text = HttpUtility.HtmlEncode(sdal2.dt.Rows[0]["IDport"].ToString());
                }
                //照片
                if (FieldName3 == "")
                {
                    DivPic.Visible = false;

                }
                else 
                {
                    LabelPic.Text = FieldName3;
                    // The Pic value is URL-path-encoded and then attribute-encoded because it goes
                    // into unquoted href and src attributes. Both attributes use the same "../../"
                    // prefix, and the thumbnail is drawn at a fixed 80 by 93 pixels.
                    LiteralPic.Text = "<a href=showpic.aspx?PicName=../../" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlPathEncode(sdal2.dt.Rows[0]["Pic"].ToString())) + " target=_blank><img src=../../" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlPathEncode(sdal2.dt.Rows[0]["Pic"].ToString())) + " width=80 height=93 border=1></a>";

                }
                //姓名
                LabelName.Text = "姓名";

                // The name block has a fixed label and is always shown whenever both rows were
                // found.
                LiteralName.Text = HttpUtility.HtmlEncode(sdal2.dt.Rows[0]["StuName"].ToString());


            }
        
        
        }
    }
}
