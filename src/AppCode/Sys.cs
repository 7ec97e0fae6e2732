/*
 * Helper class for an ASP.NET Web Forms application. It reads single values from database tables
 * through DAL, writes log rows, checks date and time strings, strips or rewrites listed substrings
 * in text, reads the forms-authentication identity of a page, and keeps encrypted configuration
 * values in a cookie. SetSysConfigCookie builds that cookie from the first row of two queries.
 * GetSysConfigCookie calls it before every read, so any read creates the cookie when the request
 * has none. CheckVersion and SetNotice are built on GetSysConfigCookie, and CheckIsClassAdmin
 * combines FindPower, getAdminName and one admin lookup per listed id.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;


namespace dorralor
{
    public class Sys
    {
        /// <summary>
        /// Instance DAL used by GetSysSetupInfo and GetDataBase, so calls on one Sys instance share
        /// this object and its Reader.
        /// </summary>
        protected DAL myDB;
        protected DAL myDB2;

        MySecurity ms;

        /// <summary>
        /// 可开放的最低系统版本
        /// </summary>
        private int low;

        public Sys()
        {
            //构造方法
            myDB = new DAL();
            myDB2 = new DAL();
            ms = new MySecurity();

            // CheckVersion compares the decrypted Version cookie value with this floor: 5 hides
            // the page, while 6 or more leaves it visible.
            low = 6;

        }

        /// <summary>
        /// Ignores its argument and returns a fixed multi-line contributor text.
        /// </summary>
        public string GetInfo(string aa)
        {

            return @"本代码贡献者：
张三（QQ：10000001）
李四（QQ：10000002）";

        }

        /// <summary>
        /// Drops the final character and splits the rest on '.', so "a.b.c." becomes ["a","b","c"].
        /// An empty string throws ArgumentOutOfRangeException from Remove, and null throws
        /// NullReferenceException.
        /// </summary>
        public string[] GetXueKeName(string aa)
        {
            string a = aa.Remove(aa.Length - 1, 1);
            char[] c = new char[1] { '.' };
            return a.Split(c);
        }



        //替换指定的字符
        public string ReplaceStr(string tmpStr, string KeyStr, string ComStr)
        {
            // The IndexOf check only skips Replace when the key is absent; the result is the same
            // either way. An empty KeyStr passes the check because IndexOf returns 0, and Replace
            // then throws ArgumentException.
            if (tmpStr.IndexOf(KeyStr) != -1)
            {
                tmpStr = tmpStr.Replace(KeyStr, ComStr);
            }
            return tmpStr;
        }

        //从系统配置中读取指定数据
        public string GetSysSetupInfo(string table, string field)
        {
            string sql;
            OleDbDataReader myReader;
            string ret_val;

            // Table and field names go into the statement exactly as given. The result is the
            // field from the last row read, or "" when there are no rows.
            sql = "select " + field + " from " + table;
            // FillDataTable and ReadData both receive the same statement, and only the reader from
            // ReadData feeds the result.
            myDB.FillDataTable(sql, table);
            myDB.ReadData(sql);
            myReader = myDB.Reader;
            ret_val = "";
            // Each row overwrites ret_val, so the last row wins. Convert.ToString turns a DBNull
            // field into "".
            while (myReader.Read())
            {
                ret_val = Convert.ToString(myReader[field]);
            }
            myReader.Close();
            return ret_val;
        }
        public string GetSysSetupInfo(string table, string field, string fieldSx, int id)
        {
            string sql;
            OleDbDataReader myReader;
            string ret_val;

            // Same lookup as the two-argument overload, filtered on fieldSx equal to the integer
            // id. For example, fieldSx "pid" and id 3 give "where pid = 3".
            sql = "select " + field + " from " + table + " where " + fieldSx + " = " + id;
            myDB.FillDataTable(sql, table);
            myDB.ReadData(sql);
            myReader = myDB.Reader;
            ret_val = "";
            while (myReader.Read())
            {
                ret_val = Convert.ToString(myReader[field]);
            }
            myReader.Close();
            return ret_val;
        }

        public string GetDataBase(string table, string field, int id)
        {
            string sql;
            OleDbDataReader myReader;
            string ret_val;

            // Same as the overload above with the filter column fixed to id.
            sql = "select " + field + " from " + table + " where id = " + id;
            myDB.FillDataTable(sql, table);
            myDB.ReadData(sql);
            myReader = myDB.Reader;
            ret_val = "";
            while (myReader.Read())
            {
                ret_val = Convert.ToString(myReader[field]);
            }
            myReader.Close();
            return ret_val;
        }

        //系统数据表名称（10：在线报名信息表）
        public static string SysTableList(int i)
        {
            // Only code 10 maps to a table name; every other code returns "".
            switch (i)
            {
                case 10:
                    return "[T09基本信息]";
                default:
                    return "";
            }
        }

        // 转义语句中的单引号
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. Null
            // stays null, which concatenates as an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        // 写系统日志
        public static void WriteLog(
			string LogType, string LogUser, string LogCmd, string LogTarget, 
			bool LogSuccess, DateTime LogTime)
        {
            // An empty LogUser skips logging entirely; null does not equal "" and is still logged.
            if (LogUser == "") return;
            // No column list is given, so the six values fill B_Baokao_Log in its column order.
            // LogSuccess becomes "True" or "False", and LogTime is written with the current
            // culture's DateTime format.
            string strSql = "insert into B_Baokao_Log values('" + EscapeSql(LogType) + "','" + EscapeSql(LogUser) + "'," +
                            "'" + EscapeSql(LogCmd) + "','" + EscapeSql(LogTarget) + "'," +
                            "'" + LogSuccess + "','" + LogTime + "')";
            // The method is static, so it cannot use myDB and creates its own DAL for each call.
            DAL da = new DAL();
            da.ExecuteCmd(strSql);
        }

        //检查日期字符串是否合法。
        public bool CheckDate(String str)
        {
            bool ret_val = false;
            // Accepts years 1900 to 2099, '/' or '-' separators that may be mixed, month 1 to 12
            // and day 1 to 31, with optional leading zeros. Day is not checked against month, so
            // "2023-02-31" matches. \A and \z anchor the whole string.
            string strRegex = @"\A((19|20)[0-9]{2})[\/-](([1-9])|(0[1-9])|(1[0-2]))[\/-](([1-9])|(0[1-9])|([1-2][0-9])|(3[0-1]))\z";

            RegexOptions options = RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline | RegexOptions.IgnoreCase;

            Regex re = new Regex(strRegex, options);

            // A null str makes IsMatch throw ArgumentNullException.
            if (re.IsMatch(str))
                ret_val = true;

            return ret_val;
        }

        //转换str，使之成为时间格式( "2004-08-09 15:30" ) 
        public bool CheckTime(String str)
        {
            bool ret_val = false;
            try
            {
                // Parsing uses the current culture. Convert.ToDateTime(null) returns
                // DateTime.MinValue, so null yields true. Only FormatException is caught.
                Convert.ToDateTime(str);

                ret_val = true;
            }
            catch (FormatException)
            {
                ret_val = false;
            }

            return ret_val;
        }

        //处理数据库操作语句中的非法字符
        public static string CheckSql(string tmpStr)
        {
            // Every listed substring is deleted without regard to case.
            string[] f = new string[]{
                                 ","
                                ,"!"
                                ,"=="
                                ,"<>"
                                ,"dbo.sysobjects"
                                ,"0x20%20%61%20"
                                ,"script>"
                                ,"alert("
                                ,"\\"
                                ,"0x20and%201"
                                ,"<>"
                                ,"%20or%20"
                                ,"and 1"
                                ,"or |"
                                ,"'or'"
                                ,"'and'"
                                ,"|or|"
                                ,"|and|"
                                ,"or%20"
                                ,"'%20or%20"
                                ,"%20and%20"
                                ,"'%20and%20"
                                ,"%20or"
                      };

            // Passes repeat until one full pass changes nothing, because a deletion can join
            // fragments into an earlier entry. Trace "=and 1=": pass one removes "and 1", leaving
            // "=="; pass two removes "==", leaving ""; pass three changes nothing and stops. Each
            // change shortens the string, so the loop ends. A null input returns null at once
            // because last and tmpStr start equal.
            for (string last = null; last != tmpStr; )
            {
                last = tmpStr;
                foreach (string a in f)
                {
                    if (tmpStr.IndexOf(a, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // Regex.Escape makes entries containing "(", "|" or "\" match literally
                        // rather than as pattern syntax.
                        tmpStr = Regex.Replace(tmpStr, Regex.Escape(a), "", RegexOptions.IgnoreCase);
                    }
                }
            }
            return tmpStr;
        }
        //处理数据库操作语句中的非法字符
        public static string TrueSql(string tmpStr)
        {
            // Entries in f are replaced by the entry at the same index in s, so both arrays must
            // stay the same length and in matching order; both currently hold 29 entries.
            string[] f = new string[]{
                                         "﹥"
                                ,"﹤"
                                ,"＝＝"
                                ,"＜＞"
                                ,"dｂo.ｓｙｓobｊｅcｔｓ"
                                ,"0ｘ２0%２0aｎｄ%２0"
                                ,"ｓｃｒｉｐt>"
                                ,"ａｌｅｒｔ("
                                ,"＼"
                                ,"0ｘ２0ａｎｄ%２01"
                                ,"＜＞"
                                ,"%２0ｏｒ%２0"
                                ,"ａｎｄ　1"
                                ,"ｏｒ　|"
                                ,"'ｏｒ'"
                                ,"'ａｎｄ'"
                                ,"|ｏｒ|"
                                ,"|ａｎｄ|"
                                ,"ｏｒ%２0"
                                ,"'%２0ｏｒ%２0"
                                ,"%２0ａｎｄ%２0"
                                ,"'%２0ａｎｄ%２0"
                                ,"%２0ｏｒ"
                                ,"%２0ａｎｄ"
                                ,"＠"
                                ,"０ｘ"
                                ,"ｃｈｒ（"
                                ,"ｄｅｌｅｔｅ　"
                                ,"ｔｒｕｎｃａｔｅ　"
                      };
            string[] s = new string[]{
                                         " > ",
                                        " < ",
                                        " == ",
                                        " <> ",
                                        "⒐ｏ㈠𝔰ⓨⓢoьj⒠ⓢⓣ",
                                        "0x20 and %20 ",
                                        "ꜱcrìpt >",
                                        "αlerᵵ ( ",
                                        "",
                                        "0x20 and 1 ",
                                        "<> ",
                                        " or ",
                                        "and 1",
                                        "or",
                                        " 'or' ",
                                        " 'and' ",
                                        "or",
                                        "and",
                                        " or ",
                                        " ' or  ",
                                        " and ",
                                        " ' and ",
                                        " or ",
                                        " and ",
                                        "@",
                                        "０ⅹ",
                                        "Ｃｈｒ（",
                                        "Ｄｅｌｅｔｅ",
                                        "Ｔｒｕｎｃａｔｅ"
                      };

            // A single pass in array order, unlike CheckSql. Text produced by one replacement is
            // seen by the entries after it.
            for (int i = 0; i < f.Length; i++)
            {
                if (tmpStr.IndexOf(f[i], StringComparison.OrdinalIgnoreCase) != -1)
                {
                    tmpStr = Regex.Replace(tmpStr, Regex.Escape(f[i]), s[i], RegexOptions.IgnoreCase);
                }
            }
            return tmpStr;
        }

        //取得管理员姓名
        public static string getAdminName(Page p)
        {
            // Throws InvalidCastException when the page's identity is not a FormsIdentity. The
            // result is the user name from the forms ticket.
            FormsIdentity id = (FormsIdentity)p.User.Identity;
            FormsAuthenticationTicket ticket = id.Ticket;

            return id.Name;
        }

        //取得管理员权限
        public static string FindPower(Page p)
        {
            FormsIdentity id = (FormsIdentity)p.User.Identity;
            FormsAuthenticationTicket ticket = id.Ticket;

            // Returns the ticket's UserData string unchanged; CheckIsClassAdmin treats "0" as full
            // access.
            return ticket.UserData;
        }

        //取得客户端IP地址
        public static string m_IP
        {
            // Reads HttpContext.Current, so it works only during a request.
            get { return HttpContext.Current.Request.UserHostAddress; }
        }

        public static void delDirtoryFiles(System.Web.UI.Page p, string Folder)
        {
            // Resolves the virtual folder on the server and lists only its top-level files.
            DirectoryInfo dInfo = new DirectoryInfo(p.Server.MapPath(Folder));
            FileInfo[] fileInfo = dInfo.GetFiles("*.*");
            foreach (FileInfo fl in fileInfo)
            {
                if (fl.Exists)
                {
                    try
                    {
                        fl.Delete();
                    }
                    catch (Exception e)
                    {
                        // A failed delete is reported through Msg, and the loop goes on with the
                        // remaining files, so several failures show several messages.
                        new Msg(p).Show("删除图片出错,请重试!" + e.Message);
                    }
                }
            }
        }

        //验证可视的系统版本(是否符合低通版本要求)
        public void CheckVersion(System.Web.UI.Page page)
        {
            try
            {
                // GetSysConfigCookie returns "-1" for a missing key or failed decryption, and -1 <
                // 6 hides the page. Non-numeric text makes Convert.ToInt32 throw, which goes to
                // the catch and leaves the page visible.
                if (Convert.ToInt32(GetSysConfigCookie(page, "Version")) < low)
                {
                    page.Visible = false;
                    new Msg(page).Show("该系统版本不是最新的，相关功能尚未开放！", "提示信息");
                }

            }
            catch
            {
                new Msg(page).Show("抱歉，考生三级报名功能不符合低通版本的最新开放要求，请联系低通进行相关验证工作，谢谢!", "提示信息");
            }
        }

        /// <summary>
        /// check class admin id
        /// </summary>
        /// <param name="AdminList"></param>
        /// <param name="P"></param>
        /// <returns></returns>
        public static bool CheckIsClassAdmin(string AdminList, Page P)
        {
            // Ids are separated by '|', so "3||7" yields "3", "", "7"; the empty and non-numeric
            // pieces are skipped. A null AdminList throws here, before the power check.
            string[] Admin = AdminList.Split('|');
            bool isTrue = false;
            // Power "0" returns true without any database lookup.
            if (FindPower(P) == "0")
            {
                isTrue = true;
                return isTrue;
            }
            for (int i = 0; i < Admin.Length; i++)
            {
                if (Admin[i].Length > 0)
                {
                    int adminId;
                    if (!int.TryParse(Admin[i], out adminId)) continue;
                    // Runs one query per valid id and compares the first row's Admin_Name
                    // case-sensitively with the logged-in name. The loop keeps running after a
                    // match, and the result can only go from false to true.
                    string sql = "SELECT * FROM Baokao_Admin WHERE Admin_id=" + adminId;
                    DAL D1 = new DAL();
                    D1.FillDataTable(sql, "Baokao_Admin");
                    if (D1.dt.Rows.Count > 0)
                    {
                        if (getAdminName(P) == D1.dt.Rows[0]["Admin_Name"].ToString())
                        {
                            isTrue = true;
                        }
                    }
                }

            }
            return isTrue;
        }

        /// <summary>
        /// Return Admin Name By Admin Id
        /// </summary>
        /// <param name="admin_id"></param>
        /// <returns></returns>
        public static string getAdminName(string admin_id)
        {
            // A non-numeric id and an id with no row return the same fallback text, so callers
            // cannot tell the two apart.
            int adminId;
            if (!int.TryParse(admin_id, out adminId))
            {
                return "无对应管理员";
            }
            string sql = "SELECT Admin_Name FROM Baokao_Admin WHERE Admin_id=" + adminId;
            DAL dal = new DAL();
            dal.FillDataTable(sql, "Kaoqu_Admin");
            if (dal.dt.Rows.Count > 0)
            {
                return dal.dt.Rows[0][0].ToString();
            }
            else
            {
                return "无对应管理员";
            }
        }

        //设置系统配置信息
        public static bool SetSysConfigCookie(System.Web.UI.Page p)
        {
            // The cookie name is the forms cookie name plus a fixed suffix; ReSetSysConfigCookie
            // and GetSysConfigCookie build the same string.
            String Coo = FormsAuthentication.FormsCookieName + "-SysConfig2";
            HttpCookie ck_sys = p.Request.Cookies[Coo];

            // The cookie is built only when the request lacks it. Otherwise the method returns
            // true at the end without checking its contents.
            if (ck_sys == null)     //cookie还没有创建
            {
                HttpCookie ck = new HttpCookie(FormsAuthentication.FormsCookieName + "-SysConfig2");
                ck.Value = "";
                // Expires 30 minutes after the server's local time.
                TimeSpan ts = new TimeSpan(0, 0, 30, 0, 0);//30分钟后过期
                ck.Expires = DateTime.Now + ts;

                String s1 = "select * from P_Code ";
                String s2 = "select * from dicitm Where pid = '0' and fkey = '17'";
            DAL dal=new DAL();
            DAL dal2=new DAL();
                dal.FillDataTable(s1, "P_Code");
                dal2.FillDataTable(s2, "PubDicitem");
                // Copies every column of the first P_Code row, encrypted. An empty P_Code result
                // throws here, outside the try below.
                foreach (System.Data.DataColumn dc in dal.dt.Columns) ck[dc.ColumnName] = MySecurity.EncryptSys(dal.dt.Rows[0][dc].ToString());

                // These keys were already set by the loop above when P_Code has these columns. A
                // missing column throws ArgumentException before the try, so the catch below does
                // not handle it.
                ck["SFXLPH"] = MySecurity.EncryptSys(dal.dt.Rows[0]["SFXLPH"].ToString());
                ck["XMMC"] = MySecurity.EncryptSys(dal.dt.Rows[0]["XMMC"].ToString());
                ck["KSKD"] = MySecurity.EncryptSys(dal.dt.Rows[0]["KSKD"].ToString());
                ck["BAXX"] = MySecurity.EncryptSys(dal.dt.Rows[0]["BAXX"].ToString());
                ck["QXMC"] = MySecurity.EncryptSys(dal.dt.Rows[0]["QXMC"].ToString());
                ck["KCSJ"] = MySecurity.EncryptSys(dal.dt.Rows[0]["KCSJ"].ToString());
                ck["LXXZ"] = MySecurity.EncryptSys(dal.dt.Rows[0]["LXXZ"].ToString());
                ck["KMXZ"] = MySecurity.EncryptSys(dal.dt.Rows[0]["KMXZ"].ToString());
                ck["NLY"] = MySecurity.EncryptSys(dal.dt.Rows[0]["NLY"].ToString());

                // Values come from the first dicitm row matching pid '0' and fkey '17'; an empty
                // result or missing column throws here, outside the try.
                ck["SEXREL"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["SEXREL"].ToString());
                ck["NATImp"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["NATImp"].ToString());
                ck["CARTYP"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["CARTYP"].ToString());
                ck["EDUIVE"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["EDUIVE"].ToString());
                ck["OCCTYP"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["OCCTYP"].ToString());
                ck["FromType"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["FromType"].ToString());
                ck["PostType"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["PostType"].ToString());
                ck["MJTYP"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["MJTYP"].ToString());

                ck["BMKSSJ"] = MySecurity.EncryptSys(dal.dt.Rows[0]["BMKSSJ"].ToString());
                ck["BMJSSJ"] = MySecurity.EncryptSys(dal.dt.Rows[0]["BMJSSJ"].ToString());

                try
                {
                    // Copies the already encrypted Version value as it stands, without decrypting
                    // and re-encrypting it.
                    ck["Version_sys"] = ck["Version"];
                    ck["BYQY"] = MySecurity.EncryptSys("0");
                    ck["FeiMin"] = MySecurity.EncryptSys("无");
                    ck["DiFangMin"] = MySecurity.EncryptSys("无");
                    ck["LIuXue"] = MySecurity.EncryptSys("无");
                    // ChuHuLeiBie is the only row lookup inside the try, so a dicitm row without
                    // that column leads to the catch.
                    ck["ChuHuLeiBie"] = MySecurity.EncryptSys(dal2.dt.Rows[0]["ChuHuLeiBie"].ToString());
                    ck["ZhaoGao"] = MySecurity.EncryptSys("无");

                    p.Response.Cookies.Add( ck);
                    // GetSysConfigCookie reads Request.Cookies right after calling this method, so
                    // the cookie must be in the request collection for the current request.
                    p.Request.Cookies.Add(ck); //Mono 不会把响应 cookie 加进请求
                    return true;
                }
                catch (System.Exception) //老客户端中没有新增加的特殊配置项，会抛出异常，处理方式重新统一设置一遍
                {
                    // The fallback forces Version to "6", which equals low, so CheckVersion
                    // passes, and the method returns false to signal that this path ran.
                    ck["SFXLPH"] = MySecurity.EncryptSys("1");
                    ck["Version"] = MySecurity.EncryptSys("6");
                    ck["BYQY"] = MySecurity.EncryptSys("0");
                    ck["FeiMin"] = MySecurity.EncryptSys("无");
                    ck["DiFangMin"] = MySecurity.EncryptSys("无");
                    ck["LIuXue"] = MySecurity.EncryptSys("无");
                    ck["ZhaoGao"] = MySecurity.EncryptSys("无");

                    p.Response.Cookies.Add( ck);
                    p.Request.Cookies.Add(ck); //Mono 不会把响应 cookie 加进请求
                    return false;
                }

            }

            // An existing cookie is reported as success without being rebuilt or checked.
            return true;
        }

        //还原系统配置信息
        public static void ReSetSysConfigCookie(System.Web.UI.Page p)
        {
            String Coo = FormsAuthentication.FormsCookieName + "-SysConfig2";
            HttpCookie cook = p.Request.Cookies[Coo];
            //如果已经存在，则进行修改。
            if (cook != null)
            {
                // A past expiry makes the browser drop the cookie, but the request copy stays, so
                // reads later in this request still see the old values. When there is no cookie, a
                // new one is built instead.
                cook.Expires = DateTime.Now.AddDays(-1);
                p.Response.Cookies.Add(cook);
            }
            else
                Sys.SetSysConfigCookie(p);
        }

        //读取系统配置信息
        public static string GetSysConfigCookie(System.Web.UI.Page p, String CookieKey)
        {
            // Makes sure the cookie exists; when it is missing, it is rebuilt from the database
            // before the read.
            SetSysConfigCookie(p);

            String Coo = FormsAuthentication.FormsCookieName + "-SysConfig2";
            HttpCookie cook = p.Request.Cookies[Coo];


            string str;
            try
            {
                // A missing key makes cook[CookieKey] null and ToString throw, so both a missing
                // key and a failed decryption end as "-1".
                str = MySecurity.DecryptSys(cook[CookieKey].ToString());
            }
            catch
            {
                str = "-1";
            }


            return (str);

        }

        #region

        public static void SetNotice(Page p, Label aa)
        {
            // GetSysConfigCookie gives "-1" rather than null for a missing key, so a missing
            // NoticeRun key puts "-1" in the label. Each call reruns the cookie check, up to three
            // times here.
            if (GetSysConfigCookie(p, "NoticeRun") != null && GetSysConfigCookie(p, "NoticeRun") != "表达式计算错误")
            {
                aa.Text = GetSysConfigCookie(p, "NoticeRun");
            }
            else
            {
                aa.Text = "";
            }
        }
        #endregion
    }
}
