/*
 * A user control that only creates a DAL instance when constructed; its Page_Load, which OnInit
 * attaches to Load, does nothing.
 */
namespace dorralor
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class bottom : UserControl
    {
        protected Literal Literal111;
        private DAL dal;

        public bottom()
        {
            this.dal = new DAL();
        }

        private void Page_Load(object sender, EventArgs e)
        {
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
    }
}
