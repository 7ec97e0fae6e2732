/*
 * Adds addNum to the stored count of one record and prepends an entry to that record's history
 * text. Page_Load first requires two request values, and it requires Sys.FindPower to return one
 * of two accepted values. If either check fails, it only shows a message. Otherwise it reads the
 * row by id through DAL and writes the new total and history back in one update. It then logs the
 * change with Sys.WriteLog, re-reads the row to show the stored total, and writes a fixed string
 * to the response.
 */
namespace dorralor.administrator
{
    using System;

    public class jf : System.Web.UI.Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            // If either request value is missing, only a message is shown. Being present does not
            // make a value numeric, and the Convert.ToInt32 calls below throw on non-numeric text
            // outside any try block.
            if ((base.Request[admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 392286259)] == null) || (base.Request[admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1116804518)] == null))
            {
                new Msg(this).Show(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1641186180));
            }
            else if ((Sys.FindPower(this) != admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 829957908)) && (Sys.FindPower(this) != admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 922092392)))
            {
                // Reached when Sys.FindPower, called once per comparison, returns neither accepted
                // value.
                new Msg(this).Show(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2024326774));
            }
            else
            {
                // If no row matches, or the stored count cannot be parsed, oldPayNum stays 0 and
                // the new total equals addNum. In the no-row case, info and modNum also stay
                // empty.
                int oldPayNum = 0;
                string info = string.Empty;
                int id = Convert.ToInt32(base.Request[admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 40074063)].ToString());
                int addNum = Convert.ToInt32(base.Request[admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1259555158)].ToString());
                string modNum = string.Empty;
                // The id has already passed through Convert.ToInt32, so only an integer's text is
                // appended to the query.
                string selectSql = admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 309625450) + id;
                DAL dal = new DAL();
                dal.FillDataTable(selectSql, admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 261453775));
                if (dal.dt.Rows.Count > 0)
                {
                    try
                    {
                        // The empty catch swallows a parse failure, for example an empty or DBNull
                        // value whose ToString is empty, and leaves oldPayNum at 0.
                        oldPayNum = Convert.ToInt32(dal.dt.Rows[0][admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2008105761)].ToString());
                    }
                    catch
                    {
                    }
                    info = dal.dt.Rows[0][admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 793960282)].ToString();
                    modNum = dal.dt.Rows[0][admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1594424277)].ToString();
                }
                // checked makes an overflow throw instead of wrapping. For example, 2147483000
                // plus 1000 raises OverflowException, and because this line is outside the try the
                // exception leaves Page_Load.
                int payNum = checked(oldPayNum + addNum);
                // The new entry holds addNum, the current time and the admin name. A carriage
                // return and then the old info follow it, so the newest entry comes first.
                string newInfo = string.Concat(new object[] { admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 680564374), addNum, admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 237706113), DateTime.Now, admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 455185486), Sys.getAdminName(this), Convert.ToString('\r'), info });
                // Single quotes in the history text are doubled so it can sit inside a quoted SQL
                // literal. payNum and id are integers and are appended as they are.
                string updateSql = string.Concat(new object[] { admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 60627271), payNum, admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 320813533), newInfo.Replace("'", "''"), admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1112539557), id });
                try
                {
                    // The update, the log write and the re-read share one try. If any of them
                    // throws, the failure message is shown, even when the update has already been
                    // applied.
                    dal.ExecuteCmd(updateSql);
                    Sys.WriteLog(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2035343948), Sys.getAdminName(this), admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1781080376), admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 852440193) + modNum + admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1816099795) + id + admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 519833744) + addNum, true, DateTime.Now);
                    DAL resultDal = new DAL();
                    // A fresh DAL re-runs the same select so the message shows the total as stored
                    // after the update. Rows[0] assumes the row exists, and if it does not the
                    // catch below reports failure.
                    resultDal.FillDataTable(selectSql, admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1402346021));
                    new Msg(this).Show(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2002627668) + modNum + admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1764615066) + resultDal.dt.Rows[0][admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 872028867)].ToString());
                }
                catch
                {
                    new Msg(this).Show(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 225835128));
                }
                // Runs after either the success or the failure message, but only when both checks
                // above passed.
                base.Response.Write(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 70757679));
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }
    }
}
