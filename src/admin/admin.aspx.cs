namespace dorralor.admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Dimac;
	using dorralor;


  
	/// <summary>
	///		admin 的摘要说明。
	/// </summary>
  public class admin : System.Web.UI.Page
  {
    #region  变量定义区

    protected System.Web.UI.WebControls.DataGrid DataGrid1;
    private DAL dal = new DAL();
    private MySecurity security = new MySecurity();
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Button btnCancle;
    protected System.Web.UI.WebControls.TextBox tbName;
    protected System.Web.UI.WebControls.TextBox tbPass;
    protected System.Web.UI.WebControls.DropDownList tbType;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.TextBox tbEmail;
    protected System.Web.UI.WebControls.TextBox tbQQ;
    protected System.Web.UI.WebControls.TextBox tbTel;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.Label LbRed;
    protected System.Web.UI.WebControls.Label LbBlue;
    protected System.Web.UI.WebControls.Label LbGreen;
    protected System.Web.UI.HtmlControls.HtmlGenericControl AdminList;
    protected System.Web.UI.WebControls.Label LbAqua;
    protected System.Web.UI.WebControls.TextBox TbRealName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected System.Web.UI.WebControls.Label LbClass1;
    protected System.Web.UI.WebControls.Label LbClass2;
    protected System.Web.UI.WebControls.Label LbClass3;
    protected System.Web.UI.WebControls.Label LbDorralor1;
    protected System.Web.UI.WebControls.Label LbDorralor2;
    protected System.Web.UI.WebControls.Label LbDorralor3;
    protected System.Web.UI.WebControls.Label LbDorralor4;
    protected System.Web.UI.WebControls.Label LbDorralor5;
    protected System.Web.UI.WebControls.LinkButton LbtnAdd;

    private Msg msg;

    #endregion

    #region  load函数区

    private void Page_Load(object sender, System.EventArgs e)
    {
      msg = new Msg(this);                 //实例化 Msg 类
      if (!this.IsPostBack)
      {
        this.BindDataGrid();

        Panel1.Visible = false;
        LbDorralor1.Text = Sys.GetSysConfigCookie(this, "guideline1");
        LbDorralor2.Text = Sys.GetSysConfigCookie(this, "guideline2");
        LbDorralor3.Text = Sys.GetSysConfigCookie(this, "guideline3");
        LbDorralor4.Text = Sys.GetSysConfigCookie(this, "guideline4");
        LbDorralor5.Text = Sys.GetSysConfigCookie(this, "guideline5");
        LbClass1.Text = Sys.GetSysConfigCookie(this, "exam_room_1");
        LbClass2.Text = Sys.GetSysConfigCookie(this, "exam_room_2");
        LbClass3.Text = Sys.GetSysConfigCookie(this, "exam_room_3");
      }

      if (Sys.FindPower(this) != "系统管理员")
      {
        LbtnAdd.Enabled = false;
        btnOK.Enabled = false;
      }
    }

    /// <summary>
    /// 绑定DataGrid1
    /// </summary>
    private void BindDataGrid()
    {
      string strCmd = "select id,UserName,UserType,[Password],RealName,email,QQ,Tel,LoginCount,LastTime from admin";
      dal.dt = new System.Data.DataTable();

      dal.FillDataTable(strCmd, "admin");

      this.DataGrid1.DataSource = dal.dt;
      DataGrid1.DataBind();
    }

    #endregion

    #region  Web 窗体设计器生成的代码
    override protected void OnInit(EventArgs e)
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
      this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_Cancel);
      this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_Edit);
      this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_Update);
      this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_Delete);
      this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
      base.Load += new System.EventHandler(this.Page_Load);
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
      this.LbtnAdd.Click += new System.EventHandler(this.m添加用户_Click);

    }
    #endregion

    private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
      if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.EditItem)
      {
        if (Sys.FindPower(this) != "系统管理员")
        {
          e.Item.Cells[5].Text = "<font color='#ff3300'>禁止</font>";

          //让不同管理员不能删除别人
          if (Sys.getAdminName(this).ToLower() != e.Item.Cells[1].Text.ToLower())
          {
            e.Item.Cells[4].Text = "<font color='#ff3300' title='" + e.Item.Cells[0].Text + "'>禁止</font>";
          }
        }
        else
        {
          e.Item.Cells[e.Item.Cells.Count - 1].Attributes.Add("onClick", "return confirm('确认删除用户\"" + e.Item.Cells[1].Text + "\"吗?')");
        }
      }

      if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
      {
        System.Web.UI.DataBoundLiteralControl dc;
        dc = (System.Web.UI.DataBoundLiteralControl)e.Item.Cells[3].Controls[0];
        if (dc.Text.Trim() == "0")
        {
          e.Item.Cells[3].Text = "<font color=#ff3300>设置管理员</font>";
        }
        if (dc.Text.Trim() == "1")
        {
          e.Item.Cells[3].Text = "<font color=blue>系统管理员</font>";
        }
        if (dc.Text.Trim() == "2")
        {
          e.Item.Cells[3].Text = "<font color=#336600>信息管理员</font>";
        }
        if (dc.Text.Trim() == "3")
        {
          e.Item.Cells[3].ForeColor = LbAqua.ForeColor;
          return;
        }
      }
    }

    private void DataGrid1_Cancel(object source, DataGridCommandEventArgs e)
    {
      DataGrid1.EditItemIndex = -1;
      BindDataGrid();
    }
    /// <summary>
    /// 获取当前的用户标识
    /// </summary>
    /// <returns>当前登录用户名</returns>
    private string GetCurrentUserID()
    {
      FormsIdentity ident;

      ident = (FormsIdentity)User.Identity;
      FormsAuthenticationTicket ticket = ident.Ticket;

      return ident.Name;
    }
    /// <summary>
    /// 删除用户并执行写日志操作
    /// </summary>
    private void DataGrid1_Delete(object sender, DataGridCommandEventArgs e)
    {
      bool exist = false;
      string strCmdAdmin = "select userName from admin";
      DAL dalAdmin = new DAL();

      dalAdmin.FillDataTable(strCmdAdmin, "admin");

      string strAdminTemp = "";
      if (dalAdmin.dt.Rows.Count > 0)
      {
        for (int j = 0; j < dalAdmin.dt.Rows.Count; j++)
        {
          strAdminTemp += dalAdmin.dt.Rows[j][0].ToString();
        }
      }
      string[] strAdmin = strAdminTemp.Split('|');

      for (int jj = 0; jj < strAdmin.Length; jj++)
      {
        if (strAdmin[jj] == e.Item.Cells[0].Text)
        {
          exist = true;
        }
      }
      if (exist)
      {
        msg.Show("对不起,正在删除的用户有管理原始表定位ActiveMio！", "");
        return;
      }
      string strCmd = "delete from admin where id=" + int.Parse(e.Item.Cells[0].Text);

      if (e.Item.Cells[1].Text == "admin" || e.Item.Cells[1].Text == "root")
      {
        msg.Show("对不起,客户端修改ActiveMio！", "");
        return;
      }

      try
      {

        dal.ExecuteCmd(strCmd);
        Sys.WriteLog("删除用户", GetCurrentUserID(), "", e.Item.Cells[1].Text, true, System.DateTime.Now);
        msg.Show("操作成功！二路径求异或属性ActiveMio", "");
       
        this.BindDataGrid();
      }
      catch (Exception ed)
      {
        msg.Show("操作失败，失败原因是：" + ed.Message);
      }
    }
    private void DataGrid1_Edit(object sender, DataGridCommandEventArgs e)
    {
      this.ViewState["txtSourceUser"] = e.Item.Cells[3].Text.Trim();
      Response.Redirect("../administrator/admin_info_edit.aspx?id=" + e.Item.Cells[0].Text.Trim());


    }

    private void DataGrid1_Update(object sender, DataGridCommandEventArgs e)
    {
      string strUserName = ((TextBox)e.Item.Cells[1].Controls[0]).Text;
      string strPassword = security.MD5(((TextBox)e.Item.Cells[2].Controls[0]).Text);
      string strUserType = ((DropDownList)e.Item.Cells[3].Controls[1]).SelectedValue;
      string strUserNameSql = strUserName.Replace("'", "''");

      string strCmd = "update admin set username='" + strUserNameSql + "',[Password]='" + strPassword + "',userType='" + strUserType.Replace("'", "''") + "',enableFlag='Y' where id=" + int.Parse(e.Item.Cells[0].Text);
      try
      {
        string strCmdTest = "select userName from admin where UserName='" + strUserNameSql + "' and id<>" + int.Parse(e.Item.Cells[0].Text);
        DataTable dtTest = dal.getDataTalbe(strCmdTest, "admin");

        if (dtTest.Rows.Count != 0)
        {
          throw new Exception("用户重复原始表定位ActiveMio");
        }
        dal.ExecuteCmd(strCmd);
        msg.Show("操作成功！");
       
        DataGrid1.EditItemIndex = -1;
        BindDataGrid();
      }
      catch (Exception ed)
      {
        msg.Show("操作失败，失败原因是：" + ed.Message);
      }
    }
    #region 添加用户
    private void m添加用户_Click(object sender, System.EventArgs e)
    {
      AdminList.Visible = false;
      Panel1.Visible = true;
    }
    #endregion
    #region 确定用户

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      string tbname = tbName.Text.Trim();


      string tbpass = security.MD5(tbPass.Text);
      string tbtype = tbType.SelectedValue;
      string tbemail = tbEmail.Text.Trim();
      string tbqq = tbQQ.Text.Trim();

      string TbrealName = TbRealName.Text.Trim();

      string tbtel = tbTel.Text.Trim();


      string strCmd = "insert into admin(UserName,[Password],userType,email,qq,tel,RealName)values('" + tbname.Replace("'", "''") + "','" + tbpass + "'," + "'" + tbtype.Replace("'", "''") + "',";
      strCmd += "'" + tbemail.Replace("'", "''") + "','" + tbqq.Replace("'", "''") + "','" + tbtel.Replace("'", "''") + "'" + ",'" + TbrealName.Replace("'", "''") + "')";
      try
      {
        string strCmdTest = "select userName from admin where UserName='" + tbname.Replace("'", "''") + "'";
        DataTable dtTest = dal.getDataTalbe(strCmdTest, "admin");

        if (dtTest.Rows.Count != 0)
        {
          throw new Exception("用户重复");
        }
        dal.ExecuteCmd(strCmd);
        Sys.WriteLog("添加用户", GetCurrentUserID(), "", tbname, true, System.DateTime.Now);
        msg.Show("操作成功！");	
        tbName.Text = "";
        tbPass.Text = "";
        tbEmail.Text = "";
        tbQQ.Text = "";
        tbTel.Text = "";
      }
      catch (Exception ed)
      {
        msg.Show("操作失败，失败原因是：" + ed.Message);	
      }
      finally
      {
        dal.OleCmd.Dispose();
        dal.OleDbCon.Dispose();
      }
    }
    #endregion
    private void btnCancle_Click(object sender, System.EventArgs e)
    {
      AdminList.Visible = true;

      BindDataGrid();
      Panel1.Visible = false;
    }


	}

}
