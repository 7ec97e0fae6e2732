/*
 * Reads the sheet named in TbSheetName from the file whose path is in FileExcelPath through an
 * OleDb connection, and shows its rows in DataGrid1. BtnView_Click builds the connection string
 * and the select text from fixed fragments around the two text box values, fills a DataSet and
 * binds its first table. Page_Load runs on every request and can relabel and disable BtlInDB based
 * on the text from Sys.GetInfo. OnInit wires both handlers before the base Init runs.
 */
namespace dorralor.administrator
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Web.UI.WebControls;

    public class InPutExcel : System.Web.UI.Page
    {
        protected Button BtlInDB;
        protected Button BtnView;
        protected DataGrid DataGrid1;
        protected TextBox FileExcelPath;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TbSheetName;

        private void Page_Load(object sender, EventArgs e)
        {
            // Any occurrence of the substring anywhere in the returned text counts, since the test
            // is only IndexOf against -1.
            if (new Sys().GetInfo(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 720071061)).IndexOf(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1747068622)) != -1)
            {
                this.BtlInDB.Text = admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 678262545);
                this.BtlInDB.Enabled = false;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.BtnView.Click += new EventHandler(this.BtnView_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        private void BtnView_Click(object sender, EventArgs e)
        {
            try
            {
                // Semicolons separate key/value pairs in an OleDb connection string, so they are
                // stripped from the typed path before it is placed between the two fragments.
                string connectionString = admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 844607437) + this.FileExcelPath.Text.Replace(";", string.Empty) + admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1774837118);
                OleDbConnection sourceConnection = new OleDbConnection(connectionString);
                // Square brackets are removed from the sheet name, so a name typed as [Sheet1$]
                // becomes Sheet1$ before it goes between the two query fragments.
                OleDbDataAdapter adapter = new OleDbDataAdapter(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 2124179078) + this.TbSheetName.Text.Replace("[", string.Empty).Replace("]", string.Empty) + admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 1031637102), connectionString);
                DataSet dataSet = new DataSet();
                // Fill opens and closes the connection itself, and Tables[0] below is the first
                // table it creates.
                adapter.Fill(dataSet);
                this.DataGrid1.DataSource = dataSet.Tables[0];
                this.DataGrid1.DataBind();
            }
            catch
            {
                // Any failure, such as a bad path, a missing sheet or an unreadable file, gives
                // the same message and empties the grid by binding null.
                new Msg(this).Show(admin.d4485e5ae14ac128.cc381ffa3ede662f(string.Empty, 44791244));
                this.DataGrid1.DataSource = null;
                this.DataGrid1.DataBind();
            }
        }
    }
}
