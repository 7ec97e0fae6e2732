/*
 * Builds a print page of queued codes for the logged-in admin user and writes it to the response
 * as raw HTML. Page_Load first requires a signed admin cookie and a system print setting that
 * reads false. It then hands the cookie's UserID to printEKTPage. That method loads the user's
 * rows from lkt into dal.dt and fills a PrintInfo template for each row whose ekname is
 * button4_click(). It substitutes row values and Sys lookups into the template and hides the
 * normal page, so Literal1 shows text only when no rows exist.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace dorralor
{
   public class PrintStuCard : System.Web.UI.Page
   {
     protected System.Web.UI.WebControls.Literal Literal1;
     /// <summary>
     /// FillDataTable leaves its result in dal.dt, which printEKTPage reads right after each fill.
     /// </summary>
     DAL dal = new DAL();
     DAL dal1 = new DAL();
     DAL dalf = new DAL();
     Sys sys = new Sys();

     /// <summary>
     /// Attaches Page_Load before base.OnInit runs, so the handler is in place when the Load event
     /// fires.
     /// </summary>
     override protected void OnInit(EventArgs e)
     {
       InitializeComponent();
       base.OnInit(e);
     }

     private void InitializeComponent()
     {
       this.Load += new System.EventHandler(this.Page_Load);
     }

     private void Page_Load(object sender, EventArgs e)
     {
       //判断用户是否登陆
       String authcookname = FormsAuthentication.FormsCookieName + "admin";
       // The cookie name is the forms cookie name with "admin" appended, and a null result from
       // Msg.Signed is treated as an expired login.
       HttpCookie authcook = Msg.Signed(Request.Cookies[authcookname]);
       if (authcook == null)
       {
         //登录过期
         Response.Redirect("login.aspx");
         return;
       }			
       //检查打印参数是否设置就绪
       if (sys.GetSysSetupInfo( "打印方式" , "最终确定报名后" ).ToLower() == "False".ToLower())
       {
         printEKTPage(authcook["UserID"]);
       }
       else
       {      
         Response.Write( "系统设置已不再允许你打印, 请到管理页面 '系统设置->报名参数设置' 中修正打印参数！ " );
         return;
       }
     
     return ; 
     }

     private void printEKTPage(string userid) 
     {
       // A null UserID becomes an empty string, and single quotes are doubled so the value stays
       // inside the SQL string literal.
       String strSQL = "select * from lkt where extid='" + (userid ?? "").Replace("'", "''") + "'";
       dal.FillDataTable( strSQL , "lkt");
       if (dal.dt.Rows.Count <= 0)
       {
         Literal1.Text="请设置报名时获取学生信息的输入卡类文件！";		 
         return ;
       }
       // Hiding the page stops the server controls from rendering, so only the HTML written below
       // reaches the browser.
       this.Page.Visible = false;
       Response.Write("<link href=\"css/style.css\" type=\"text/css\" rel=\"stylesheet\">");
       Response.Write("<body onload=\"javascript:printPage1()\">");
       Response.Write("<table width=\"100%\" border=\"2\">");
       Response.Write("  <tr> ");
       Response.Write("    <td width=\"78%\">");
       Response.Write("需要排队打印的代码：");
       Response.Write("<textarea name=\"textarea\" cols=\"100\"");
       // The textarea's rows attribute comes from the cookbmclassrows config cookie.
       Response.Write(" rows=\"" + Sys.GetSysConfigCookie(this, "cookbmclassrows") + "\">");
       Response.Write("\r\n");
       foreach (DataRow dr in dal.dt.Rows)
       {
         if (dr["ekname"].ToString().ToLower() == "button4_click()")
         {
           // The template is read from PrintInfo.tmp using eketname as an integer ID, so a
           // non-numeric eketname makes Convert.ToInt32 throw.
           String strPrint = sys.GetDataBase("PrintInfo", "tmp", Convert.ToInt32( dr["eketname"].ToString() ) );
           if (strPrint.Trim().Length > 4)
           {
             // Maps each numbered placeholder to the matching column, for example @dbvalue7@ gets
             // serialx7, covering 1 through 30.
             for (int i = 1; i <= 30; i++)
             {
               strPrint = sys.ReplaceStr(strPrint, "@dbvalue" + i + "@", dr["serialx" + i].ToString());
             }
             strPrint = sys.ReplaceStr(strPrint, "@className@", dr["ClassText"].ToString());
             strPrint = sys.ReplaceStr(strPrint, "@coursePrice@", dr["zkcprice"].ToString());
             strPrint = sys.ReplaceStr(strPrint, "@courseOrder@", dr["ZK_KCXJ"].ToString());
             strPrint = sys.ReplaceStr(strPrint, "@recorddate@", sys.GetDataBase("CollegeCourse", "CourseText", Convert.ToInt32(dr["CollegeCourseId"].ToString())));
             strPrint = sys.ReplaceStr(strPrint, "@CollegeCoursePrice@", sys.GetDataBase("CollegeCourse", "CoursePrice", Convert.ToInt32(dr["CollegeCourseId"].ToString())));
             strPrint = sys.ReplaceStr(strPrint, "@printDate@", System.DateTime.Now.ToShortDateString());
             strPrint = sys.ReplaceStr(strPrint, "@printTime@", System.DateTime.Now.ToShortTimeString());
             // Both the date and the time placeholders come from the same parsed selfDate value.
             strPrint = sys.ReplaceStr(strPrint, "@selfDate@", System.DateTime.Parse(dr["selfDate"].ToString()).ToShortDateString());
             strPrint = sys.ReplaceStr(strPrint, "@selfTime@", System.DateTime.Parse(dr["selfDate"].ToString()).ToShortTimeString());
             strPrint = sys.ReplaceStr(strPrint, "@SZ_STUCODE@", dr["SZ_STUCODE"].ToString());
             strPrint = sys.ReplaceStr(strPrint, "@BelongDangCi@", dr["BelongDangCi"].ToString());
             strPrint = sys.ReplaceStr(strPrint, "@SZ_RECODECODE@", dr["SZ_RECODECODE"].ToString());
             strPrint = sys.ReplaceStr(strPrint, "@SZ_LISTCODE@", dr["SZ_LISTCODE"].ToString());
             strPrint = sys.ReplaceStr(strPrint, "@classPrintNum@", dr["classPrintNum"].ToString());
             if (dr["FeeType"].ToString() == "0")
             {
               strPrint = sys.ReplaceStr(strPrint, "@feePrintMethod@", "自己领取缴费凭证");
             }
             else
             {
               strPrint = sys.ReplaceStr(strPrint, "@feePrintMethod@", "服务器直接打印票据");
             }
             // "00" means no goods, so the name is blanked; any other code is used as a Goods ID.
             if (dr["ZK_GOODSTYPE"].ToString() != "00")
             {
               strPrint = sys.ReplaceStr(strPrint, "@goodsName@", sys.GetDataBase("Goods", "GoodsName", Convert.ToInt32(dr["ZK_GOODSTYPE"].ToString())));
             }
             else
             {
               strPrint = sys.ReplaceStr(strPrint, "@goodsName@", "");
             }
             // The test matches any "@charge" prefix, including @chargePrint, but only
             // @chargePattern@ is replaced here.
             if (strPrint.IndexOf("@charge") != -1)
             {
               if (dr["FeeValueXj"].ToString().Length > 4)
               {
                 strPrint = sys.ReplaceStr(strPrint, "@chargePattern@", "交费明细:" + dr["FeeValueXj"].ToString() + "点击获得交费清单");
               }
               else
               {
                 strPrint = sys.ReplaceStr(strPrint, "@chargePattern@", "");
               }
             }
             if (strPrint.IndexOf("@chargePrint") != -1)
             {
               string tmpst;
               // Takes the text from the first @chargePrint to the end, then cuts it after the
               // first 元; with no 元, IndexOf returns -1 and tmpname is empty.
               tmpst = strPrint.Substring(strPrint.IndexOf("@chargePrint"), strPrint.Length - strPrint.IndexOf("@chargePrint"));
               string tmpname; 
               tmpname = tmpst.Substring (0, tmpst.IndexOf("元") + 1);
               string[] feevalues = tmpname.Split('|');
               if (dr["FeeValueXj"].ToString().Length > 4)
               {
                 strPrint = sys.ReplaceStr(strPrint, tmpname, "" + dr["FeeValueXj"].ToString() + "总计：" + feevalues[1] + "元。" + feevalues[2].Replace("元", "") + "元");
 
               }
               else
               {
                 strPrint = sys.ReplaceStr (strPrint, tmpname, "");
               }
             }
             String[] strStuInfos;
             // The PrintFee ID selects a |-separated PrintInfo.Fee value. Pieces 0 and 1 go before
             // the filled template and piece 2 after it.
             strStuInfos = sys.GetDataBase("PrintInfo", "Fee", Convert.ToInt32(dr["PrintFee"].ToString())).Split('|'); 
             Response.Write("" + strStuInfos[0] + "");
             Response.Write("" + strStuInfos[1] + "");
             // These two writes together emit the closing textarea tag ahead of the filled
             // template.
             Response.Write("<");
             Response.Write("/textarea>");
             Response.Write(strPrint);
             Response.Write("<Br/></textarea>");
             Response.Write("" + strStuInfos[2] + "");
           }
           else
           {
             Response.Write("" + Sys.GetSysConfigCookie(this, "cookbmclassrows") + " ");
           }
         }
         else
         {
           // Rows with any other ekname add just a space to the output.
           Response.Write(" ");
         }
       }
       Response.Write("               </textarea>           </td>             <td width=\"22%\"> </td>   </tr> </table> <body/>  ");
     }

    
  }// end class
} //end name space
