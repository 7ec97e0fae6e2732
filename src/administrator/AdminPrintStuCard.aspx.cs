/*
 * Renders printable candidate cards as raw HTML for an admin page. Page_Load picks the path from
 * the query string: a dadorralor value prints the record whose uid matches it, an sname value
 * prints every record whose num starts with it, and with neither the page is hidden and a message
 * is written. Both paths run the same joined query through the shared check object. For each row
 * they fetch a layout template, fill its bracketed placeholders from the row and from lookups, and
 * write it between header and footer cells. On success the page's own controls are hidden, so only
 * the written HTML is rendered.
 */
using System.Runtime.CompilerServices;

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace dorralor.administrator
{
    /// <summary>
    /// Summary description for AdminPrintStuCard.
    /// </summary>
    public class AdminPrintStuCard : System.Web.UI.Page
    {
        /// <summary>
        /// Both print methods call FillDataTable on check and then read check.dt, so the rows they
        /// loop over come from that call.
        /// </summary>
        DAL check;
        DAL check2;
        DAL check3;

        /// <summary>
        /// Page_Load replaces this with a new Msg on every request.
        /// </summary>
        protected Msg MessageBox;
        protected System.Web.UI.HtmlControls.HtmlTable TbFind;
        protected System.Web.UI.WebControls.DropDownList DdlPx;
        protected System.Web.UI.WebControls.DropDownList DdlShowNo;
        Sys h;

		protected System.Web.UI.WebControls.Literal Literal1;


        /// <summary>
        /// Holds the dadorralor query value when one is given; the constructor starts it as an
        /// empty string.
        /// </summary>
        string id;

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so Page_Load is already attached to Load
        /// when the base initialization continues.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            MessageBox = new Msg(this);
            // dadorralor is tested first and returns, so a request carrying both dadorralor and
            // sname only prints by uid.
            if (Request.QueryString["dadorralor"] != null)
            {
                id = Request.QueryString["dadorralor"].ToString();
                PrintStuCard2(id);
                return;
            }

            if (Request.QueryString["sname"] != null)
            {
                string st = Request.QueryString["sname"].ToString();
                SearchPrint(st);
                return;
            }

            // Neither parameter was given: hiding the page suppresses its controls, and the
            // message written below becomes the whole response.
            Visible = false;
            Response.Write("没有找到要打印的数据");
        }


        /// <summary>
        /// Searchs the print.
        /// </summary>
        /// <param name="search">search key</param>
        private void SearchPrint(string search)
        {
            // Single quotes in the key are doubled before concatenation, so ab'c becomes ab''c
            // inside the literal. The trailing % makes this a prefix match: a key of 2007 matches
            // num 200701. All joins are left joins, so a master row still appears when a lookup
            // row is missing, with its joined columns empty.
            string sql = @"SELECT  m.*,a.authname,a.txttype,S.expvalues, s.expname,an.annotype,an.annoname,
                            tm.sname,u1.sname as utouch,u2.sname as utouch2
                            FROM ((((((enter2007_master m
                            left join agent2008 a on a.autoid=m.authid)
                            left join enter2007_settxttype s on s.idx=m.txttype_2007)
                            left join enter2007_annotype an on an.idx=m.annotype_2007)
                            left join agent2008 d on d.autoid=m.depid2)
                            left join enter2007_ttype tm on tm.autoid=m.ttype2007) 
                             left join accountuser u1 on u1.uid=m.ddzf_uid)
                              left join accountuser u2 on u2.uid=m.kdzf_uid
                            where positiontype=0 and batch=1 and num like '" + search.Replace("'", "''") + "%'";

            check.FillDataTable(sql, "table");
            // With no rows the page stays visible and Literal1 carries the message, so the normal
            // form renders instead of cards.
            if (check.dt.Rows.Count < 1)
            {
                Literal1.Text = "关键字没有搜索到任何内容";
                return;
            }

            // Page.Visible false stops the control tree from rendering, but text sent with
            // Response.Write is still output. That is why everything after this line goes through
            // Response.Write.
            Visible = false;
            Response.Write("<link href='/PrintProject3/Css/Printsuvey2.css' rel='stylesheet' type='text/css'>");
            Response.Write("<script language='javascript' src='/PrintProject3/js/printsuvey2.js'></script>");

            
            Response.Write("<link href='/PrintProject3/Css/Print.css' rel='stylesheet' type='text/css'>");
            Response.Write("<script language='javascript' src='/PrintProject3/js/Printstucard.js' ></script>");

            Response.Write("<center>");
            Response.Write("<span class='Noprint'>");
            // The text returned by Sys.GetSysConfigCookie is placed inside the checkbox tag as
            // attribute text. The two radios call dyimgs and dyzs from the scripts linked above,
            // and the second radio starts checked.
            Response.Write("<br><br>测试打印：<font color=red>下载AtxUtility.cab2.0版本可静默打印</font> 　可设置静默打印(不显示打印对话框，并自动选择默认打印机立即打印)　<input type='checkbox' onclick='chgMode()' id='chk1'" + Sys.GetSysConfigCookie(this, "WebPrintMode") + ">　　<input type='radio' name='printmode' onclick='dyimgs();'>逐个打印　　<input type='radio' name='printmode' onclick='dyzs();' checked>换行打印(每排3个)<BR><BR>");

            Response.Write("<object id='WebBrowser'  width='0'  height='0' classid='CLSID:8856F961-340A-11D0-A96B-00C04FD705A2'  VIEWASTEXT></object>");
            Response.Write("</span>");

            Response.Write("<div  style='border:1 outset;background-color: #FCFCFC; margin-top: 5px'>");


            // Each matching row yields one complete card block, written in query order.
            foreach (DataRow dr in check.dt.Rows)
            {
                // The template is looked up with authname converted to an integer, so authname
                // must hold integer text or Convert.ToInt32 throws.
                string html = h.GetDataBase("(SELECT * from template Where ttypeid=12)", "layout", Convert.ToInt32(dr["authname"].ToString()));
                // Fills [char1] through [char30] from columns char1 to char30. For example,
                // [char3] gets dr["char3"]. The row must have all thirty columns, or the DataRow
                // indexer throws.
                for (int i = 1; i <= 30; i++)
                {
                    html = h.ReplaceStr(html, "[" + "char" + i + "]", dr["char" + i].ToString());
                }
                html = h.ReplaceStr(html, "[txtbmdm]", dr["authname"].ToString());
                html = h.ReplaceStr(html, "[annoname]", dr["annoname"].ToString());
                html = h.ReplaceStr(html, "[txtname]", dr["txttype"].ToString());
                // These two sysconfig lookups pass keys 1 and 2 and do not depend on the row, yet
                // they run again for every row.
                html = h.ReplaceStr(html, "[num]", h.GetDataBase("sysconfig", "param3", 1));//报考编码
                html = h.ReplaceStr(html, "[idx]", h.GetDataBase("sysconfig", "param3", 2));

                // Print date and time come from the server clock when the row is processed.
                html = h.ReplaceStr(html, "[PrintDate]", DateTime.Now.ToShortDateString());
                html = h.ReplaceStr(html, "[PrintTime]", DateTime.Now.ToShortTimeString());

                html = h.ReplaceStr(html, "[regsite]", dr["regsite"].ToString());
                // smobile is parsed as a date for both the date and the time placeholder. A value
                // DateTime.Parse cannot read throws FormatException and stops the output partway.
                html = h.ReplaceStr(html, "[PrintDate2]", DateTime.Parse(dr["smobile"].ToString()).ToShortDateString());
                html = h.ReplaceStr(html, "[PrintTime2]", DateTime.Parse(dr["smobile"].ToString()).ToShortTimeString());

                html = h.ReplaceStr(html, "[examvenue]", dr["examvenue"].ToString());
                html = h.ReplaceStr(html, "[authname]", dr["authname"].ToString());
                // [isfzconfirmname] gets the raw positiontype text, not a label.
                html = h.ReplaceStr(html, "[isfzconfirmname]", dr["positiontype"].ToString());

                html = h.ReplaceStr(html, "[utouch]", dr["utouch"].ToString());
                html = h.ReplaceStr(html, "[utouch2]", dr["utouch2"].ToString());
                html = h.ReplaceStr(html, "[tmname]", dr["sname"].ToString());


                //打印卡
                if (dr["positiontype"].ToString() == "2")
                {
                    // A positiontype of "2" fills [fz] with a fixed notice block; any other value
                    // removes the placeholder.
                    html = h.ReplaceStr(html, "[fz]", "<span class='Add' style='display:block;overflow:hidden'><BR><BR><BR><left><br><font size=3>【示例书店】专业学位类考研配套真题教材热销中，每科提前备考一年，考试通过率100%！最新版目录订阅热线：010-55501234</font></left></span>");
                }
                else
                {
                    html = h.ReplaceStr(html, "[fz]", "");
                }

                // A txtorder of "0" means no lookup and an empty name. Any other value must be
                // integer text, which is used as the key into the agent lookup for bm.
                if (dr["txtorder"].ToString() != "0")
                {
                    html = h.ReplaceStr(html, "[txtorderName]", h.GetDataBase("(select autoid as id, bm from agent)", "bm", Convert.ToInt32(dr["txtorder"].ToString())));
                }
                else
                {
                    html = h.ReplaceStr(html, "[txtorderName]", "");
                }

                // Only handled when the template contains the marker. An expname of five or more
                // characters is shown in an Add3 span; shorter values remove the marker.
                if (html.IndexOf("[发证通信地址]") != -1)
                {
                    if (dr["expname"].ToString().Length > 4)
                    {
                        html = h.ReplaceStr(html, "[发证通信地址]", "<span class='Add3' style='display:block;overflow:hidden'><BR>" + dr["expname"].ToString() + "</span>");
                    }
                    else
                    {
                        html = h.ReplaceStr(html, "[发证通信地址]", "");
                    }
                }

                //地市邮编打印
                if (html.IndexOf("[地市邮编]") != -1 && html.IndexOf("[/地市邮编]") != -1)
                {
                    // s1 runs from the opening marker to the end of html, and s2 is cut from it
                    // through the closing marker. For "A[地市邮编]x|123|456[/地市邮编]B", s2 is
                    // "[地市邮编]x|123|456[/地市邮编]", and splitting on | gives "[地市邮编]x", "123" and
                    // "456[/地市邮编]".
                    string s1 = html.Substring(html.IndexOf("[地市邮编]"), html.Length - html.IndexOf("[地市邮编]"));
                    string s2 = s1.Substring(0, s1.IndexOf("[/地市邮编]") + "[/地市邮编]".Length);
                    string[] expvalues = s2.Split('|');
                    if (dr["expname"].ToString().Length > 4)
                    {
                        // The whole marked span is swapped for expvalues followed by parts 1 and 2
                        // of the split. In the example that is 123 and 456, after the closing
                        // marker is stripped from the last part. The first part is discarded.
                        html = h.ReplaceStr(html, s2, "<span class='Add6' style='display:block;overflow:hidden'>" + dr["expvalues"].ToString() + "&nbsp;<br>联系电话："+ expvalues[1] + "&nbsp;" + expvalues[2].Replace("[/地市邮编]", "") + "</span>");
                    }
                    else
                    {
                        html = h.ReplaceStr(html, s2, "");
                    }
                }


                // The query joins three agent2008 columns with | and looks up the joined value by
                // authid, which must be integer text. A value of "A|B|C" puts A in the top-left
                // cell, B in the title above the card and C in the title below it.
                string[] expvaluess = h.GetDataBase("(select autoid as id, expvalues & '|' & expname & '|' & heads as expvalues_expname_heads from agent2008)", "expvalues_expname_heads", Convert.ToInt32(dr["authid"].ToString())).Split('|');
                // Each card is wrapped in its own four-row table: header cell, upper title, filled
                // template, lower title.
                Response.Write("<table width=100% border=0><tr><td>" + expvaluess[0] + "</td><td>　</td></tr>");
                Response.Write("<tr><td><div id=Panel1 align=center><span id=Labelcoholtitle>" + expvaluess[1] + "</span></div></td></tr>");
                Response.Write("<tr><td><div align=center>");
                Response.Write(html);
                Response.Write("</div></td></tr>");
                Response.Write("<tr><td><div id=Panel1 align=center><span id=Labelcoholtitle>" + expvaluess[2] + "</span></div></td></tr>");
                Response.Write("<tr><td>　</td></tr></table>");
            }


            // Closes the bordered div and center opened before the loop.
            Response.Write("</div>");
            Response.Write("</center>");
        }



        /// <summary>
        /// The constructor creates the data objects and h before any event runs, so OnInit and
        /// Page_Load can use them.
        /// </summary>
        public AdminPrintStuCard()
        {
            check = new DAL();
            check2 = new DAL();
            check3 = new DAL();
            h = new Sys();
            id = "";
        }



        /// <summary>
        /// Prints the stu card2.
        /// </summary>
        /// <param name="id">The id.</param>
        private void PrintStuCard2(string id)
        {
            string sql;
            int i;

            // Same query as SearchPrint except for the filter: here m.uid must equal the whole id,
            // with its quotes doubled, so at most the rows sharing that uid are printed.
            sql = @" 
            SELECT  m.*,a.authname,a.txttype,S.expvalues, s.expname,an.annotype,an.annoname,
            tm.sname,u1.sname as utouch,u2.sname as utouch2
            FROM ((((((enter2007_master m
            left join agent2008 a on a.autoid=m.authid)
            left join enter2007_settxttype s on s.idx=m.txttype_2007)
            left join enter2007_annotype an on an.idx=m.annotype_2007)
            left join agent2008 d on d.autoid=m.depid2)
            left join enter2007_ttype tm on tm.autoid=m.ttype2007) 
            left join accountuser u1 on u1.uid=m.ddzf_uid)
            left join accountuser u2 on u2.uid=m.kdzf_uid
            where positiontype=0 and batch=1 and m.uid='"+id.Replace("'", "''")+"'";

            check.FillDataTable(sql, "table");
            // No match leaves the page visible with the message in Literal1, as in SearchPrint.
            if (check.dt.Rows.Count < 1)
            {
                Literal1.Text = "关键字没有搜索到任何内容";
                return;
            }

            // From here the header markup matches SearchPrint's, so the two outputs render alike.
            Visible = false;
            Response.Write("<link href='/PrintProject3/Css/Printsuvey2.css' rel='stylesheet' type='text/css'>");
            Response.Write("<script language='javascript' src='/PrintProject3/js/printsuvey2.js'></script>");
            Response.Write("<link href='/PrintProject3/Css/Print.css' rel='stylesheet' type='text/css'>");
            Response.Write("<script language='javascript' src='/PrintProject3/js/Printstucard.js' ></script>");
            Response.Write("<center>");
            Response.Write("<span class='Noprint'>");
            Response.Write("<br><br>测试打印：<font color=red>下载AtxUtility.cab2.0版本可静默打印</font> 　可设置静默打印(不显示打印对话框，并自动选择默认打印机立即打印)　<input type='checkbox' onclick='chgMode()' id='chk1'" + Sys.GetSysConfigCookie(this, "WebPrintMode") + ">　　<input type='radio' name='printmode' onclick='dyimgs();'>逐个打印　　<input type='radio' name='printmode' onclick='dyzs();' checked>换行打印(每排3个)<BR><BR>");
            Response.Write("<object id='WebBrowser'  width='0'  height='0' classid='CLSID:8856F961-340A-11D0-A96B-00C04FD705A2'  VIEWASTEXT></object>");
            Response.Write("</span>");
            Response.Write("<div  style='border:1 outset;background-color: #FCFCFC; margin-top: 5px'>");

            // The per-row filling below repeats SearchPrint step for step. A change to the
            // placeholder handling has to be made in both methods to keep the two cards identical.
            foreach (DataRow dr in check.dt.Rows)
            {
                string html = h.GetDataBase("(SELECT * from template Where ttypeid=12)", "layout", Convert.ToInt32(dr["authname"].ToString()));
                for (i = 1; i <= 30; i++)
                {
                    html = h.ReplaceStr(html, "[" + "char" + i + "]", dr["char" + i].ToString());
                }
                html = h.ReplaceStr(html, "[txtbmdm]", dr["authname"].ToString());
                html = h.ReplaceStr(html, "[annoname]", dr["annoname"].ToString());
                html = h.ReplaceStr(html, "[txtname]", dr["txttype"].ToString());
                html = h.ReplaceStr(html, "[num]", h.GetDataBase("sysconfig", "param3", 1));//报考编码
                html = h.ReplaceStr(html, "[idx]", h.GetDataBase("sysconfig", "param3", 2));

                html = h.ReplaceStr(html, "[PrintDate]", DateTime.Now.ToShortDateString());
                html = h.ReplaceStr(html, "[PrintTime]", DateTime.Now.ToShortTimeString());

                html = h.ReplaceStr(html, "[regsite]", dr["regsite"].ToString());
                // The same smobile parsing rule applies: an unreadable date throws and ends the
                // response mid-card.
                html = h.ReplaceStr(html, "[PrintDate2]", DateTime.Parse(dr["smobile"].ToString()).ToShortDateString());
                html = h.ReplaceStr(html, "[PrintTime2]", DateTime.Parse(dr["smobile"].ToString()).ToShortTimeString());

                html = h.ReplaceStr(html, "[examvenue]", dr["examvenue"].ToString());
                html = h.ReplaceStr(html, "[authname]", dr["authname"].ToString());
                html = h.ReplaceStr(html, "[isfzconfirmname]", dr["positiontype"].ToString());
               
                html = h.ReplaceStr(html, "[utouch]", dr["utouch"].ToString());
                html = h.ReplaceStr(html, "[utouch2]", dr["utouch2"].ToString());
                html = h.ReplaceStr(html, "[tmname]", dr["sname"].ToString());

                //打印卡
                if (dr["positiontype"].ToString()=="2")
                {
                    // A positiontype of "2" gets the fixed notice block; every other value clears
                    // [fz].
                    html = h.ReplaceStr(html, "[fz]", "<span class='Add' style='display:block;overflow:hidden'><BR><BR><BR><left><br><font size=3>【示例书店】专业学位类考研配套真题教材热销中，每科提前备考一年，考试通过率100%！最新版目录订阅热线：010-55501234</font></left></span>");
                }
                else
                {
                    html = h.ReplaceStr(html, "[fz]", "");
                }

                if (dr["txtorder"].ToString() != "0")
                {
                    html = h.ReplaceStr(html, "[txtorderName]", h.GetDataBase("(select autoid as id, bm from agent)", "bm", Convert.ToInt32(dr["txtorder"].ToString())));
                }
                else
                {
                    html = h.ReplaceStr(html, "[txtorderName]", "");
                }

                if (html.IndexOf("[发证通信地址]") != -1)
                {
                    if (dr["expname"].ToString().Length > 4)
                    {
                        html = h.ReplaceStr(html, "[发证通信地址]", "<span class='Add3' style='display:block;overflow:hidden'><BR>" + dr["expname"].ToString() + "</span>");
                    }
                    else
                    {
                        html = h.ReplaceStr(html, "[发证通信地址]", "");
                    }
                }

                //地市邮编打印
                if (html.IndexOf("[地市邮编]") != -1 && html.IndexOf("[/地市邮编]") != -1)
                {
                    // Same marker extraction as in SearchPrint: the text between the markers needs
                    // at least two | separators for parts 1 and 2 to exist.
                    string s1 = html.Substring(html.IndexOf("[地市邮编]"), html.Length - html.IndexOf("[地市邮编]"));
                    string s2 = s1.Substring(0, s1.IndexOf("[/地市邮编]") + "[/地市邮编]".Length);
                    string[] expvalues = s2.Split('|');
                    if (dr["expname"].ToString().Length > 4)
                    {
                        html = h.ReplaceStr(html, s2, "<span class='Add6' style='display:block;overflow:hidden'>" + dr["expvalues"].ToString() + "&nbsp;<br>联系电话：" + expvalues[1] + "&nbsp;" + expvalues[2].Replace("[/地市邮编]", "") + "</span>");
                    }
                    else
                    {
                        html = h.ReplaceStr(html, s2, "");
                    }
                }


                // Header, upper title and lower title for the card come from parts 0, 1 and 2 of
                // this lookup, keyed by authid.
                string[] expvaluess = h.GetDataBase("(select autoid as id, expvalues & '|' & expname & '|' & heads as expvalues_expname_heads from agent2008)", "expvalues_expname_heads", Convert.ToInt32(dr["authid"].ToString())).Split('|');
                Response.Write("<table width=100% border=0><tr><td>" + expvaluess[0] + "</td><td>　</td></tr>");
                Response.Write("<tr><td><div id=Panel1 align=center><span id=Labelcoholtitle>" + expvaluess[1] + "</span></div></td></tr>");
                Response.Write("<tr><td><div align=center>");
                Response.Write(html);
                Response.Write("</div></td></tr>");
                Response.Write("<tr><td><div id=Panel1 align=center><span id=Labelcoholtitle>" + expvaluess[2] + "</span></div></td></tr>");
                Response.Write("<tr><td>　</td></tr></table>");
            }

            // Closes the wrappers opened before the loop, after the last card.
            Response.Write("</div>");
            Response.Write("</center>");
        }
    }
}
