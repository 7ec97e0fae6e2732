/*
 * Serves an admin form that adds one sign-up record to a category chosen in DdlClass, and builds
 * its fields from settings stored in the database. On first load, Page_Load fills the province and
 * city lists and the category list. It then calls LoadInfo, which reads the category's settings
 * and passes them to SetZdyInfo (which sections and custom fields to show) and to SetAdmin (the
 * admin dropdown and the button permissions). BtnUpPic_Click saves a photo and puts its web path
 * into FormPicA. BtnAdd_Click collects every visible control into one insert statement and then
 * redirects back to a blank form for the same category.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
//导入上传类
using dorralor.Upload;

namespace dorralor.administrator
{
	/// <summary>
	/// UserInfoAdd 的摘要说明。
	/// </summary>
	public partial class UserInfoAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label LabelAdminA;
		protected System.Web.UI.WebControls.DropDownList FormAdminC;
		protected System.Web.UI.WebControls.Label LabelAdminB;
		protected System.Web.UI.WebControls.Label LabelNameA;
		protected System.Web.UI.WebControls.TextBox FormNameA;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.Label LabelIdPortA;
		protected System.Web.UI.WebControls.TextBox FormIdPortA;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSfz;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidatorSfz;
		protected System.Web.UI.WebControls.Label LabelPsdA;
		protected System.Web.UI.WebControls.TextBox FormPsdA;

		#region 公共代码

		/// <summary>
		/// The thirty custom-field groups (LabelNA, FormNE, FormNC, FormND, FormNA, FormNB, LabelNB
		/// and DivN) are found by building their IDs from N in SetZdyInfo and BtnAdd_Click, so the
		/// control IDs in the markup must keep this exact pattern for every N from 1 to 30.
		/// </summary>
		protected System.Web.UI.WebControls.Label LabelUpPicA;
		protected System.Web.UI.WebControls.TextBox FormPicA;
		protected System.Web.UI.WebControls.Label LbZjzSize;
		protected System.Web.UI.WebControls.Button BtnUpPic;
		protected System.Web.UI.WebControls.Label LbyzmTitle;
		protected System.Web.UI.WebControls.Label Label1A;
		protected System.Web.UI.WebControls.Label Form1E;
		protected System.Web.UI.WebControls.DropDownList Form1C;
		protected System.Web.UI.WebControls.CheckBoxList Form1D;
		protected System.Web.UI.WebControls.TextBox Form1A;
		protected System.Web.UI.WebControls.TextBox Form1B;
		protected System.Web.UI.WebControls.Label Label1B;
		protected System.Web.UI.WebControls.Label Label2A;
		protected System.Web.UI.WebControls.Label Form2E;
		protected System.Web.UI.WebControls.DropDownList Form2C;
		protected System.Web.UI.WebControls.CheckBoxList Form2D;
		protected System.Web.UI.WebControls.TextBox Form2A;
		protected System.Web.UI.WebControls.TextBox Form2B;
		protected System.Web.UI.WebControls.Label Label2B;
		protected System.Web.UI.WebControls.Label Label3A;
		protected System.Web.UI.WebControls.Label Form3E;
		protected System.Web.UI.WebControls.DropDownList Form3C;
		protected System.Web.UI.WebControls.CheckBoxList Form3D;
		protected System.Web.UI.WebControls.TextBox Form3A;
		protected System.Web.UI.WebControls.TextBox Form3B;
		protected System.Web.UI.WebControls.Label Label3B;
		protected System.Web.UI.WebControls.Label Label4A;
		protected System.Web.UI.WebControls.Label Form4E;
		protected System.Web.UI.WebControls.DropDownList Form4C;
		protected System.Web.UI.WebControls.CheckBoxList Form4D;
		protected System.Web.UI.WebControls.TextBox Form4A;
		protected System.Web.UI.WebControls.TextBox Form4B;
		protected System.Web.UI.WebControls.Label Label4B;
		protected System.Web.UI.WebControls.Label Label5A;
		protected System.Web.UI.WebControls.Label Form5E;
		protected System.Web.UI.WebControls.DropDownList Form5C;
		protected System.Web.UI.WebControls.CheckBoxList Form5D;
		protected System.Web.UI.WebControls.TextBox Form5A;
		protected System.Web.UI.WebControls.TextBox Form5B;
		protected System.Web.UI.WebControls.Label Label5B;
		protected System.Web.UI.WebControls.Label Label6A;
		protected System.Web.UI.WebControls.Label Form6E;
		protected System.Web.UI.WebControls.DropDownList Form6C;
		protected System.Web.UI.WebControls.CheckBoxList Form6D;
		protected System.Web.UI.WebControls.TextBox Form6A;
		protected System.Web.UI.WebControls.TextBox Form6B;
		protected System.Web.UI.WebControls.Label Label6B;
		protected System.Web.UI.WebControls.Label Label7A;
		protected System.Web.UI.WebControls.Label Form7E;
		protected System.Web.UI.WebControls.DropDownList Form7C;
		protected System.Web.UI.WebControls.CheckBoxList Form7D;
		protected System.Web.UI.WebControls.TextBox Form7A;
		protected System.Web.UI.WebControls.TextBox Form7B;
		protected System.Web.UI.WebControls.Label Label7B;
		protected System.Web.UI.WebControls.Label Label8A;
		protected System.Web.UI.WebControls.Label Form8E;
		protected System.Web.UI.WebControls.DropDownList Form8C;
		protected System.Web.UI.WebControls.CheckBoxList Form8D;
		protected System.Web.UI.WebControls.TextBox Form8A;
		protected System.Web.UI.WebControls.TextBox Form8B;
		protected System.Web.UI.WebControls.Label Label8B;
		protected System.Web.UI.WebControls.Label Label9A;
		protected System.Web.UI.WebControls.Label Form9E;
		protected System.Web.UI.WebControls.DropDownList Form9C;
		protected System.Web.UI.WebControls.CheckBoxList Form9D;
		protected System.Web.UI.WebControls.TextBox Form9A;
		protected System.Web.UI.WebControls.TextBox Form9B;
		protected System.Web.UI.WebControls.Label Label9B;
		protected System.Web.UI.WebControls.Label Label10A;
		protected System.Web.UI.WebControls.Label Form10E;
		protected System.Web.UI.WebControls.DropDownList Form10C;
		protected System.Web.UI.WebControls.CheckBoxList Form10D;
		protected System.Web.UI.WebControls.TextBox Form10A;
		protected System.Web.UI.WebControls.TextBox Form10B;
		protected System.Web.UI.WebControls.Label Label10B;
		protected System.Web.UI.WebControls.Label Label11A;
		protected System.Web.UI.WebControls.Label Form11E;
		protected System.Web.UI.WebControls.DropDownList Form11C;
		protected System.Web.UI.WebControls.CheckBoxList Form11D;
		protected System.Web.UI.WebControls.TextBox Form11A;
		protected System.Web.UI.WebControls.TextBox Form11B;
		protected System.Web.UI.WebControls.Label Label11B;
		protected System.Web.UI.WebControls.Label Label12A;
		protected System.Web.UI.WebControls.Label Form12E;
		protected System.Web.UI.WebControls.DropDownList Form12C;
		protected System.Web.UI.WebControls.CheckBoxList Form12D;
		protected System.Web.UI.WebControls.TextBox Form12A;
		protected System.Web.UI.WebControls.TextBox Form12B;
		protected System.Web.UI.WebControls.Label Label12B;
		protected System.Web.UI.WebControls.Label Label13A;
		protected System.Web.UI.WebControls.Label Form13E;
		protected System.Web.UI.WebControls.DropDownList Form13C;
		protected System.Web.UI.WebControls.CheckBoxList Form13D;
		protected System.Web.UI.WebControls.TextBox Form13A;
		protected System.Web.UI.WebControls.TextBox Form13B;
		protected System.Web.UI.WebControls.Label Label13B;
		protected System.Web.UI.WebControls.Label Label14A;
		protected System.Web.UI.WebControls.Label Form14E;
		protected System.Web.UI.WebControls.DropDownList Form14C;
		protected System.Web.UI.WebControls.CheckBoxList Form14D;
		protected System.Web.UI.WebControls.TextBox Form14A;
		protected System.Web.UI.WebControls.TextBox Form14B;
		protected System.Web.UI.WebControls.Label Label14B;
		protected System.Web.UI.WebControls.Label Label15A;
		protected System.Web.UI.WebControls.Label Form15E;
		protected System.Web.UI.WebControls.DropDownList Form15C;
		protected System.Web.UI.WebControls.CheckBoxList Form15D;
		protected System.Web.UI.WebControls.TextBox Form15A;
		protected System.Web.UI.WebControls.TextBox Form15B;
		protected System.Web.UI.WebControls.Label Label15B;
		protected System.Web.UI.WebControls.Label Label16A;
		protected System.Web.UI.WebControls.Label Form16E;
		protected System.Web.UI.WebControls.DropDownList Form16C;
		protected System.Web.UI.WebControls.CheckBoxList Form16D;
		protected System.Web.UI.WebControls.TextBox Form16A;
		protected System.Web.UI.WebControls.TextBox Form16B;
		protected System.Web.UI.WebControls.Label Label16B;
		protected System.Web.UI.WebControls.Label Label17A;
		protected System.Web.UI.WebControls.Label Form17E;
		protected System.Web.UI.WebControls.DropDownList Form17C;
		protected System.Web.UI.WebControls.CheckBoxList Form17D;
		protected System.Web.UI.WebControls.TextBox Form17A;
		protected System.Web.UI.WebControls.TextBox Form17B;
		protected System.Web.UI.WebControls.Label Label17B;
		protected System.Web.UI.WebControls.Label Label18A;
		protected System.Web.UI.WebControls.Label Form18E;
		protected System.Web.UI.WebControls.DropDownList Form18C;
		protected System.Web.UI.WebControls.CheckBoxList Form18D;
		protected System.Web.UI.WebControls.TextBox Form18A;
		protected System.Web.UI.WebControls.TextBox Form18B;
		protected System.Web.UI.WebControls.Label Label18B;
		protected System.Web.UI.WebControls.Label Label19A;
		protected System.Web.UI.WebControls.Label Form19E;
		protected System.Web.UI.WebControls.DropDownList Form19C;
		protected System.Web.UI.WebControls.CheckBoxList Form19D;
		protected System.Web.UI.WebControls.TextBox Form19A;
		protected System.Web.UI.WebControls.TextBox Form19B;
		protected System.Web.UI.WebControls.Label Label19B;
		protected System.Web.UI.WebControls.Label Label20A;
		protected System.Web.UI.WebControls.Label Form20E;
		protected System.Web.UI.WebControls.DropDownList Form20C;
		protected System.Web.UI.WebControls.CheckBoxList Form20D;
		protected System.Web.UI.WebControls.TextBox Form20A;
		protected System.Web.UI.WebControls.TextBox Form20B;
		protected System.Web.UI.WebControls.Label Label20B;
		protected System.Web.UI.WebControls.Label Label21A;
		protected System.Web.UI.WebControls.Label Form21E;
		protected System.Web.UI.WebControls.DropDownList Form21C;
		protected System.Web.UI.WebControls.CheckBoxList Form21D;
		protected System.Web.UI.WebControls.TextBox Form21A;
		protected System.Web.UI.WebControls.TextBox Form21B;
		protected System.Web.UI.WebControls.Label Label21B;
		protected System.Web.UI.WebControls.Label Label22A;
		protected System.Web.UI.WebControls.Label Form22E;
		protected System.Web.UI.WebControls.DropDownList Form22C;
		protected System.Web.UI.WebControls.CheckBoxList Form22D;
		protected System.Web.UI.WebControls.TextBox Form22A;
		protected System.Web.UI.WebControls.TextBox Form22B;
		protected System.Web.UI.WebControls.Label Label22B;
		protected System.Web.UI.WebControls.Label Label23A;
		protected System.Web.UI.WebControls.Label Form23E;
		protected System.Web.UI.WebControls.DropDownList Form23C;
		protected System.Web.UI.WebControls.CheckBoxList Form23D;
		protected System.Web.UI.WebControls.TextBox Form23A;
		protected System.Web.UI.WebControls.TextBox Form23B;
		protected System.Web.UI.WebControls.Label Label23B;
		protected System.Web.UI.WebControls.Label Label24A;
		protected System.Web.UI.WebControls.Label Form24E;
		protected System.Web.UI.WebControls.DropDownList Form24C;
		protected System.Web.UI.WebControls.CheckBoxList Form24D;
		protected System.Web.UI.WebControls.TextBox Form24A;
		protected System.Web.UI.WebControls.TextBox Form24B;
		protected System.Web.UI.WebControls.Label Label24B;
		protected System.Web.UI.WebControls.Label Label25A;
		protected System.Web.UI.WebControls.Label Form25E;
		protected System.Web.UI.WebControls.DropDownList Form25C;
		protected System.Web.UI.WebControls.CheckBoxList Form25D;
		protected System.Web.UI.WebControls.TextBox Form25A;
		protected System.Web.UI.WebControls.TextBox Form25B;
		protected System.Web.UI.WebControls.Label Label25B;
		protected System.Web.UI.WebControls.Label Label26A;
		protected System.Web.UI.WebControls.Label Form26E;
		protected System.Web.UI.WebControls.DropDownList Form26C;
		protected System.Web.UI.WebControls.CheckBoxList Form26D;
		protected System.Web.UI.WebControls.TextBox Form26A;
		protected System.Web.UI.WebControls.TextBox Form26B;
		protected System.Web.UI.WebControls.Label Label26B;
		protected System.Web.UI.WebControls.Label Label27A;
		protected System.Web.UI.WebControls.Label Form27E;
		protected System.Web.UI.WebControls.DropDownList Form27C;
		protected System.Web.UI.WebControls.CheckBoxList Form27D;
		protected System.Web.UI.WebControls.TextBox Form27A;
		protected System.Web.UI.WebControls.TextBox Form27B;
		protected System.Web.UI.WebControls.Label Label27B;
		protected System.Web.UI.WebControls.Label Label28A;
		protected System.Web.UI.WebControls.Label Form28E;
		protected System.Web.UI.WebControls.DropDownList Form28C;
		protected System.Web.UI.WebControls.CheckBoxList Form28D;
		protected System.Web.UI.WebControls.TextBox Form28A;
		protected System.Web.UI.WebControls.TextBox Form28B;
		protected System.Web.UI.WebControls.Label Label28B;
		protected System.Web.UI.WebControls.Label Label29A;
		protected System.Web.UI.WebControls.Label Form29E;
		protected System.Web.UI.WebControls.DropDownList Form29C;
		protected System.Web.UI.WebControls.CheckBoxList Form29D;
		protected System.Web.UI.WebControls.TextBox Form29A;
		protected System.Web.UI.WebControls.TextBox Form29B;
		protected System.Web.UI.WebControls.Label Label29B;
		protected System.Web.UI.WebControls.Label Label30A;
		protected System.Web.UI.WebControls.Label Form30E;
		protected System.Web.UI.WebControls.DropDownList Form30C;
		protected System.Web.UI.WebControls.CheckBoxList Form30D;
		protected System.Web.UI.WebControls.TextBox Form30A;
		protected System.Web.UI.WebControls.TextBox Form30B;
		protected System.Web.UI.WebControls.Label Label30B;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivTitleThis;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivAdmin;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivName;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivIdPort;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivPsd;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivUpPic;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivYzM;
		/// <summary>
		/// BtnAdd_Click saves custom field N only while DivN reports Visible, so SetZdyInfo hiding
		/// a Div also leaves that field out of the insert.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div3;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div4;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div5;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div6;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div7;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div8;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div9;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div10;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div11;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div12;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div13;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div14;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div15;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div16;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div17;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div18;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div19;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div20;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div21;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div22;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div23;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div24;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div25;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div26;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div27;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div28;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div29;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div30;

		#endregion

		protected System.Web.UI.WebControls.Label Label31;
		
		#region 公共

		protected System.Web.UI.HtmlControls.HtmlGenericControl Div32;
		protected System.Web.UI.WebControls.Label Label32;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div33;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div34;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div35;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div36;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div37;
		/// <summary>
		/// These pay and review inputs are written to A045, A006 and a011 by BtnAdd_Click, and
		/// SetAdmin disables them for the "Supervise" power.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TbPayMoney;
		protected System.Web.UI.WebControls.TextBox TbPayInfo;
		protected System.Web.UI.WebControls.TextBox TbRemark;
		protected System.Web.UI.WebControls.CheckBox CbIsShenHe;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SysInfo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ZdyInfo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl AdminInfo;
		/// <summary>
		/// Holds category ids as values, with "0" as the placeholder item at index 0 that SetAdd
		/// always adds first.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DdlClass;
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected System.Web.UI.WebControls.Button BtnCacel;
		protected System.Web.UI.WebControls.Label LbTitle;

		#endregion

		#region "基本"

		/// <summary>
		/// The upload code reads the file by the name "upFilePic", so this control's ID must stay
		/// as it is.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile upFilePic;
		protected System.Web.UI.HtmlControls.HtmlImage PicStu;
		protected System.Web.UI.WebControls.Label LbMobie;
		protected System.Web.UI.WebControls.TextBox TbMobie;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.Label LbTel;
		protected System.Web.UI.WebControls.TextBox TbTel;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.Label LbEmail;
		protected System.Web.UI.WebControls.TextBox TbEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.Label LbQq;
		protected System.Web.UI.WebControls.TextBox TbQq;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
		protected System.Web.UI.WebControls.Label LbCity;
		protected System.Web.UI.WebControls.DropDownList ddPro;
		protected System.Web.UI.WebControls.DropDownList ddCity;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivMobie;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivTel;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivEmail;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivQq;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivCity;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivCmdBtn;

		#endregion

		#region 拓展

		/// <summary>
		/// Shown only when the province list is set to "其他"; its text then replaces the
		/// province-plus-city value that BtnAdd_Click saves.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TbCityPro;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		/// <summary>
		/// SetAdmin shows this label in place of FormAdminC when the category's Px value splits
		/// into fewer than two parts.
		/// </summary>
		protected System.Web.UI.WebControls.Label LbNoHaveAdmin;
		protected System.Web.UI.WebControls.Label Label33;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div31;

		#endregion

		/// <summary>
		/// The row-count check runs on every request, postbacks included, and it does not stop the
		/// rest of the method. Pages over the limit are hidden but still go through the normal
		/// setup below.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//数据保护检查
			DAL MyDAL=new DAL();
			string SqlStr="select * from "+Sys.SysTableList(10);
			MyDAL.FillDataTable(SqlStr,"Temp");
			// The count covers all rows of the table named by Sys.SysTableList(10). With eleven or
			// more rows the page is hidden and the message reports the current count.
			if (MyDAL.dt.Rows.Count>10)
			{
					this.Visible=false;
				Msg MyMsg=new Msg(this);
				MyMsg.Show("版权检查错误，更改系统信息将无法录入数据！当前数据库"+MyDAL.dt.Rows.Count.ToString()+"条信息，未授权之前，管理功能仅可操作10条信息");
			}
			//END
			if(!IsPostBack)
			{
				// Fills the province list before the city list, because the city query uses the
				// province that is selected at that point.
				SetProInfo();
			
				// Builds DdlClass before the AddClass value is applied, since the value can only
				// be selected once its item exists.
				SetAdd();	
		
				if(Request["AddClass"]!=null)
				{
					try
					{
						// An AddClass of "999" leaves DdlClass at its placeholder and hides the
						// info, admin and button sections, so only the category picker stays
						// usable.
						if(Request["AddClass"]!="999")
						{
							// The SelectedValue setter throws when no item has this value, for
							// example a category the user may not manage. The catch below then
							// hides the whole page.
							DdlClass.SelectedValue=Request["AddClass"].ToString();
						}
						else
						{
							this.ZdyInfo.Visible=false;
							this.SysInfo.Visible=false;
							this.AdminInfo.Visible=false;
							this.DivCmdBtn.Visible=false;
							
						}
					}
					catch
					{
						this.Page.Visible=false;
						Response.Write("你没有选择在线报名类别，非法操作，请重试！");
					}
				}
				else
				{
					// Without AddClass the same sections are hidden, so the first visit shows only
					// the category list until a category is chosen.
					this.ZdyInfo.Visible=false;
					this.AdminInfo.Visible=false;
					this.SysInfo.Visible=false;
					this.DivCmdBtn.Visible=false;
				}
			
			
				// More than one item means at least one permitted category exists besides the
				// placeholder. The currently selected value, which may still be "0", is passed to
				// LoadInfo.
				if(DdlClass.Items.Count>1)
				{
					LoadInfo(DdlClass.SelectedValue);
				}
				else
				{
					Msg BxMsg=new Msg(this);
					BxMsg.Show("系统提示：无录入权限，请先添加可录入在线报名的类别。");
				}
			}
			//USER: 实例化 WebUpload，此为自定义类
			WebbUpload wu=new WebbUpload();

			//USER: 注册上传进度条,BtnUpPic为上传按钮的服务器端编程id
			wu.RegisterProgressBar(BtnUpPic);

			//USER: 设置临时路径
			wu.SetTempPath(Server.MapPath("~/Upload") + "/");
			// Runs on postbacks too, so the free-text box follows the province currently selected
			// after ddPro_SelectedIndexChanged.
			if(ddPro.SelectedValue=="其他")
			{
				TbCityPro.Visible=true;
			}
			else
			{
				TbCityPro.Visible=false;
			}
			
		}



		/// <summary>
		/// Lists only the category rows with Types=5, newest id first, that Sys.CheckIsClassAdmin
		/// accepts for the current user by their ClassName. Each item shows TypeName and carries
		/// the row id as its value.
		/// </summary>
		private void SetAdd()
		{
			//下拉列表
			DdlClass.Items.Clear();
			String SqlStr="";		
			
			SqlStr="select * from "+Sys.GetSysConfigCookie(this,"NewsClass")+" where Types=5 order by id desc";

			DdlClass.Items.Add(new ListItem("--请选择--","0"));
			DAL MyDAL=new DAL();
			MyDAL.FillDataTable(SqlStr,"Temp");
			if(MyDAL.dt.Rows.Count>0)
			{
				
				for(int i=0;i<MyDAL.dt.Rows.Count;i++)
				{
					if(Sys.CheckIsClassAdmin(MyDAL.dt.Rows[i]["ClassName"].ToString(),this))
					{
						DdlClass.Items.Add(new ListItem(MyDAL.dt.Rows[i]["TypeName"].ToString(),MyDAL.dt.Rows[i]["id"].ToString()));
					}
					
				}
			}
			else
			{	
				// This message covers only an empty category table. When rows exist but none are
				// permitted, the list keeps just the placeholder and Page_Load shows its own
				// message.
				Msg BxMsg=new Msg(this);
				BxMsg.Show("系统提示：请先添加可录入在线报名的类别。");
			}	
		}

		/// <summary>
		/// AddClass is put into the query as it is, so it must be a numeric id. When no row
		/// matches, neither SetZdyInfo nor SetAdmin runs and the controls keep their markup
		/// defaults.
		/// </summary>
		private void LoadInfo(String AddClass)
		{
			DAL MyDAL=new DAL();
			String SqlStr="select Content,Px from "+Sys.GetSysConfigCookie(this,"Class")+" where id="+AddClass;
			MyDAL.FillDataTable(SqlStr,"Temp");
			if(MyDAL.dt.Rows.Count>0)
			{
				String Content=MyDAL.dt.Rows[0]["Content"].ToString();
				SetZdyInfo(Content);
				SetAdmin(MyDAL.dt.Rows[0]["Px"].ToString());
				
			}
		}


		/// <summary>
		/// The parameter holds the category's Px value, a '|'-separated list of admin ids, and is
		/// reused as the query text inside the loop. For example, "3|7|" splits into "3", "7" and
		/// "": IsHaveCount becomes true and the empty part is skipped. A single "5" gives length 1,
		/// so the dropdown is filled but then hidden.
		/// </summary>
		private void SetAdmin(String SqlStr)
		{
			bool  IsHaveCount=false;
			String[] UserInfo=SqlStr.Split('|');
			if(UserInfo.Length>1)
			{
				IsHaveCount=true;
			}

			//管理人员
			FormAdminC.Items.Clear();
			// The index-0 item stands for "no admin". BtnAdd_Click reads a selection only when
			// SelectedIndex is above 0, so this item's value is never saved.
			FormAdminC.Items.Add(new ListItem("-无-","无需添加管理员"));
			bool haveinfo=false;
			for(int i=0;i<UserInfo.Length;i++)
			{
				if(UserInfo[i].Length>0)
				{					                                                
					SqlStr="select * from "+Sys.GetSysConfigCookie(this,"Admin")+" where id="+UserInfo[i];
					DAL MyDAL=new DAL();
					MyDAL.FillDataTable(SqlStr,"Temp");
					if(MyDAL.dt.Rows.Count>0)
					{
						String JobStr="";
							
						// Maps powertype 0, 1 and 2 to a role label. Any other value leaves JobStr
						// empty, and the item reads as the name followed by empty brackets.
						if(MyDAL.dt.Rows[0]["powertype"].ToString()=="0")
						{
							JobStr="管理员";
						}
						if(MyDAL.dt.Rows[0]["powertype"].ToString()=="1")
						{
							JobStr="监督员";             
						}
						if(MyDAL.dt.Rows[0]["powertype"].ToString()=="2")
						{
							JobStr="录入员";
						}
								
						FormAdminC.Items.Add(new ListItem(MyDAL.dt.Rows[0]["Name"].ToString()+"（"+JobStr+"）",MyDAL.dt.Rows[0]["id"].ToString()));
						//最高级别管理员
						if(Sys.getAdminName(this)==MyDAL.dt.Rows[0]["Admin"].ToString())
						{
							haveinfo=true;
							// A user with the "Admin" power is locked to their own entry. If
							// selecting it fails, the exception is swallowed and the dropdown
							// stays disabled with its current selection.
							if(Sys.FindPower(this)=="Admin")
							{
								try
								{
									FormAdminC.Enabled=false;
									FormAdminC.SelectedValue=MyDAL.dt.Rows[0]["id"].ToString();
								}
								catch
								{
								}								
							}
						}	
					}
				}
			}

			LbNoHaveAdmin.Visible=!IsHaveCount;
			FormAdminC.Visible=IsHaveCount;
			this.BtnAdd.Visible=true;
		
			LbTitle.Text="新录入在线报名信息";


			// Users not listed for the category can only add records if their power is
			// "SuperAdmin". For everyone else the button is disabled and the category's name is
			// shown in the message.
			if(haveinfo==false&&Sys.FindPower(this)!="SuperAdmin")
			{
				this.BtnAdd.Enabled=false;
				Msg BxMsg=new Msg(this);
				BxMsg.Show("权限受限：你没有对 "+DdlClass.SelectedItem.Text+" 类别资料操作的权限！如有问题请咨询管理员。");
			}
			else
			{
				this.BtnAdd.Enabled=true;
			}

			//监督员权限
			if(Sys.FindPower(this)=="Supervise")
			{
				this.TbPayInfo.Enabled=false;
				this.TbPayMoney.Enabled=false;
				CbIsShenHe.Enabled=false;
			}

			//验证权限
			if(Sys.FindPower(this)=="luru"&&!Convert.ToBoolean(new Sys().GetSysSetupInfo("EditPower","Edit")))
			{
				this.BtnAdd.Enabled=false;
				this.BtnAdd.Text="当前没有录入权限";
				this.BtnUpPic.Enabled=false;
			}

			//当前可用管理员
			if(Request.QueryString["UseAdmin"]!=null)
			{
				for(int i=0;i<FormAdminC.Items.Count;i++)
				{
					if(FormAdminC.Items[i].Value==Request.QueryString["UseAdmin"].ToString())
					{
						FormAdminC.Items[i].Selected=true;
						FormAdminC.Enabled=false;
					}
				}
			}
		}

		/// <summary>
		/// Reads the settings row whose Dycolumn equals the category's Content value. Each fixed
		/// section (city, QQ, phone, email, mobile, ID number, photo, password) is shown only when
		/// its column has text, and that text becomes the section's label.
		/// </summary>
		private void SetZdyInfo(String Content)
		{
			DAL MyDAL=new DAL();
			String SqlStr="select * from "+Sys.GetSysConfigCookie(this,"ZhouQiTable")+" where Dycolumn="+Content;
			MyDAL.FillDataTable(SqlStr,"Temp");
			if(MyDAL.dt.Rows.Count>0)
			{
				String IdPortStr=MyDAL.dt.Rows[0]["IdPort"].ToString().Trim();
				String UpPicStr=MyDAL.dt.Rows[0]["UpPic"].ToString().Trim();
				String PsdStr=MyDAL.dt.Rows[0]["Psd"].ToString().Trim();
				String EmailStr=MyDAL.dt.Rows[0]["Email"].ToString().Trim();
				String MobieStr=MyDAL.dt.Rows[0]["Mobie"].ToString().Trim();
				String TelStr=MyDAL.dt.Rows[0]["Tel"].ToString().Trim();
				String QqStr=MyDAL.dt.Rows[0]["Qq"].ToString().Trim();
				String CityStr=MyDAL.dt.Rows[0]["City"].ToString().Trim();

				if(CityStr.Length>0)
				{
					DivCity.Visible=true;
					LbCity.Text=CityStr;
				}
				else
				{
					DivCity.Visible=false;
				}

				if(QqStr.Length>0)
				{
					DivQq.Visible=true;
					LbQq.Text=QqStr;
				}
				else
				{
					DivQq.Visible=false;
				}

				if(TelStr.Length>0)
				{
					DivTel.Visible=true;
					LbTel.Text=TelStr;
				}
				else
				{
					DivTel.Visible=false;
				}

				if(EmailStr.Length>0)
				{
					DivEmail.Visible=true;
					LbEmail.Text=EmailStr;
				}
				else
				{
					DivEmail.Visible=false;
				}

				if(MobieStr.Length>0)
				{
					DivMobie.Visible=true;
					LbMobie.Text=MobieStr;
				}
				else
				{
					DivMobie.Visible=false;
				}

				if(IdPortStr.Length>0)
				{
					DivIdPort.Visible=true;
					LabelIdPortA.Text=IdPortStr;
				}
				else
				{
					DivIdPort.Visible=false;
				}

				if(UpPicStr.Length>0)
				{
					DivUpPic.Visible=true;
					LabelUpPicA.Text=UpPicStr;
				}
				else
				{
					DivUpPic.Visible=false;
				}

				if(PsdStr.Length>0)
				{
					DivPsd.Visible=true;
					LabelPsdA.Text=PsdStr;
				}
				else
				{
					DivPsd.Visible=false;
				}

				// Columns Zd1 to Zd30 each hold a '|'-separated field description. Part 0 is the
				// title, 1 the input type, 2 a numeric level, 4 the default value, 5 a note for
				// FormNE and 6 the '&'-separated options. All of parts 0, 1, 2, 4, 5 and 6 are
				// read for any field that is not hidden as "无", so such a description needs at
				// least seven parts.
				String[] LoadArray=new String[30];
				for(int i=1;i<=30;i++)
				{
					LoadArray[i-1]=MyDAL.dt.Rows[0]["Zd"+i.ToString()].ToString();
				}

				for(int i=1;i<=30;i++)
				{
					String ShowDivStr=LoadArray[i-1];
					String[] LoadInfo=ShowDivStr.Split('|');
					HtmlGenericControl DivInfo=(HtmlGenericControl)this.FindControl("Div"+i.ToString());
					// A title or type of "无" hides the field entirely, and none of its controls
					// are configured.
					if(LoadInfo[0]=="无"||LoadInfo[1]=="无")
					{
						DivInfo.Visible=false;
					}
					else
					{
						// The level in part 2 hides the field from "luru" users when it is above
						// 1, and from "Supervise" users when it is above 5. For example, level 3
						// is hidden from "luru" but shown to "Supervise". The controls are still
						// filled below even when hidden.
						if(Sys.FindPower(this)=="luru"&&Convert.ToInt32(LoadInfo[2])>1)
						{
							DivInfo.Visible=false;
						}
						if(Sys.FindPower(this)=="Supervise"&&Convert.ToInt32(LoadInfo[2])>5)
						{
							DivInfo.Visible=false;
						}
						
						Label LbTitle=(Label)this.FindControl("Label"+i.ToString()+"A");
						LbTitle.Text=LoadInfo[0]+"：";

						DropDownList Form=(DropDownList)this.FindControl("Form"+i.ToString()+"C");
						CheckBoxList cblForm=(CheckBoxList)this.FindControl("Form"+i.ToString()+"D");
						TextBox Value1=(TextBox)this.FindControl("Form"+i.ToString()+"A");
						Label lbTitle2=(Label)this.FindControl("Label"+i.ToString()+"B");
						TextBox TbFile=(TextBox)this.FindControl("Form"+i.ToString()+"B");   

						// All five per-field controls are hidden first, so only the control that
						// matches the type becomes visible again.
						Value1.Visible=false;
						TbFile.Visible=false;
						Form.Visible=false;
						cblForm.Visible=false;
						lbTitle2.Visible=false;


						// The note in part 5 goes into FormNE unless it is "无"; otherwise the
						// label keeps its markup text.
						if(LoadInfo[5]!="无")
						{
							Label LbE=(Label)this.FindControl("Form"+i.ToString()+"E");
							LbE.Text=LoadInfo[5];
						}

						if(LoadInfo[1]=="单选")
						{
							DropDownList ddForm=(DropDownList)this.FindControl("Form"+i.ToString()+"C");
							ddForm.Items.Clear();
							ddForm.Visible=true;
						
							// Options come from part 6: "A&B&C" gives three items whose text and
							// value are the same.
							String[] ArrValue=LoadInfo[6].Split('&');
							for(int j=0;j<ArrValue.Length;j++)
							{
								ddForm.Items.Add(ArrValue[j]);
							}

							// The default is applied only when it occurs somewhere in the raw
							// option string, which is a substring test against part 6 rather than
							// a match against one item.
							if(LoadInfo[4]!="无"&&LoadInfo[6].IndexOf(LoadInfo[4])!=-1)
							{
								ddForm.SelectedValue=LoadInfo[4];
							}
						}

						if(LoadInfo[1]=="复选")
						{
							CheckBoxList cbForm=(CheckBoxList)this.FindControl("Form"+i.ToString()+"D");
							cbForm.Visible=true;
							cbForm.Items.Clear();

							String[] ArrValue=LoadInfo[6].Split('&');
							for(int j=0;j<ArrValue.Length;j++)
							{
								cbForm.Items.Add(ArrValue[j]);
								// At most the options exactly equal to the default are
								// pre-checked, because part 4 holds a single value.
								if(LoadInfo[4]!="无"&&ArrValue[j]==LoadInfo[4])
								{
									cbForm.Items[j].Selected=true;
								}
							}

						}

						// The "录入" type uses the FormNA textbox, while "文本域" and "浏览器" below both
						// use the FormNB textbox. BtnAdd_Click saves these as columns AN and BN.
						if(LoadInfo[1]=="录入")
						{
							TextBox TbInputFrom=(TextBox)this.FindControl("Form"+i.ToString()+"A");
							TbInputFrom.Visible=true;
							if(LoadInfo[4]!="无")
							{
								TbInputFrom.Text=LoadInfo[4];
							}
						}

						if(LoadInfo[1]=="文本域")
						{
							TextBox LbTf=(TextBox)this.FindControl("Form"+i.ToString()+"B");
							LbTf.Visible=true;
							if(LoadInfo[4]!="无")
							{
								LbTf.Text=LoadInfo[4];
							}
						}
					

						if(LoadInfo[1]=="浏览器")
						{
							TextBox TbInputFile=(TextBox)this.FindControl("Form"+i.ToString()+"B");
							TbInputFile.Visible=true;
							if(LoadInfo[4]!="无")
							{
								TbInputFile.Text=LoadInfo[4];
							}
						}
					}

					
				}
			}
			
		}


		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Load and click handlers are
		/// attached before the page raises those events.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DdlClass.SelectedIndexChanged += new System.EventHandler(this.DdlClass_SelectedIndexChanged);
			this.ddPro.SelectedIndexChanged += new System.EventHandler(this.ddPro_SelectedIndexChanged);
			this.BtnUpPic.Click += new System.EventHandler(this.BtnUpPic_Click);
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.BtnCacel.Click += new System.EventHandler(this.BtnCacel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Returns to NewContent.aspx with the current category id, so that page can open on the
		/// same category.
		/// </summary>
		private void BtnCacel_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("NewContent.aspx?AddClass="+DdlClass.SelectedValue);
		}

		/// <summary>
		/// Changing the category reloads the page through a redirect, so Page_Load runs its
		/// first-load path again with the new AddClass value.
		/// </summary>
		private void DdlClass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Response.Redirect("UserInfoAdd.aspx?AddClass="+DdlClass.SelectedValue);
		}

		/// <summary>
		/// The saved name joins the sanitized student name, an unpadded timestamp stamp, the client
		/// file's base name and its extension. For example, a client path ending in "\\me.JPG"
		/// gives FileName "me." and Exc "jpg", so the file becomes name+stamp+"me.jpg".
		/// </summary>
		private void BtnUpPic_Click(object sender, System.EventArgs e)
		{

			UploadFile MyUpfile = new UploadFile("upFilePic");
			string fileName;

			// Year, month, day, hour, minute and second are joined with no separators or zero
			// padding.
			string [] strTime={DateTime.Now.Year.ToString(),DateTime.Now.Month.ToString(),
								  DateTime.Now.Day.ToString(),DateTime.Now.Hour.ToString(),
								  DateTime.Now.Minute.ToString(),DateTime.Now.Second.ToString()};
			fileName=string.Concat(strTime);

			// LbZjzSize holds the size limit in kilobytes as displayed text, and it must be
			// numeric for Convert.ToInt32.
			int iUpSize =Convert.ToInt32(LbZjzSize.Text);

			String ClientFile=MyUpfile.ClientFullPathName;
			String FileName=System.IO.Path.GetFileNameWithoutExtension(MyUpfile.ClientFullPathName.Substring(MyUpfile.ClientFullPathName.LastIndexOf("\\")+1))+".";
			String Exc=ClientFile.Substring(ClientFile.LastIndexOf(".")+1).ToLower();
			// The extension is compared after lowercasing, so "JPG" and "jpg" are both accepted.
			// Only jpg, gif and bmp pass.
			if(Exc=="jpg"||Exc=="gif"||Exc=="bmp")
			{
				// The limit is converted to bytes: a label of "200" allows files up to 204800
				// bytes.
				if(MyUpfile.FileSize<=iUpSize*1024)
				{
					// The physical folder comes from this page's directory with "administrator"
					// removed, then "Stu/". FormPicA receives the matching web path, which
					// BtnAdd_Click saves as A004, and PicStu shows the uploaded picture.
					MyUpfile.SaveAs(Server.MapPath(".").Replace("administrator","")+"Stu/"+System.IO.Path.GetFileName(FormNameA.Text)+fileName+FileName+Exc); 
					FormPicA.Text="/Stu/"+System.IO.Path.GetFileName(FormNameA.Text)+fileName+FileName+Exc;
					PicStu.Src="/Stu/"+System.IO.Path.GetFileName(FormNameA.Text)+fileName+FileName+Exc;
				}
				else
				{
					Msg MyMsg=new Msg(this);
					MyMsg.Show("上传失败！照片大小限制为："+LbZjzSize.Text+"KB之内！");
				}
			}
			else
			{
				Msg MyMsg=new Msg(this);
				MyMsg.Show("上传失败！请选择jpg|gif|bmp格式的照片上传！");
			}
		}


		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			// Stops when any validator on the page fails, so nothing is inserted.
			if(!Page.IsValid)
			{
				return;
			}

			//类别的管理范围
			DAL MyDAL=new DAL();
			// Reads A142 from the row whose id equals the selected category value. AdminList stays
			// empty when no row matches.
			String SqlStr="select A142 from "+Sys.SysTableList(10)+" where id="+DdlClass.SelectedValue;
			MyDAL.FillDataTable(SqlStr,"Temp");
			String AdminList="";
			if(MyDAL.dt.Rows.Count>0)
			{
				AdminList=MyDAL.dt.Rows[0]["A142"].ToString();
			}

			//管理人员
			String AdminId="Null";
			if(FormAdminC.Visible&&FormAdminC.SelectedIndex>0)
			{
				AdminId=FormAdminC.SelectedValue;
			}

			//地区
			String City=ddPro.SelectedValue+ddCity.SelectedValue;
			if(ddPro.SelectedValue=="其他")
			{
				City=TbCityPro.Text;
			}

			//密码
			String Psd="";
			// A blank password stores an empty string. Otherwise the MD5 result from MySecurity is
			// stored.
			if(FormPsdA.Text.Length>0)
			{
				Psd=new MySecurity().MD5(FormPsdA.Text);
			}

			//自定义字段
			String ZdName="";
			String ZdValue="";
			for(int i=1;i<=30;i++)
			{
				HtmlGenericControl DivInfo=(HtmlGenericControl)this.FindControl("Div"+i.ToString());
				// Visible is false when DivN or any parent, such as ZdyInfo, is hidden. Fields
				// hidden by "无", by level or by a hidden section therefore add no columns.
				if(DivInfo.Visible)
				{
					TextBox Value1=(TextBox)this.FindControl("Form"+i.ToString()+"A");
					TextBox TbFile=(TextBox)this.FindControl("Form"+i.ToString()+"B");
					DropDownList Form=(DropDownList)this.FindControl("Form"+i.ToString()+"C");
					CheckBoxList cblForm=(CheckBoxList)this.FindControl("Form"+i.ToString()+"D");

					//复选以"|"结尾
					String CheckStr="";
					// Checked items are joined with a trailing "|". For example, checking "x" and
					// "y" gives "x|y|", and no checks give an empty string.
					for(int j=0;j<cblForm.Items.Count;j++)
					{
						if(cblForm.Items[j].Selected)
						{
							CheckStr+=cblForm.Items[j].Text+"|";
						}
					}

					// Each visible field N adds the four columns AN, BN, CN and DN, and four
					// quoted values in the same order, so both lists stay aligned.
					ZdName+=",A"+i.ToString()+",B"+i.ToString()+",C"+i.ToString()+",D"+i.ToString();
					ZdValue+=",'"+Value1.Text.Replace("'","''")+"','"+TbFile.Text.Replace("'","''")+"','"+Form.SelectedValue.Replace("'","''")+"','"+CheckStr.Replace("'","''")+"'";
				}
			}

			// The seventeen fixed columns pair in order with name, category id, ID number, photo
			// path, email, pay info, remark, phone, admin id, mobile, review flag, password, pay
			// money, QQ, city, category id again and the admin list. Single quotes in text are
			// doubled. The review flag goes in unquoted as the text of the boolean.
			SqlStr="insert into "+Sys.SysTableList(10)+"(a001,A002,A003,A004,A005,A006,A007,A009,A009_id,A010,a011,A012,A045,A076,A080,A140_id,A142"+ZdName+") values('"
				+FormNameA.Text.Replace("'","''")+"',"+DdlClass.SelectedValue+",'"+FormIdPortA.Text.Replace("'","''")+"','"+FormPicA.Text.Replace("'","''")+"','"
				+TbEmail.Text.Replace("'","''")+"','"+TbPayInfo.Text.Replace("'","''")+"','"+TbRemark.Text.Replace("'","''")+"','"+TbTel.Text.Replace("'","''")+"',"
				+AdminId+",'"+TbMobie.Text.Replace("'","''")+"',"+CbIsShenHe.Checked.ToString()+",'"+Psd.Replace("'","''")+"','"+TbPayMoney.Text.Replace("'","''")+"','"
				+TbQq.Text.Replace("'","''")+"','"+City.Replace("'","''")+"',"+DdlClass.SelectedValue+",'"+AdminList.Replace("'","''")+"'"+ZdValue+")";
			MyDAL.ExecuteCmd(SqlStr);

			// Redirecting after the insert reloads a blank form for the same category, and a
			// browser refresh does not post the insert again.
			Response.Redirect("UserInfoAdd.aspx?AddClass="+DdlClass.SelectedValue);
		}


		#region "地区"

		/// <summary>
		/// Loads distinct province names through "group by". SetValue then selects the first one,
		/// and that name picks which cities fill ddCity.
		/// </summary>
		private void SetProInfo()
		{
			String TbName="";
			TbName=" group by PName";
			SetValue(ddPro,"PName","WebCity_8AE53DC3",TbName);

			TbName=" where PName="+"'"+ddPro.SelectedValue.Replace("'","''")+"'";
			SetValue(ddCity,"Name","WebCity_8AE53DC3",TbName);
		}


		private void ddPro_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// ddCity is enabled again first, because SetValue disables it when a province has no
			// cities.
			ddCity.Enabled=true;
			String TbName="";

			TbName=" where PName="+"'"+ddPro.SelectedValue.Replace("'","''")+"'";
			SetValue(ddCity,"Name","WebCity_8AE53DC3",TbName);
		}

		/// <summary>
		/// Uses its own connection built from the "constr" app setting and runs "select field from
		/// table" plus the given suffix. The same column is bound as both text and value, and the
		/// first item is selected. With no rows, the list is left with a single blank item and
		/// disabled.
		/// </summary>
		private void SetValue(DropDownList ddl,String DataTextFieldstr,String Tbstr,String orderbystr)
		{
			String ConStr="";
			//增加一个新的数据链接
			ConStr=System.Configuration.ConfigurationSettings.AppSettings["constr"];
			DAL MyDal=new DAL(ConStr);

			//检索数据
			String temp="select "+DataTextFieldstr+" from "+Tbstr;
			if(orderbystr!="")
			{
				temp+=orderbystr;
			}
			System.Data.DataTable dt=MyDal.getDataTalbe(temp,Tbstr);
			ddl.DataSource=dt; 
			if(dt.Rows.Count>0)
			{
				ddl.DataTextField=DataTextFieldstr;
				ddl.DataValueField=DataTextFieldstr;
				ddl.DataBind();
				ddl.SelectedIndex=0;
			}
			else
			{
				ddl.Items.Clear();
				ddl.Items.Insert(0,"");
				ddl.Enabled=false;
			}
		}
		#endregion
		
	}
}
