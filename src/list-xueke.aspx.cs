/*
 * Code-behind for the exam course-signup page. Construction prepares a data-access object, a meta
 * object, a fixed signup limit and today's date. On the first request, Page_Load fills the notice
 * label and runs the version check, while the message helper is rebuilt on every request. OnInit
 * calls InitializeComponent, which attaches Page_Load to the Load event.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace dorralor
{
    /// <summary>
    /// 考试报名--用户注册与信息确认后开始报考科目
    /// </summary>
    public class list_xueke : PageBase
    {
        protected LinkButton LinkButton1;
        protected Label lb_power;
        protected Button tbSubmit;
        private DAL myDbConn;
        protected System.Web.UI.HtmlControls.HtmlGenericControl d;
        protected Label lblStartTime;
        protected Label lblEndTime;     
        protected Label lbXk;
        protected Msg MessageBox;
        protected meta mt;
        protected int xianzhi;
        protected Label LbNumed;
        protected DateTime TimeNow;
        protected Label LiterSubjectInfo;
        protected HtmlGenericControl DivZsrs;
        protected HtmlGenericControl DivXgfy;
        protected Label LbXgfy;
        protected Label LbKxsj;
        protected Label LbXxzq;
        protected HtmlGenericControl DivKxsj;
        protected HtmlGenericControl DivXxzq;
        protected Label LbInfo;
        protected Label LbNotice;

        Sys SY = new Sys();

        #region 全局触发事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // This sits outside the IsPostBack test, so the helper is created on every request,
            // postbacks included.
            MessageBox = new Msg(this); 
            // The notice and version check run only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                //只在第一次加载时执行
              
                Sys.SetNotice(this, LbNotice);
                SY.CheckVersion(this);
            }
        }
        #endregion

        #region 过程
        /// <summary>
        /// ASP.NET builds a new page instance for each request, so these fields are set up again
        /// every time.
        /// </summary>
        public list_xueke()
        {
            //Creat a connection object for later user
            myDbConn = new DAL();
            mt = new meta();
            xianzhi = 24;//报名上限,最大上限为24门,与数据库无关
            // Rebuilding the date from its year, month and day parts drops the time of day, so
            // TimeNow holds the start of the current day.
            TimeNow = DateTime.Parse(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day);
        }     
        #endregion

        #region 生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load handler is attached during
        /// Init, before Load fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
