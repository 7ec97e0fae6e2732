/*
 * Edits one row of [T09基本信息] chosen by the ID request value, or saves the edited form as a new
 * row. On the first request Page_Load fills the two class lists (setAdminMC), lays out the form
 * and the account list from the record's category row (setAdminB, which calls setFormField and
 * setAdminList), applies role-based limits (setPower), and loads the row's values into whichever
 * controls ended up visible (ShowData2). The thirty numbered fields are reached through
 * FindControl with names built from the field number, so each number i needs controls called
 * Div{i}, Label{i}A, Label{i}B and Form{i}A to Form{i}E. getFieldValue turns the visible controls
 * back into column and SQL-literal pairs, which BtnEdit_Click joins into an UPDATE and
 * BtnAdd_Click into an INSERT. The role string from Sys.FindPower is read again and again, and
 * later steps overwrite Enabled and Visible flags set by earlier ones, so the order of these calls
 * decides the final state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace dorralor.administrator
{
	/// <summary>
	/// UserInfoEdit 的摘要说明。
	/// </summary>
	public partial class UserInfoEdit : System.Web.UI.Page
	{




	
		/// <summary>
		/// Each field below is bound by ID to a control on the page; code either uses the field
		/// directly or finds the control again by a built name through FindControl.
		/// </summary>
		protected System.Web.UI.WebControls.Label LbTitle;
		protected System.Web.UI.WebControls.Label Label31;
		protected System.Web.UI.WebControls.DropDownList DdlClass;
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
		protected System.Web.UI.WebControls.Label LabelUpPicA;
		protected System.Web.UI.WebControls.TextBox FormPicA;
		protected System.Web.UI.WebControls.Button BtnUpPic;
		/// <summary>
		/// BtnUpPic_Click parses this label's text as the upload limit in KB, so it must hold an
		/// integer.
		/// </summary>
		protected System.Web.UI.WebControls.Label LbZjzSize;
		protected System.Web.UI.WebControls.Label LbyzmTitle;
		/// <summary>
		/// For each field number i from 1 to 30 there is a block of seven controls: title label
		/// Label{i}A, read-only label Form{i}E, drop-down Form{i}C, checkbox list Form{i}D,
		/// single-line box Form{i}A, multi-line box Form{i}B and note label Label{i}B;
		/// setFormField, ShowData2 and getFieldValue build these names as strings and cast the
		/// results, so renaming or retyping one breaks those casts.
		/// </summary>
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
		protected System.Web.UI.WebControls.Label Label32;
		/// <summary>
		/// Payment amount (A045), payment info (A006) and the a011 check box; setPower,
		/// setAdminList and ShowData2 switch their Enabled state by role, in that order of effect.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TbPayMoney;
		protected System.Web.UI.WebControls.TextBox TbPayInfo;
		protected System.Web.UI.WebControls.CheckBox CbIsShenHe;
		protected System.Web.UI.WebControls.TextBox TbRemark;
		protected System.Web.UI.WebControls.Button BtnEdit;
		protected System.Web.UI.WebControls.Button BtnCacel;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SysInfo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div32;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivTitleThis;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivAdmin;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivName;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivIdPort;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivPsd;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivUpPic;
		protected System.Web.UI.HtmlControls.HtmlInputFile upFilePic;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivYzM;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ZdyInfo;
		/// <summary>
		/// Div1 to Div30 wrap the numbered fields; the Visible flag setFormField gives them is what
		/// ShowData2 tests before loading a field and what getFieldValue tests before saving it.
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
		protected System.Web.UI.HtmlControls.HtmlGenericControl AdminInfo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div33;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div34;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div35;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div36;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div37;
		/// <summary>
		/// Holds only the class rows for which Sys.CheckIsClassAdmin returns true, and its value is
		/// saved as A140_id, so it can be shorter than DdlClass or even empty.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DdlClass2;
		protected System.Web.UI.WebControls.Label LbGBFL;
		protected System.Web.UI.WebControls.Label LbGBFLINFO;
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected System.Web.UI.WebControls.Label LbErrorInfo;
		protected System.Web.UI.WebControls.Button BtnFb1;
		/// <summary>
		/// Shows A134 as text only; getFieldValue does not write it back.
		/// </summary>
		protected System.Web.UI.WebControls.Label Lbjfje;
		/// <summary>
		/// Preview image whose Src is set to ../UploadPicture/ plus the stored or newly uploaded
		/// file name.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlImage PicStu;
		protected System.Web.UI.WebControls.Label LbMobie;
		protected System.Web.UI.WebControls.TextBox TbMobie;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.Label LbTel;
		protected System.Web.UI.WebControls.TextBox TbTel;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.Label LbEmail;
		protected System.Web.UI.WebControls.TextBox TbEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label LbQq;
		protected System.Web.UI.WebControls.TextBox TbQq;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.Label LbCity;
		protected System.Web.UI.WebControls.TextBox TbCityPro;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivMobie;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivTel;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivEmail;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivQq;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivCity;
		/// <summary>
		/// Shown in place of FormAdminC when the A142 account list splits into a single piece.
		/// </summary>
		protected System.Web.UI.WebControls.Label LbNoHaveAdmin;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button BtnChangePsd;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div31;
	
		/// <summary>
		/// Setup runs only on the first request; on postbacks the controls keep their view-state
		/// values, and BtnFb1_Click reruns the setup itself when needed. The upload helper is
		/// configured on every request so that BtnUpPic has its progress bar and temp folder on
		/// postbacks too.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

			if ( !IsPostBack )
			{
				#region temp

				//学生ID号边界
				if ( Request["ID"] == null )
				{
					// With no ID nothing is bound and the message is the only output, though the
					// upload setup below still runs.
					new Msg(this).Show("错误提示！非法操作");
				}
				else
				{
					// The ID goes through Sys.CheckSql once here and the result is then
					// concatenated into the SQL of each method called below.
					string varID = Sys.CheckSql(Request["ID"].ToString());

					// setAdminMC must run before ShowData2 because ShowData2 selects stored values
					// in DdlClass and DdlClass2, which only works once their items exist.
					setAdminMC();     //绑定管理员

					// setAdminB decides which numbered fields are visible, which ShowData2 relies
					// on; it also sets BtnAdd.Enabled through setAdminList, so setPower has to
					// come after it for its own disabling of BtnAdd and BtnEdit to stick.
					setAdminB(varID);	//初始化表单	

					setPower();	//设置范围

					//编辑模式 
					ShowData2( varID );
				}

				#endregion
			}
			

			
	
			//WebbUpload 初始化设置 
			dorralor.Upload.WebbUpload upload = new dorralor.Upload.WebbUpload();
		
			// The progress bar is tied to BtnUpPic, and uploads are buffered in a temp subfolder
			// of the UploadPicture folder one level above this page.
			upload.RegisterProgressBar(BtnUpPic);
		
			upload.SetTempPath(Server.MapPath("../UploadPicture/")+"temp/");


		}


		
		//设置范围
		private void setPower()
		{

			// Every role-restricted control starts disabled and only the matching role branches
			// turn some back on, so a role that matches none of the branches keeps all seven
			// disabled.
			DdlClass2.Enabled = false;
			FormAdminC.Enabled = false;
			FormNameA.Enabled = false;
			FormIdPortA.Enabled = false;
			
			
			TbPayMoney.Enabled = false;
			TbPayInfo.Enabled = false;
			CbIsShenHe.Enabled = false;


			//管理员
			if( Sys.FindPower(this) == "管理员" )
			{
				// The 管理员 role gets all seven controls back.
				DdlClass2.Enabled = true;
				FormAdminC.Enabled = true;
				FormNameA.Enabled = true;
				FormIdPortA.Enabled = true;
		
				TbPayMoney.Enabled = true;
				TbPayInfo.Enabled = true;
				CbIsShenHe.Enabled = true;
				
			}

			//缴费专员
			if ( Sys.FindPower(this) != "填表学生" )
			{
				// Any role other than 填表学生, 管理员 included, ends with TbPayInfo disabled, because
				// this check comes after the administrator branch and overrides it.
				TbPayInfo.Enabled = false;
			}	

			//登陆员
			if( Sys.FindPower(this) == "登陆员" )
			{
				// 登陆员 may set the payment amount, the a011 box and the second class, but not the
				// name, ID number or account list.
				TbPayMoney.Enabled = true;					
				CbIsShenHe.Enabled = true;
				DdlClass2.Enabled = true;
		
			}
			


			// A row is found only if its A009 equals the logged-in admin name and its A080
			// compares above '1'; since the value is quoted, the comparison is on text.
			string varSql = "SELECT [id], [a001], [A080] FROM [T09基本信息] WHERE [A009] = '"+Sys.getAdminName(this)+"' AND [id] = "+Sys.CheckSql(Request["ID"].ToString())+" AND [A080] > '1'";
			DAL jz = new DAL();
			jz.ReadData(varSql);
			// Only whether a row exists matters, so the reader is closed right after the first
			// Read.
			bool hasRecord = jz.Reader.Read();
			jz.Reader.Close();
			// Only the 管理员 role is blocked when no row matches; hiding the page stops every
			// control from rendering, and both save buttons are disabled as well.
			if ( !hasRecord && Sys.FindPower(this) == "管理员" )
			{
				BtnAdd.Enabled = false;
				BtnEdit.Enabled = false;

				new Msg(this).Show("抱歉:您没有权限编辑该类一级信息!");
				this.Visible = false;
			}
			
		

		}


		
		//绑定管理帐户
		private void setAdminMC()
		{
	
			// A null SchoolYear cookie becomes an empty string, so the query then lists rows whose
			// A131 is empty; single quotes are doubled because the value is placed inside the SQL
			// text.
			string varYear = Sys.GetSysConfigCookie(this,"SchoolYear");
			// Only rows with A080_id null or below 2 are listed, highest id first.
			string varL = "SELECT * FROM [T09基本信息]   WHERE [A131] = '"+(varYear == null ? "" : varYear.Replace("'","''"))+"' AND (([A080_id] IS NULL) OR ([A080_id] < 2)) ORDER BY [id] DESC";			
			DAL dal = new DAL();
			dal.FillDataTable(varL,"table1");

			// Both lists are cleared so a second call from BtnFb1_Click does not add duplicates;
			// the earlier selection is lost and has to be applied again by ShowData2.
			DdlClass.Items.Clear();
			DdlClass2.Items.Clear();
			
			if(dal.dt.Rows.Count>0)
			{
				for (int i = 0; i < dal.dt.Rows.Count; i++)
				{
					// Every row goes into DdlClass, with a001 as its text and id as its value,
					// while DdlClass2 gets only the rows Sys.CheckIsClassAdmin accepts for this
					// page.
					DdlClass.Items.Add(new ListItem(dal.dt.Rows[i]["a001"].ToString(), dal.dt.Rows[i]["id"].ToString()));
					if (  Sys.CheckIsClassAdmin( dal.dt.Rows[i]["id"].ToString() ,this  ) )
					{
						this.DdlClass2.Items.Add(new ListItem(dal.dt.Rows[i]["a001"].ToString() , dal.dt.Rows[i]["id"].ToString()));		
					}
				}
			}
			else
			{
				// When there are no rows both lists stay empty and only this message is shown.
				new Msg(this).Show("提示：没设置类别名称！");
			}
			
		}


		//初始化表单
		private void setAdminB(string varID)
		{
			// Reads the row's A140_id, its category, and A142, its '|'-separated account list; the
			// field layout then comes from the category row, not from the row being edited. If the
			// ID matches nothing, the form keeps the state it had before and setAdminList is not
			// called.
			DAL dal = new DAL();
			string varSql = "SELECT [A140_id], [A142] FROM [T09基本信息] WHERE [id] = " + varID + " ORDER BY [id]";
			dal.FillDataTable(varSql,"table1");
			if ( dal.dt.Rows.Count > 0 )
			{
				// The category id picks the row whose F1 to F30 columns setFormField reads as the
				// layout.
				string varClassID = dal.dt.Rows[0]["A140_id"].ToString();
				setFormField(varClassID);
				setAdminList(dal.dt.Rows[0]["A142"].ToString());
			}
		}


		//按类别初始化表单
		private void setAdminB(string varClassID, string varType)
		{
			// Takes a category id directly, as BtnFb1_Click does after DdlClass2 changes; varType
			// is never read. Unlike the one-argument overload, the A142 list here is taken from
			// the category row itself.
			DAL dal = new DAL();
			string varSql = "SELECT [id], [A142] FROM [T09基本信息] WHERE [id] = " + varClassID;
			dal.FillDataTable(varSql,"table1");
			if ( dal.dt.Rows.Count > 0 )
			{
				string varFieldID = dal.dt.Rows[0]["id"].ToString();
				setFormField(varFieldID);
				setAdminList(dal.dt.Rows[0]["A142"].ToString());
			}
		}


		//指定部分管理员,根据未缴费情况和分类
		private void setAdminList(string varAccess)
		{
			// bHaveSelect is true only when A142 splits into more than one piece: '7|' gives two
			// pieces and shows the list, while '7' gives one piece and hides the list behind
			// LbNoHaveAdmin, even though that single account is still added.
			bool bHaveSelect = false;

			string[] AccCount = varAccess.Split('|');
			if ( AccCount.Length >1 )
			{
				bHaveSelect = true;


			}
						
		
			//清空
			FormAdminC.Items.Clear();

			//默认管理员
			FormAdminC.Items.Add( new ListItem("--无缘帐户--","") );

			// Set when one of the listed accounts carries the current admin name in a126;
			// non-administrators need this to use BtnAdd.
			bool isHaveShenHeAdmin = false;

			for ( int j = 0;  j < AccCount.Length; j++ )
			{

				// Empty pieces, such as the one after a trailing '|', are skipped without a query.
				if ( AccCount[j].Length > 0 )
				{
					// Each piece is placed unquoted into AccessClass, so it must be a number; the
					// join returns permission rows of kind 联系人 for user profiles with A137 = 'A',
					// together with the profile's department row.
					string varSql = "SELECT * FROM ([T33用户权限] AS T33用户权限_1 INNER JOIN [T30用户档案] ON T33用户权限_1.[AccessUser] = [T30用户档案].id) LEFT OUTER JOIN [T09基本信息] AS T部门管理员_1 ON [T30用户档案].[A131_id] = T部门管理员_1.id WHERE [T30用户档案].[A137] = 'A' AND T33用户权限_1.[AccessCy] = '联系人' AND T33用户权限_1.[AccessClass] = "+AccCount[j];

					DAL LinkerInfo = new DAL();
					LinkerInfo.FillDataTable(varSql,"table1");
					// Only the first matching row is used, so each class id adds at most one
					// account.
					if( LinkerInfo.dt.Rows.Count > 0 )
					{
						// a100 codes 1, 2 and 5 give the role suffix; any other code leaves the
						// brackets empty, as in 'name()'.
						string remark = "";

						//登录员
						if ( LinkerInfo.dt.Rows[0]["a100"].ToString() == "1" )
						{
							remark = "登录员";
						}

						//缴费专员
						if ( LinkerInfo.dt.Rows[0]["a100"].ToString() == "2" )
						{
							remark = "缴费专员";
						}

						//管理员
						if ( LinkerInfo.dt.Rows[0]["a100"].ToString() == "5" )
						{
							remark = "管理员";
						}

		

	
					
						// The item value is AccessUser, the user id that ShowData2 later matches
						// against the row's A009_id.
						FormAdminC.Items.Add(new ListItem( LinkerInfo.dt.Rows[0]["a126"].ToString()+"("+remark+")", LinkerInfo.dt.Rows[0]["AccessUser"].ToString()) );
					
						//当前用户默认设置
						if ( Sys.getAdminName(this) == LinkerInfo.dt.Rows[0]["a126"].ToString() )
						{
							//已经包含了当前用户
							isHaveShenHeAdmin = true;

							// A 登陆员 who finds their own account has it preselected and the list
							// locked; the empty catch ignores any exception from that selection.
							if ( Sys.FindPower(this) == "登陆员" )
							{
								try
								{
									FormAdminC.Enabled = false;									
									FormAdminC.SelectedValue = LinkerInfo.dt.Rows[0]["AccessUser"].ToString();
								
								}
								catch 
								{
								}
							}							
						}
					}
				}
				
			}

			// Visibility follows the piece count of A142, not how many accounts the queries
			// actually found.
			LbNoHaveAdmin.Visible = !bHaveSelect;
			FormAdminC.Visible = bHaveSelect;
			BtnAdd.Visible = true;
			
			//权限设定
			if ( isHaveShenHeAdmin ==  false && Sys.FindPower(this) !=  "管理员" )
			{
				// Non-administrators not among the listed accounts cannot save a copy; during
				// Page_Load the message names DdlClass's first item, because ShowData2 selects the
				// stored class only later.
				BtnAdd.Enabled  = false;
				new Msg(this).Show("抱歉！您没有\""+DdlClass.SelectedItem.Text+"\"的管理权限!");
			}
			else
			{
				BtnAdd.Enabled = true;
			}
		
			//还原
			if ( Sys.FindPower(this) == "缴费专员" )
			{
				// The 缴费专员 role loses the payment controls here as well, independent of setPower.
				TbPayInfo.Enabled = false;
				TbPayMoney.Enabled = false;
				CbIsShenHe.Enabled = false;
			}

			
			// For 登陆员 the EditPower/KaiShiYongHuShenHe setting is parsed by Convert.ToBoolean, so
			// it must read True or False; when it is false, adding and uploading are both blocked
			// and BtnAdd's caption says why.
			if ( Sys.FindPower(this) == "登陆员" && !System.Convert.ToBoolean( new Sys().GetSysSetupInfo("EditPower","KaiShiYongHuShenHe") )  )
			{
				BtnAdd.Enabled = false;
				BtnAdd.Text = "关闭用户审核不允许提交资料";
				BtnUpPic.Enabled = false;
			}


			//URl传入参数
			if ( Request.QueryString["AdminStu"] != null )
			{
				// An AdminStu query value preselects the account with that value and locks the
				// list; if no item matches, nothing changes.
				for (int i = 0; i < FormAdminC.Items.Count; i++)
				{
					if ( FormAdminC.Items[i].Value == Request.QueryString["AdminStu"].ToString() )
					{
						FormAdminC.Items[i].Selected = true;
						FormAdminC.Enabled  =false;
					}
				}

			}
			
				

		}


		//根据类别配置表单
		private void setFormField(string varClassID)
		{
			// The category row doubles as form layout: a non-empty A003, A004, A012, A005, A010,
			// A009, A076 or A080 shows the matching block and becomes its caption. When the id
			// matches no row, every block and field keeps its earlier state.
			DAL dal = new DAL();
			string varSql = "SELECT * FROM [T09基本信息] WHERE [id] = " + varClassID;
			dal.FillDataTable(varSql,"table1");
			if ( dal.dt.Rows.Count > 0 )
			{
				string varIdPort = dal.dt.Rows[0]["A003"].ToString();
				string varUpPic = dal.dt.Rows[0]["A004"].ToString();
				string varPsd = dal.dt.Rows[0]["A012"].ToString();
				string varEmail = dal.dt.Rows[0]["A005"].ToString().Trim();
				string varMobie = dal.dt.Rows[0]["A010"].ToString().Trim();
				string varTel = dal.dt.Rows[0]["A009"].ToString().Trim();
				string varQq = dal.dt.Rows[0]["A076"].ToString().Trim();
				// The contact and city values are trimmed, but A003, A004 and A012 are not, so
				// text made only of spaces still shows those three blocks.
				string varCity = dal.dt.Rows[0]["A080"].ToString().Trim();

				//城市
				if ( varCity.Length > 0 )
				{
					DivCity.Visible = true;
					LbCity.Text = varCity;
				}
				else
				{
					DivCity.Visible = false;
				}

				//QQ
				if ( varQq.Length > 0 )
				{
					DivQq.Visible = true;
					LbQq.Text = varQq;
				}
				else
				{
					DivQq.Visible = false;
				}

				//tel
				if ( varTel.Length > 0 )
				{
					DivTel.Visible = true;
					LbTel.Text = varTel;
				}
				else
				{
					DivTel.Visible = false;
				}

				//email
				if ( varEmail.Length > 0 )
				{
					DivEmail.Visible = true;
					LbEmail.Text = varEmail;
				}
				else
				{
					DivEmail.Visible = false;
				}

				//mobie
				if ( varMobie.Length > 0 )
				{
					DivMobie.Visible = true;
					LbMobie.Text = varMobie;
				}
				else
				{
					DivMobie.Visible = false;
				}

				//身份证
				if ( varIdPort.Length > 0 )
				{
					DivIdPort.Visible = true;
					LabelIdPortA.Text = varIdPort;
				}
				else
				{
					DivIdPort.Visible = false;
				}

				//照片
				if ( varUpPic.Length > 0 )
				{
					DivUpPic.Visible = true;
					LabelUpPicA.Text = varUpPic;
				}
				else
				{
					DivUpPic.Visible = false;
				}

				//密码
				if ( varPsd.Length > 0 )
				{
					DivPsd.Visible = true;
					LabelPsdA.Text = varPsd;
				}
				else
				{
					DivPsd.Visible = false;
				}

				// Columns F1 to F30 must all exist in the row, since the DataRow indexer throws
				// for a missing column name.
				string[] fieldInfo = new string[30];
				for ( int i = 1; i <= 30; i++ )
				{
					fieldInfo[i-1] = dal.dt.Rows[0]["F"+i.ToString()].ToString();
				}

				for ( int i = 1; i <= 30; i++ )
				{
					// Each F value is a '|'-separated spec read by position: [0] caption, [1] kind
					// (隐藏, 下拉, 多选, 单行, 显示 or 多行), [2] numeric level, [4] default, [5] note, [6]
					// '&'-separated options. For example 'Grade|下拉|1||A|note|A&B' gives a
					// drop-down titled 'Grade：' with options A and B, A preselected and 'note' as
					// its note.
					string[] fieldAttr = fieldInfo[i-1].Split('|');
					HtmlGenericControl divField = (HtmlGenericControl)FindControl("Div"+i.ToString());

					// An empty spec splits into one empty piece, and because || short-circuits,
					// [1] is never read for it; any other spec needs at least six pieces because
					// [5] is always read, and seven for 下拉 or 多选.
					if ( fieldAttr[0] == "" || fieldAttr[1] == "隐藏" )
					{
						divField.Visible = false;
					}
					else
					{
						// A level above 1 hides the field from 登陆员 and above 5 from 缴费专员; [2] is
						// parsed only for these two roles, so other roles accept a non-numeric
						// level. The hidden field is still set up below, but ShowData2 and
						// getFieldValue skip it because its container is hidden.
						if ( Sys.FindPower(this) == "登陆员" && System.Convert.ToInt32(fieldAttr[2]) > 1 )
						{
							divField.Visible = false;
						}

						if ( Sys.FindPower(this) == "缴费专员" && System.Convert.ToInt32(fieldAttr[2]) > 5 )
						{
							divField.Visible = false;
						}

						Label lbTitle = (Label)FindControl("Label"+i.ToString()+"A");
						lbTitle.Text = fieldAttr[0] + "：";

						DropDownList ddlField = (DropDownList)FindControl("Form"+i.ToString()+"C");
						CheckBoxList chbField = (CheckBoxList)FindControl("Form"+i.ToString()+"D");
						TextBox tbFieldA = (TextBox)FindControl("Form"+i.ToString()+"A");
						Label lbField = (Label)FindControl("Form"+i.ToString()+"E");
						TextBox tbFieldB = (TextBox)FindControl("Form"+i.ToString()+"B");

						// All five inputs are hidden and cleared first so that only the control
						// for this kind is visible afterwards, which ShowData2 and getFieldValue
						// rely on when they decide which column to read or write.
						tbFieldA.Visible = false;
						tbFieldA.Text = "";
						tbFieldB.Visible = false;
						tbFieldB.Text = "";
						ddlField.Visible = false;
						ddlField.SelectedIndex = -1;
						chbField.Visible = false;
						chbField.SelectedIndex = -1;
						lbField.Visible = false;
						lbField.Text = "";

						//说明
						if ( fieldAttr[5] != "" )
						{
							// The note is set only when [5] is non-empty, so an empty note leaves
							// Label{i}B with the text it already had.
							Label lbRemark = (Label)FindControl("Label"+i.ToString()+"B");
							lbRemark.Text = fieldAttr[5];
						}

						//DropList
						if ( fieldAttr[1] == "下拉" )
						{
							DropDownList ddlSelect = (DropDownList)FindControl("Form"+i.ToString()+"C");
							ddlSelect.Items.Clear();
							ddlSelect.Visible = true;
							string[] selectItems = fieldAttr[6].Split('&');
							for ( int j = 0; j < selectItems.Length; j++ )
							{
								ddlSelect.Items.Add(selectItems[j]);
							}

							// The default is selected only when [4] is non-empty and occurs
							// somewhere in the raw [6] options text.
							if ( fieldAttr[4] != "" && fieldAttr[6].IndexOf(fieldAttr[4]) != -1 )
							{
								ddlSelect.SelectedValue = fieldAttr[4];
							}
						}

						//CheckboxList
						if ( fieldAttr[1] == "多选" )
						{
							CheckBoxList chbSelect = (CheckBoxList)FindControl("Form"+i.ToString()+"D");
							chbSelect.Visible = true;
							chbSelect.Items.Clear();
							string[] checkItems = fieldAttr[6].Split('&');
							for ( int j = 0; j < checkItems.Length; j++ )
							{
								chbSelect.Items.Add(checkItems[j]);
								// An option is ticked only when its text equals [4] exactly, so a
								// spec can tick at most the options sharing that one text.
								if ( fieldAttr[4] != "" && checkItems[j] == fieldAttr[4] )
								{
									chbSelect.Items[j].Selected = true;
								}
							}
						}

						//Text
						if ( fieldAttr[1] == "单行" )
						{
							TextBox tbSingle = (TextBox)FindControl("Form"+i.ToString()+"A");
							tbSingle.Visible = true;
							if ( fieldAttr[4] != "" )
							{
								tbSingle.Text = fieldAttr[4];
							}
						}

						//Label
						if ( fieldAttr[1] == "显示" )
						{
							// A 显示 field shows [4] as read-only text, which ShowData2 then
							// replaces with the row's E column.
							Label lbShow = (Label)FindControl("Form"+i.ToString()+"E");
							lbShow.Visible = true;
							if ( fieldAttr[4] != "" )
							{
								lbShow.Text = fieldAttr[4];
							}
						}

						//TextArea
						if ( fieldAttr[1] == "多行" )
						{
							TextBox tbMulti = (TextBox)FindControl("Form"+i.ToString()+"B");
							tbMulti.Visible = true;
							if ( fieldAttr[4] != "" )
							{
								tbMulti.Text = fieldAttr[4];
							}
						}
					}
				}
			}
		}

		//
		private void ShowData2(string varID)
		{

			// Becomes false when a stored drop-down or checkbox value cannot be matched to the
			// current options; the messages for each field are collected in LbErrorInfo.
			bool ok = true;

			string varSql = "SELECT * FROM [T09基本信息] WHERE [id] = "+varID;
				
			DAL	dal = new DAL();
			dal.FillDataTable(varSql,"table1");
			// When no row matches, the page is hidden and nothing more is loaded.
			if(dal.dt.Rows.Count<=0) 
			{
				
				this.Visible=false;
				new Msg(this).Show("错误提示：你没有权限编辑该学员资料");				
				return;
			}

			FormNameA.Text = dal.dt.Rows[0]["a001"].ToString();
			FormIdPortA.Text =  dal.dt.Rows[0]["A003"].ToString();	
			FormPicA.Text =  dal.dt.Rows[0]["A004"].ToString();	
			// The preview points at the UploadPicture folder one level up, where BtnUpPic_Click
			// saves files.
			PicStu.Src = "../UploadPicture/"+dal.dt.Rows[0]["A004"].ToString();


			// A080 is copied only when its trimmed text is longer than two characters; anything
			// shorter leaves TbCityPro as it was.
			if ( dal.dt.Rows[0]["A080"].ToString().Trim().Length > 2 )
			{
				//城市
				TbCityPro.Text = dal.dt.Rows[0]["A080"].ToString(); 
			}

			//QQ
				TbQq.Text = dal.dt.Rows[0]["A076"].ToString();
					
			//email
				TbEmail.Text =  dal.dt.Rows[0]["A005"].ToString(); 
					
			//tel
				TbTel.Text =  dal.dt.Rows[0]["A009"].ToString(); 
				
			//mobie
				TbMobie.Text =  dal.dt.Rows[0]["A010"].ToString(); 



			// Cleared first so that an empty A045 shows as empty rather than keeping a value from
			// an earlier load.
			TbPayMoney.Text = "";

			if ( dal.dt.Rows[0]["A045"].ToString() != "" )
			{

				//缴费金额
				TbPayMoney.Text =  dal.dt.Rows[0]["A045"].ToString(); 
			}

			//缴费方式
			TbPayInfo.Text =  dal.dt.Rows[0]["A006"].ToString(); 

				
			Lbjfje.Text =  dal.dt.Rows[0]["A134"].ToString(); 

			// 备注
			TbRemark.Text = dal.dt.Rows[0]["A007"].ToString();


			// a011 must hold text that Convert.ToBoolean accepts, True or False.
			bool isShenHe = System.Convert.ToBoolean( dal.dt.Rows[0]["a011"].ToString() );
			CbIsShenHe.Checked = isShenHe;
			// Once a011 is set, the 缴费专员 role can neither save nor copy the row.
			if ( isShenHe && Sys.FindPower(this) == "缴费专员" )
			{
				BtnAdd.Enabled = false ;
				BtnEdit.Enabled = false;
			}

			// Both values must exist in the lists setAdminMC filled, because a missing value makes
			// the SelectedValue setter throw ArgumentOutOfRangeException, and only the account
			// selection below is wrapped in try.
			DdlClass.SelectedValue = dal.dt.Rows[0]["A002"].ToString();
			DdlClass2.SelectedValue = dal.dt.Rows[0]["A140_id"].ToString();
			// If the stored account is not among the listed accounts the selection throws; the
			// catch then looks the id up in [T30用户档案], adds it under its a126 name and selects it,
			// or reports that it no longer exists.
			try
			{
				FormAdminC.SelectedValue = dal.dt.Rows[0]["A009_id"].ToString();
			}
			catch
			{
				string varAccountLx = "SELECT [a126],[a100] FROM [T30用户档案] WHERE [id] =  " + dal.dt.Rows[0]["A009_id"].ToString();
					
				DAL	dalAccountLx = new DAL();
				dalAccountLx.FillDataTable(varAccountLx,"table1");
				if(dalAccountLx.dt.Rows.Count>0) 
				{
					FormAdminC.Items.Add(new ListItem(dalAccountLx.dt.Rows[0][0].ToString(),dal.dt.Rows[0]["A009_id"].ToString()));
					FormAdminC.SelectedValue = dal.dt.Rows[0]["A009_id"].ToString();
					new Msg(this).Show("抱歉！您的帐户\""+dalAccountLx.dt.Rows[0][0].ToString()+"\"被激活对此次申请进行初审或者终审!");
				}
				else
				{ 
					
					new Msg(this).Show("抱歇！此类管理员已经被删除!");
				}
			}



			// Cleared before the loop so messages from a previous load on an earlier postback do
			// not pile up.
			LbErrorInfo.Text = "";
			  
			// A field is loaded only if setFormField left its container and the control visible,
			// using the row's column named by kind and number; for example a single-line field 3
			// reads A3 and a multi-line field 7 reads B7.
			for ( int i=1; i<=30; i++ )
			{
				HtmlGenericControl div1 = (HtmlGenericControl)FindControl("Div"+i.ToString());
				TextBox TbA1 = (TextBox)FindControl("Form"+i.ToString()+"A");
				TextBox TbB1 = (TextBox)FindControl("Form"+i.ToString()+"B");
				DropDownList TbC1 = (DropDownList)FindControl("Form"+i.ToString()+"C");
				CheckBoxList ChbD1 = (CheckBoxList)FindControl("Form"+i.ToString()+"D");
				Label lbNuE = (Label)FindControl("Form"+i.ToString()+"E");
				Label lbNuF = (Label)FindControl("Label"+i.ToString()+"B");


				if ( div1.Visible )
				{		
					//Text
					if ( TbA1.Visible )
					{
						TbA1.Text = dal.dt.Rows[0]["A"+i.ToString()].ToString();
	
					}

					if ( TbB1.Visible )
					{
						TbB1.Text = dal.dt.Rows[0]["B"+i.ToString()].ToString();
					
					}

					if ( lbNuE.Visible )
					{
						lbNuE.Text = dal.dt.Rows[0]["E"+i.ToString()].ToString();
					}

				
				
					//DropList
					if ( TbC1.Visible ) 
					{
						//存在管理信息下拉框 且 数据库存在数据 且 数据库数据不为空

						if ( dal.dt.Rows[0]["C"+i.ToString()]!=null  && dal.dt.Rows[0]["C"+i.ToString()].ToString()!="" )
						{
							// An existing column never yields null from the indexer, and DBNull
							// turns into an empty string, so in effect the empty-string test does
							// the filtering. A stored value missing from the options throws, and
							// the field is reported using its note label's text.
							try
							{
								//筛选数据
								TbC1.SelectedValue = dal.dt.Rows[0]["C"+i.ToString()].ToString();
								
							}
							catch
							{
								ok = false;
								LbErrorInfo.Text += lbNuF.Text + dal.dt.Rows[0]["C"+i.ToString()].ToString() + "资料不存在,或者提交的资料选项配置被更改删除!<p></p>";	
							}
						}

					}

					//CheckboxList
					if ( ChbD1.Visible )
					{


						// D values store the selected option texts, each followed by '|', so
						// 'A|C|' splits into 'A', 'C' and an empty last piece that the Length-1
						// bound skips.
						string arr = dal.dt.Rows[0]["D"+i.ToString()].ToString();
						string[] stuAttr = arr.Split('|');
						int attrNum = 0;

						for ( int attr = 0; attr <  ChbD1.Items.Count; attr++ )
						{
							for ( int attrMy = 0 ;  attrMy <  (stuAttr.Length-1)  ; attrMy++  )
							{
								if ( ChbD1.Items[attr].Text == stuAttr[attrMy] )
								{

									ChbD1.Items[attr].Selected = true;
									attrNum++;
								}
							}
						}

						//抛出属性不相符异常
						if ( attrNum != (stuAttr.Length-1) )
						{

							// With 'A|X|' and options A, B and C only one of the two stored texts
							// matches, so the field is reported; an empty D gives one piece and
							// expects no matches.
							ok = false;
							LbErrorInfo.Text += lbNuF.Text + arr + "资料不存在,或者提交的资料选项配置被更改删除!<p></p>";							

						}
					} 

				}
			}


			if( !ok )
			{
				
				// One summary message covers all field errors, and the page still renders with
				// whatever could be matched.
				new Msg(this).Show("温馨提示:档案加载错误!请检查档案编辑页面上出现的错误信息!" );
			}
		
		}
		
		
		//编辑
		private void ShowData(string varID)
		{

			// Loads the row much like ShowData2 but leaves out the preview image, contact fields
			// and DdlClass2, and ends with a success message when every stored option matched.
			bool ok = true;

			string varSql = "SELECT * FROM [T09基本信息] WHERE [id] = "+varID;
				
			DAL	dal = new DAL();
			dal.FillDataTable(varSql,"table1");
			if(dal.dt.Rows.Count<=0) 
			{
				
				this.Visible=false;
				new Msg(this).Show("错误提示","你没有权限编辑该学员资料");
				
				return;
			}

			FormNameA.Text = dal.dt.Rows[0]["A001"].ToString();
			FormIdPortA.Text =  dal.dt.Rows[0]["A003"].ToString();	
			FormPicA.Text =  dal.dt.Rows[0]["A004"].ToString();	
		



			TbPayMoney.Text = dal.dt.Rows[0]["A005"].ToString();
			TbPayInfo.Text = dal.dt.Rows[0]["A006"].ToString();
			TbRemark.Text = dal.dt.Rows[0]["A007"].ToString();
			CbIsShenHe.Checked = System.Convert.ToBoolean(dal.dt.Rows[0]["a011"].ToString());



			DdlClass.SelectedValue = dal.dt.Rows[0]["A002"].ToString();
			try
			{
				FormAdminC.SelectedValue = dal.dt.Rows[0]["A009_id"].ToString();
			}
			catch
			{
				string varAccountLx = "SELECT [a126],[a100] FROM [T30用户档案] WHERE [id] =  " + dal.dt.Rows[0]["A009_id"].ToString();
					
				DAL	dalAccountLx = new DAL();
				dalAccountLx.FillDataTable(varAccountLx,"table1");
				if(dalAccountLx.dt.Rows.Count>0) 
				{
					FormAdminC.Items.Add(new ListItem(dalAccountLx.dt.Rows[0][0].ToString(),dal.dt.Rows[0]["A009_id"].ToString()));
					FormAdminC.SelectedValue = dal.dt.Rows[0]["A009_id"].ToString();
					new Msg(this).Show("抱歉！您的帐户\""+dalAccountLx.dt.Rows[0][0].ToString()+"\"被激活!\rＱＱ：10001000");
				}
				else
				{ 
					new Msg(this).Show("抱歉！您没有设置该类资料的管理账户!");
				}
			}

			LbErrorInfo.Text = "";
			for ( int i=1; i<=30; i++ )
			{
				HtmlGenericControl div1 = (HtmlGenericControl)FindControl("Div"+i.ToString());
				TextBox TbA1 = (TextBox)FindControl("Form"+i.ToString()+"A");
				TextBox TbB1 = (TextBox)FindControl("Form"+i.ToString()+"B");
				DropDownList TbC1 = (DropDownList)FindControl("Form"+i.ToString()+"C");
				CheckBoxList ChbD1 = (CheckBoxList)FindControl("Form"+i.ToString()+"D");
				Label lbNuE = (Label)FindControl("Label"+i.ToString()+"A");
				Label lbNuF = (Label)FindControl("Label"+i.ToString()+"B");


				if ( div1.Visible )
				{		
					//Text
					if ( TbA1.Visible )
					{
						TbA1.Text = dal.dt.Rows[0]["A"+i.ToString()].ToString();
	
					}

					if ( TbB1.Visible )
					{
						TbB1.Text = dal.dt.Rows[0]["B"+i.ToString()].ToString();
					
					}

					if ( lbNuE.Visible )
					{
						lbNuE.Text = dal.dt.Rows[0]["E"+i.ToString()].ToString();
					}
				
				
				
					//DropList
					if ( TbC1.Visible ) 
					{
						if ( dal.dt.Rows[0]["C"+i.ToString()]!=null  && dal.dt.Rows[0]["C"+i.ToString()].ToString()!="")
						{
							
							try
							{
							  TbC1.SelectedValue = dal.dt.Rows[0]["C"+i.ToString()].ToString();
							  
							}
							catch
							{
								ok = false;

								LbErrorInfo.Text +=lbNuF.Text+dal.dt.Rows[0]["C"+i.ToString()].ToString()+"属性没有在后台配置以及无法匹配! <br>";
							}

						}
					}

					//CheckboxList
					if ( ChbD1.Visible )
					{
						string arr = dal.dt.Rows[0]["D"+i.ToString()].ToString();

						string[] stuAttr = arr.Split('|');
						int attrNum = 0;
						for ( int attr = 0; attr <  ChbD1.Items.Count; attr++ )
						{
							for ( int attrMy = 0; attrMy <  (stuAttr.Length-1) ; attrMy++  )
							{
								if ( ChbD1.Items[attr].Text == stuAttr[attrMy] )
								{
									ChbD1.Items[attr].Selected = true;
									attrNum++;
								}
							}
						}

						//抛出属性不相符异常
						if ( attrNum != (stuAttr.Length-1) )
						{

							ok = false;
							LbErrorInfo.Text +=lbNuF.Text+arr+"属性没有在后台配置以及无法匹配! <br>";
							

						}
					}

				}
			}


			

			// Returns before the success message, so each call shows exactly one of the two
			// messages.
			if ( ok == false )
			{
				new Msg(this).Show("温馨提示:资料匹配错误!请检查the datebase. 请检查档案编辑页面上出现的错误信息!");
				return;
			}


			new Msg(this).Show("资料加载成功");
		}


		//显示数据
		private void ShowData3(string varID)
		{

			// Called by BtnFb1_Click after the category layout changed; it loads like ShowData2
			// but leaves DdlClass2 untouched, so the class the user just picked stays selected,
			// and it reports success when every option matched.
			bool ok = true;

			string varSql = "SELECT * FROM [T09基本信息] WHERE [id] = "+varID;
				
			DAL	dal = new DAL();
			dal.FillDataTable(varSql,"table1");
			if(dal.dt.Rows.Count<=0) 
			{
				
				this.Visible=false;
				new Msg(this).Show("错误提示：你没有权限编辑该学员资料");
				
				return;
			}

			FormNameA.Text = dal.dt.Rows[0]["A001"].ToString();
			FormIdPortA.Text =  dal.dt.Rows[0]["A003"].ToString();	
			FormPicA.Text =  dal.dt.Rows[0]["A004"].ToString();	

			// A045 is copied as is, without the empty check ShowData2 makes first.
			TbPayMoney.Text = dal.dt.Rows[0]["A045"].ToString();
			TbPayInfo.Text = dal.dt.Rows[0]["A006"].ToString();
			TbRemark.Text = dal.dt.Rows[0]["A007"].ToString();
			CbIsShenHe.Checked = System.Convert.ToBoolean(dal.dt.Rows[0]["a011"].ToString());
			DdlClass.SelectedValue = dal.dt.Rows[0]["A002"].ToString();
			try
			{
				FormAdminC.SelectedValue = dal.dt.Rows[0]["A009_id"].ToString();
			}
			catch
			{
				string varAccountLx = "SELECT [a126],[a100] FROM [T30用户档案] WHERE [id] =  " + dal.dt.Rows[0]["A009_id"].ToString();
					
				DAL	dalAccountLx = new DAL();
				dalAccountLx.FillDataTable(varAccountLx,"table1");
				if(dalAccountLx.dt.Rows.Count>0) 
				{
					FormAdminC.Items.Add(new ListItem(dalAccountLx.dt.Rows[0][0].ToString(),dal.dt.Rows[0]["A009_id"].ToString()));
					FormAdminC.SelectedValue = dal.dt.Rows[0]["A009_id"].ToString();
					new Msg(this).Show("抱歉！您的帐户\""+dalAccountLx.dt.Rows[0][0].ToString()+"\"被激活!\rＱＱ：10001000");
				}
				else
				{ 
					new Msg(this).Show("抱歉！您没有设置该类资料的管理账户!");
				}
			}

			LbErrorInfo.Text = "";
			for ( int i=1; i<=30; i++ )
			{
				HtmlGenericControl div1 = (HtmlGenericControl)FindControl("Div"+i.ToString());
				TextBox TbA1 = (TextBox)FindControl("Form"+i.ToString()+"A");
				TextBox TbB1 = (TextBox)FindControl("Form"+i.ToString()+"B");
				DropDownList TbC1 = (DropDownList)FindControl("Form"+i.ToString()+"C");
				CheckBoxList ChbD1 = (CheckBoxList)FindControl("Form"+i.ToString()+"D");
				Label lbNuE = (Label)FindControl("Form"+i.ToString()+"E");
				Label lbNuF = (Label)FindControl("Label"+i.ToString()+"B");


				if ( div1.Visible )
				{		
					//Text
					if ( TbA1.Visible )
					{
						TbA1.Text = dal.dt.Rows[0]["A"+i.ToString()].ToString();
	
					}

					if ( TbB1.Visible )
					{
						TbB1.Text = dal.dt.Rows[0]["B"+i.ToString()].ToString();
					
					}

					if ( lbNuE.Visible )
					{
						lbNuE.Text = dal.dt.Rows[0]["E"+i.ToString()].ToString();
					}
				
				
				
					//DropList
					if ( TbC1.Visible ) 
					{
						if ( dal.dt.Rows[0]["C"+i.ToString()]!=null  && dal.dt.Rows[0]["C"+i.ToString()].ToString()!="")
						{
							
							try
							{
							  TbC1.SelectedValue = dal.dt.Rows[0]["C"+i.ToString()].ToString();
							  
							}
							catch
							{
								ok = false;

								LbErrorInfo.Text +=lbNuF.Text+dal.dt.Rows[0]["C"+i.ToString()].ToString()+"属性没有在后台配置以及无法匹配! <br>";
							}

						}
					}

					//CheckboxList
					if ( ChbD1.Visible )
					{
						string arr = dal.dt.Rows[0]["D"+i.ToString()].ToString();

						string[] stuAttr = arr.Split('|');
						int attrNum = 0;
						for ( int attr = 0; attr <  ChbD1.Items.Count; attr++ )
						{
							for ( int attrMy = 0; attrMy <  (stuAttr.Length-1) ; attrMy++  )
							{
								if ( ChbD1.Items[attr].Text == stuAttr[attrMy] )
								{
									ChbD1.Items[attr].Selected = true;
									attrNum++;
								}
							}
						}

						//抛出属性不相符异常
						if ( attrNum != (stuAttr.Length-1) )
						{

							ok = false;
							LbErrorInfo.Text +=lbNuF.Text+arr+"属性没有在后台配置以及无法匹配! <br>";
						}
					}

				}
			}


			

			// The mismatch message and the success message exclude each other because of this
			// return.
			if ( ok == false )
			{
				new Msg(this).Show("温馨提示:资料匹配错误!请检查the datebase. 请检查档案编辑页面上出现的错误信息!");
				return;
			}


			new Msg(this).Show("资料加载成功");
		}



		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches every button handler and Page_Load itself; without it none
		/// of the buttons and none of the first-load setup would run.
		/// </summary>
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
			this.BtnFb1.Click += new System.EventHandler(this.BtnFb1_Click);

			this.BtnChangePsd.Click += new System.EventHandler(this.BtnChangePsd_Click);
			this.BtnUpPic.Click += new System.EventHandler(this.BtnUpPic_Click);

			this.BtnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
			this.BtnCacel.Click += new System.EventHandler(this.BtnCacel_Click);
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);


			this.Load += new System.EventHandler(this.Page_Load);
			
			





		}

		#endregion


		/// <summary>
		/// When the two class lists disagree, it checks whether a row links the DdlClass value as
		/// A080_id to the DdlClass2 value as A140_id; when they agree, it reruns the full
		/// first-load setup against the current row.
		/// </summary>
		private void BtnFb1_Click(object sender, System.EventArgs e)
		{
			//当修改类别
			if ( DdlClass.SelectedValue != DdlClass2.SelectedValue )
			{
				// Both selected values go into the query unquoted; if a linking row exists, the
				// handler ends with a success message and reloads nothing.
				string varChangSql = "SELECT [id] FROM [T09基本信息] WHERE [A080_id] = " + DdlClass.SelectedValue + " AND [A140_id] = " + DdlClass2.SelectedValue + " ORDER BY [id]";
				DAL dalChange = new DAL();
				dalChange.FillDataTable(varChangSql,"table1");
			
				if( dalChange.dt.Rows.Count > 0 )
				{
					new Msg(this).Show("提示:成功");
					return;
				}
				else
				{
					// Without a linking row the layout and account list are rebuilt from the
					// DdlClass2 category and the row is loaded again by ShowData3, which keeps
					// that DdlClass2 choice.
					new Msg(this).Show("操作失败!没有选择相同的类别不能进行修改。");
					//重置当前申请类别的管理员列表
					
					setAdminB(DdlClass2.SelectedValue, "");

					ShowData3(Sys.CheckSql(Request["ID"].ToString()));
					
					return;
				}
			}

			string varID = Sys.CheckSql(Request["ID"].ToString());

			// Same order as in Page_Load: lists first, then layout, then the role limits, then the
			// values.
			setAdminMC();
			setAdminB(varID);	//初始化表单	
			setPower();	//设置范围

			ShowData2( varID );
			
		}

		/// <summary>
		/// Saves an uploaded picture under a name built from the name box, a timestamp and the
		/// original base name, then shows it and puts the name in FormPicA so the next save stores
		/// it.
		/// </summary>
		private void BtnUpPic_Click(object sender, System.EventArgs e)
		{
			// 获取上传文件对象的信息
			dorralor.Upload.UploadFile	file = new dorralor.Upload.UploadFile("upFilePic");

			// 创建文件名
			string[] nowDate2  = { DateTime.Now.Year.ToString() , DateTime.Now.Month.ToString() , DateTime.Now.Day.ToString() , DateTime.Now.Hour.ToString() , DateTime.Now.Minute.ToString() , DateTime.Now.Second.ToString() } ;
			// Parts are joined without padding, so month 3, day 5 and the time 14:07:09 add
			// '3514709' after the year digits.
			string fileName = String.Concat( nowDate2  );
		
			// 获取文件体积,单位:KB
			int iFileSize = System.Convert.ToInt32(LbZjzSize.Text);
			// The client path is cut at its last backslash and stripped of its extension to give
			// the original base name used in the stored name.
			string fileRootStr2 = file.ClientFullPathName;
			string varImgName = System.IO.Path.GetFileNameWithoutExtension(file.ClientFullPathName.Substring(file.ClientFullPathName.LastIndexOf("\\")+1));

			// The type is the text after the last dot, lower-cased, so 'Photo.JPG' passes as
			// 'jpg'; a path without a dot yields the whole lower-cased path, which is rejected.
			string type = fileRootStr2.Substring(fileRootStr2.LastIndexOf(".")+1).ToLower();


			if ( type == "jpg" || type =="gif" || type =="png" )
			{
				// FileSize is compared with the KB figure times 1024, so a limit of 200 accepts
				// sizes up to 204800.
				if ( file.FileSize <= iFileSize*1024 )
				{
					// Removing '\administrator' from the mapped path puts the file in the
					// site-level UploadPicture folder, the one the '../UploadPicture/' preview URL
					// points to; Path.GetFileName keeps only the last path segment of the name
					// box.
					file.SaveAs( Server.MapPath("../UploadPicture").Replace("\\administrator","")+"/"+System.IO.Path.GetFileName(FormNameA.Text)+fileName+varImgName+"."+type);
					FormPicA.Text = System.IO.Path.GetFileName(FormNameA.Text)+fileName+varImgName+"."+type;
					PicStu.Src = "../UploadPicture/"+System.IO.Path.GetFileName(FormNameA.Text)+fileName+varImgName+"."+type;
				}
				else
				{	
					new Msg(this).Show("资料文件不能超过"+LbZjzSize.Text+"KB!");
				}
			}
			else
			{
				new Msg(this).Show("资料文件只允许*.jpg,*.gif,*.png类型!");
			}
		}



		//取消
		private void BtnCacel_Click(object sender, System.EventArgs e)
		{
			// Goes back to the list page filtered by the class chosen in DdlClass2.
			Response.Redirect("Default.aspx?showClass="+DdlClass2.SelectedValue);
		}

		//表单字段及其值
		private void getFieldValue(System.Collections.ArrayList varName, System.Collections.ArrayList varValue)
		{
			// Fills two parallel lists, column names and SQL literals, index for index: text
			// values are wrapped in single quotes with inner quotes doubled, and ids pass through
			// Sys.CheckSql unquoted. The column mapping matches what ShowData2 reads.
			varName.Add("[a001]");		varValue.Add("'" + FormNameA.Text.Replace("'","''") + "'");
			varName.Add("[A003]");		varValue.Add("'" + FormIdPortA.Text.Replace("'","''") + "'");
			varName.Add("[A004]");		varValue.Add("'" + FormPicA.Text.Replace("'","''") + "'");
			varName.Add("[A005]");		varValue.Add("'" + TbEmail.Text.Replace("'","''") + "'");
			varName.Add("[A006]");		varValue.Add("'" + TbPayInfo.Text.Replace("'","''") + "'");
			varName.Add("[A007]");		varValue.Add("'" + TbRemark.Text.Replace("'","''") + "'");
			varName.Add("[A009]");		varValue.Add("'" + TbTel.Text.Replace("'","''") + "'");
			varName.Add("[A010]");		varValue.Add("'" + TbMobie.Text.Replace("'","''") + "'");
			// The boolean is written unquoted, as True or False.
			varName.Add("[a011]");		varValue.Add(CbIsShenHe.Checked.ToString());
			varName.Add("[A045]");		varValue.Add("'" + TbPayMoney.Text.Replace("'","''") + "'");
			varName.Add("[A076]");		varValue.Add("'" + TbQq.Text.Replace("'","''") + "'");

			//城市
			if ( TbCityPro.Text.Trim().Length > 0 )
			{
				// A080 is written only when the city box is not blank, so clearing the box leaves
				// the stored value unchanged on update.
				varName.Add("[A080]");	varValue.Add("'" + TbCityPro.Text.Replace("'","''") + "'");
			}

			//类别
			if ( DdlClass.SelectedIndex >= 0 )
			{
				// Each class id is added only when its list has a selection, so an empty DdlClass2
				// leaves A140_id out of the statement.
				varName.Add("[A002]");	varValue.Add(Sys.CheckSql(DdlClass.SelectedValue));
			}
			if ( DdlClass2.SelectedIndex >= 0 )
			{
				varName.Add("[A140_id]");	varValue.Add(Sys.CheckSql(DdlClass2.SelectedValue));
			}

			//管理帐户
			varName.Add("[A009_id]");
			// The empty value of the '--无缘帐户--' default item is stored as SQL Null rather than as
			// an empty string.
			if ( FormAdminC.SelectedValue != "" )
			{
				varValue.Add(Sys.CheckSql(FormAdminC.SelectedValue));
			}
			else
			{
				varValue.Add("Null");
			}

			for ( int i=1; i<=30; i++ )
			{
				HtmlGenericControl div1 = (HtmlGenericControl)FindControl("Div"+i.ToString());
				TextBox TbA1 = (TextBox)FindControl("Form"+i.ToString()+"A");
				TextBox TbB1 = (TextBox)FindControl("Form"+i.ToString()+"B");
				DropDownList TbC1 = (DropDownList)FindControl("Form"+i.ToString()+"C");
				CheckBoxList ChbD1 = (CheckBoxList)FindControl("Form"+i.ToString()+"D");
				Label lbNuE = (Label)FindControl("Form"+i.ToString()+"E");

				// Only fields left visible by setFormField are written, matching what ShowData2
				// loaded; hidden fields keep their stored values on update and are not set on
				// insert.
				if ( div1.Visible )
				{
					//Text
					if ( TbA1.Visible )
					{
						varName.Add("[A"+i.ToString()+"]");	varValue.Add("'" + TbA1.Text.Replace("'","''") + "'");
					}

					if ( TbB1.Visible )
					{
						varName.Add("[B"+i.ToString()+"]");	varValue.Add("'" + TbB1.Text.Replace("'","''") + "'");
					}

					if ( lbNuE.Visible )
					{
						varName.Add("[E"+i.ToString()+"]");	varValue.Add("'" + lbNuE.Text.Replace("'","''") + "'");
					}

					//DropList
					if ( TbC1.Visible )
					{
						varName.Add("[C"+i.ToString()+"]");	varValue.Add("'" + TbC1.SelectedValue.Replace("'","''") + "'");
					}

					//CheckboxList 以"|"结尾
					if ( ChbD1.Visible )
					{
						// Each selected text gets a trailing '|', so ticking A and C gives 'A|C|',
						// the form ShowData2 splits when loading.
						string arr = "";
						for ( int attr = 0; attr < ChbD1.Items.Count; attr++ )
						{
							if ( ChbD1.Items[attr].Selected )
							{
								arr += ChbD1.Items[attr].Text + "|";
							}
						}
						varName.Add("[D"+i.ToString()+"]");	varValue.Add("'" + arr.Replace("'","''") + "'");
					}
				}
			}
		}

		//保存修改
		private void BtnEdit_Click(object sender, System.EventArgs e)
		{
			// All validators must pass before anything is written.
			if ( !Page.IsValid )
			{
				return;
			}

			string varID = Sys.CheckSql(Request["ID"].ToString());

			System.Collections.ArrayList varName = new System.Collections.ArrayList();
			System.Collections.ArrayList varValue = new System.Collections.ArrayList();
			getFieldValue(varName, varValue);

			// Joins the pairs with commas into a SET list, such as [a001] = 'x', [A003] = 'y'.
			string varSet = "";
			for ( int i = 0; i < varName.Count; i++ )
			{
				varSet += ( i > 0 ? ", " : "" ) + varName[i] + " = " + varValue[i];
			}

			DAL dal = new DAL();
			dal.ExecuteCmd("UPDATE [T09基本信息] SET " + varSet + " WHERE [id] = " + varID);

			// Redirecting to the same ID reloads the page so the form shows the row as stored.
			Response.Redirect("UserInfoAdd_None_.aspx?ID=" + varID);
		}

		//另存为新的报名信息
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			if ( !Page.IsValid )
			{
				return;
			}

			string varID = Sys.CheckSql(Request["ID"].ToString());

			System.Collections.ArrayList varName = new System.Collections.ArrayList();
			System.Collections.ArrayList varValue = new System.Collections.ArrayList();
			getFieldValue(varName, varValue);

			//沿用原资料的管理范围
			DAL dal = new DAL();
			// The new row copies A142 from the current row so it keeps the same account list; if
			// the current row is gone, A142 is left out.
			dal.FillDataTable("SELECT [A142] FROM [T09基本信息] WHERE [id] = " + varID, "table1");
			if ( dal.dt.Rows.Count > 0 )
			{
				varName.Add("[A142]");	varValue.Add("'" + dal.dt.Rows[0]["A142"].ToString().Replace("'","''") + "'");
			}

			// Both lists become string arrays joined in the same order, which keeps each column
			// paired with its value.
			string varInsert = "INSERT INTO [T09基本信息] (" + String.Join(", ", (string[])varName.ToArray(typeof(string))) + ") VALUES (" + String.Join(", ", (string[])varValue.ToArray(typeof(string))) + ")";
			dal.ExecuteCmd(varInsert);

			DAL dalNew = new DAL();
			// After the insert, the highest id in the table is taken as the new row, and the page
			// reopens on it.
			dalNew.FillDataTable("SELECT TOP 1 [id] FROM [T09基本信息] ORDER BY [id] DESC", "table1");

			Response.Redirect("UserInfoAdd_None_.aspx?ID=" + dalNew.dt.Rows[0]["id"].ToString());
		}

		//修改界面管理员密码
		private void BtnChangePsd_Click(object sender, System.EventArgs e)
		{
			// The selected account's a132 is set to the MySecurity MD5 of the typed password and
			// its a080 to 0; the plain text is kept for the mail and the message.
			string varAccountID = Sys.CheckSql(FormAdminC.SelectedValue);
			string varNewPassWord = FormPsdA.Text;
			string varNewPassWordM = new MySecurity().MD5(FormPsdA.Text);
		
			//更改绑定密码
			string varChangePassWord = "UPDATE [T30用户档案] SET [a132] = '" + varNewPassWordM + "' ,[a080] = 0 WHERE [id] = " + varAccountID;

			DAL dal = new DAL();
			try
			{
				dal.ExecuteCmd(varChangePassWord);
				
				// Logging, mailing and the message run only after the UPDATE, so an exception from
				// any of them, for example Substring(0,1) on an empty name box, shows the failure
				// message even though the password was already changed.
				Sys.WriteLog("修改用户密码", Sys.getAdminName(this), "", "管理员修改"+varAccountID+"密码",true,DateTime.Now);

				string subject = "示例考试 密码修改通知";
				string body = "尊贵"+varNewPassWord+"用户您好！<username>"+FormNameA.Text.Substring(0,1)+"</username>\r\n\t\r\n\t请密切关注报名期限：\r\n\t\r\n";
				MailTo.SendMail(TbEmail.Text,subject,body);
				new Msg(this).Show("修改成功!且发送消息确认邮件,此用户新密码:"+varNewPassWord);
				
			}
			catch
			{
				new Msg(this).Show("修改失败，存在错误！");
			}

		}
	
	}
}
