/*
 * Wraps one OLE DB connection to an Access (Jet) database file and runs SQL text through it,
 * either filling DataSets or DataTables or executing commands and readers. Each constructor only
 * builds the Jet connection string and creates the connection; nothing is opened until a method
 * runs. The fill methods and ExecuteCmd leave the connection closed when they return, while
 * ReadData leaves it open until the caller closes Reader.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;

namespace dorralor
{
	public class DAL
	{
		public OleDbConnection OleDbCon;
		public OleDbDataAdapter OleDbAdapter;
		public OleDbCommand OleCmd ;
		public OleDbDataReader Reader ;
		public DataSet ds;	
		public  DataTable dt;
		String ConnStr;

		/// <summary>
		/// The "Db" app setting is a path relative to the site root, so a root of C:\site\ and a
		/// setting of data\x.mdb give Data Source=C:\site\data\x.mdb.
		/// </summary>
		public DAL() //Access 连接 默认第一个
		{
			OleCmd=new OleDbCommand();
			ds=new DataSet();
            String mp = HttpContext.Current.Request.PhysicalApplicationPath;
            ConnStr = mp + System.Configuration.ConfigurationSettings.AppSettings["Db"];
			ConnStr="Provider=Microsoft.Jet.Oledb.4.0;Data Source="+ConnStr;
			this.Connect(ConnStr);
		}
		public DAL(String strCon1)  //绑定Access数据库  选择绑定
		{
			// The given path is also treated as relative to the web application's physical root.
			OleCmd=new OleDbCommand();
			ds=new DataSet();
            String mp = HttpContext.Current.Request.PhysicalApplicationPath;
			strCon1 =  "Provider=Microsoft.Jet.Oledb.4.0;Data Source="+mp+strCon1;
			this.Connect(strCon1);
		}
			
		//--------oleDB------
        public DAL(string strcon, bool yes)
		{
			// Unlike the other constructors, the path is used as given, with no site-root prefix.
			OleCmd=new OleDbCommand();
			ds=new DataSet();
			strcon="provider=microsoft.jet.oledb.4.0;data source=" + strcon;
			this.Connect(strcon);
		}
			
		private void Connect(String strCon)
		{
			OleDbCon=new OleDbConnection(strCon);
		}
		/// <summary>
		/// Tables pile up in the shared ds under their names, and Fill opens the closed connection
		/// itself for the duration of the call.
		/// </summary>
		public void FillDataSet(String strSql,String tableName)
		{
			OleDbAdapter=new OleDbDataAdapter(strSql,OleDbCon);
			OleDbAdapter.Fill(ds,tableName);
			OleDbCon.Close();
		}
		/// <summary>
		/// dt points at the table inside ds, so a later fill under the same name changes what dt
		/// shows.
		/// </summary>
		public void FillDataTable(String strSql,String tableName)
		{
			FillDataSet(strSql,tableName);
			dt=ds.Tables[tableName];
		}
		/// <summary>
		/// All commands share the single OleCmd instance, so only the latest SQL text is kept.
		/// </summary>
		private void CommandPrepare(String strSql)
		{
			OleCmd.Connection=OleDbCon;
			OleCmd.CommandText=strSql;
		}
		public int ExecuteCmd(String strSql) //执行完更新数据库，并返回受影响行数
		{
			int TheRowsNum;
			// The finally block closes the connection even when the command throws, so every call
			// starts and ends closed.
			this.CommandPrepare(strSql);
			if(OleDbCon.State==System.Data.ConnectionState.Closed)
			{
				OleDbCon.Open();
			}
			try
			{
				TheRowsNum=OleCmd.ExecuteNonQuery();
			}
			finally
			{
				OleDbCon.Close();
			}
			return TheRowsNum;
		}		
		
		/// <summary>
		/// CloseConnection ties the connection's lifetime to Reader, so the caller must close
		/// Reader to release it, and a failed ExecuteReader closes it here before rethrowing.
		/// </summary>
		public void ReadData(String strSql)
		{
			this.CommandPrepare(strSql);
			if(OleDbCon.State==System.Data.ConnectionState.Closed)
			{
				OleDbCon.Open();
			}
			try
			{
				Reader=OleCmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
			}
			catch
			{
				OleDbCon.Close();
				throw;
			}
		}



		/// <summary>
		/// This local DataSet hides the field, so ds and dt are left untouched and each call
		/// returns a table from a new set.
		/// </summary>
		public DataTable getDataTalbe(string strSql, string TableName)
		{
			DataSet ds=new DataSet();
			OleDbAdapter=new OleDbDataAdapter(strSql,OleDbCon);
			OleDbAdapter.Fill(ds,TableName);
			return ds.Tables[TableName];
		}

		public DataSet getDataSet(string strSql,string TableName)
		{
			DataSet ds=new DataSet();
			OleDbAdapter=new OleDbDataAdapter(strSql,OleDbCon);
			OleDbAdapter.Fill(ds,TableName);
			return ds;
		}
	}
}
