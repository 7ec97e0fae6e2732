/*
 * Lets a signed-in user view and edit their own profile. Each handler reads the user id from an
 * auth cookie. Page_Load runs setUid, which loads the user's class record and passes it to
 * setClass; setClass decides which standard blocks and which of thirty custom field rows appear,
 * and how each custom row is rendered. SetWdb then fills the visible controls with the user's
 * stored values, so it must run after setClass. BtnEdit_Click writes the visible values back to
 * the IDocUser row in one UPDATE. Custom rows are reached by building control ids from the row
 * number (Div{i}, Label{i}A, Form{i}A/C/D/E, Form{i}t, Lb{i}ewm, Lb{i}yzmTitle), so every id must
 * resolve for i from 1 to 30.
 */
namespace dorralor
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls; 
	using System.Web.Security; 
	using System.Web.Mail;
	using System.Data.SqlClient;
	using dorralor.Upload;
	/// <summary>
	///		UserInfoEdit 的摘要说明。
	/// </summary>
	public partial class UserInfoEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label LbTitle;
		protected System.Web.UI.WebControls.Label Label31;
		protected System.Web.UI.WebControls.DropDownList DdlClass;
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
		protected System.Web.UI.WebControls.Button BtnUpPic;
		/// <summary>
		/// The text of this label is parsed as an integer and used by Button1_Click as the upload
		/// size limit in kilobytes.
		/// </summary>
		protected System.Web.UI.WebControls.Label LbZjzSize;
		protected System.Web.UI.WebControls.Label LbyzmTitle;
		protected System.Web.UI.WebControls.Label Label1A;
		/// <summary>
		/// Form{n}E labels receive the note text from part six of custom field n's definition,
		/// unless that part is "N"; the same A/B/C/D/E naming repeats for rows 1 to 30.
		/// </summary>
		protected System.Web.UI.WebControls.Label Form1E;
		/// <summary>
		/// Form{n}C is the drop-down used when a custom field's type is "L", Form{n}D the checkbox
		/// list for "CB", and Form{n}A the text box for "T".
		/// </summary>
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
		protected System.Web.UI.WebControls.Button BtnEdit;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SysInfo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div32;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivTitleThis;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivName;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivIdPort;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivPsd;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivUpPic;
		/// <summary>
		/// The upload handler refers to this input by the literal name "upFilePic", so renaming the
		/// control requires changing that string too.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile upFilePic;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivYzM;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ZdyInfo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div3;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div4;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div5;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div6;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div7;
		/// <summary>
		/// The visibility of each Div{n} row is the flag that both SetWdb and BtnEdit_Click use to
		/// decide whether custom column Ext{n} is loaded or written.
		/// </summary>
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
		protected System.Web.UI.WebControls.Label LbGBFLINFO;
		protected System.Web.UI.WebControls.Button btnChangePad;
		/// <summary>
		/// The Src of this image carries the picture path between upload and save; BtnEdit_Click
		/// writes whatever it holds into UserPicUrl.
		/// </summary>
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
		protected System.Web.UI.WebControls.TextBox TbCityPro;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivMobie;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivTel;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivEmail;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivQq;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DivCity;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div31;




		/// <summary>
		/// Setup runs only on the first request; postbacks keep the control layout and values
		/// through view state. The order AddClass, setUid, SetWdb matters: the class list must be
		/// filled before SetWdb selects the user's class, and setUid must set visibility before
		/// SetWdb reads it.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!Page.IsPostBack ) 
			{

				// The cookie name is the forms-auth cookie name with "DefaultCookieName" appended,
				// the same expression every handler in this page uses.
				string strAuthCookie= FormsAuthentication.FormsCookieName +"DefaultCookieName"; //验证的cookie名字
				HttpCookie authCookie=Msg.Signed(Request.Cookies[strAuthCookie]);
				// A null result from Msg.Signed is treated as "not signed in"; Response.Redirect
				// with one argument ends the response, so nothing below runs for that request.
				if(null == authCookie ) 
				{
					Response.Redirect("../Force.aspx");
				}
				else 
				{
					AddClass();
					setUid( authCookie["Uid"] );
					SetWdb( authCookie["Uid"] );
				}
			}

			// The upload progress bar and temp folder are registered on every request, postbacks
			// included, because the upload button triggers a postback.
			WebbUpload webbUpload = new WebbUpload();
			//注册ProgressBar要控件，本例中用Button
			webbUpload.RegisterProgressBar(BtnUpPic);

			//设置上传文件临时存放目录
			webbUpload.SetTempPath(Server.MapPath("../")+"/temp");

		}

		/// <summary>
		/// Keeps a value for numeric SQL concatenation. Null is returned as null, an all-digit
		/// string is returned unchanged, and any other character turns the whole value into "0".
		/// For example, "123" stays "123", while "12a" and "-5" both become "0".
		/// </summary>
		private static string SqlNumber(string s)
		{
			if(s==null)
			{
				return s;
			}
			// Only the ASCII digits 0 to 9 pass this check; an empty string skips the loop and
			// comes back unchanged.
			foreach(char c in s)
			{
				if(c<'0' || c>'9')
				{
					return "0";
				}
			}
			return s;
		}

		/// <summary>
		/// Fills DdlClass with every IDocClass row that has isgb=1 and isopen=1 for the xmID read
		/// from the system config cookie, in xhid order. Each item shows Class_name, and its value
		/// is ClassXh.
		/// </summary>
		private void AddClass()
		{
			string sql= "Select Class_name,ClassXh from IDocClass where isgb=1 and isopen=1 and xmID="+Sys.GetSysConfigCookie(this,"ConnectionString")+" order by xhid";
			DAL d=new DAL();
			d.FillDataTable(sql,"MyTable");
			// The list is cleared first so that a repeated call does not duplicate items.
			DdlClass.Items.Clear();
			if(d.dt.Rows.Count>0)
			{
				for(int i=0;i<d.dt.Rows.Count;i++)
				{
					DdlClass.Items.Add(new ListItem(d.dt.Rows[i]["Class_name"].ToString(),d.dt.Rows[i]["ClassXh"].ToString()));
				}
			}
		}

		/// <summary>
		/// Looks up the user's row only to read UserClassXh, then lets setClass build the layout
		/// for that class. If no row matches, nothing is configured, and SetWdb later reports the
		/// problem.
		/// </summary>
		private void setUid(string userId)
		{
			//绑定数据
			DAL d=new DAL();
			string sql="Select * from IDocUser where UserId="+SqlNumber(userId);
			d.FillDataTable(sql,"MyTable");

			if(d.dt.Rows.Count>0)
			{
				string Uid=d.dt.Rows[0]["UserClassXh"].ToString();
				this.setClass(Uid);
			}
		}

		/// <summary>
		/// Reads the class definition row for classXh. Columns F1 to F3 and f7 to f11 switch the
		/// standard blocks on or off and give their captions. Ext1 to Ext30 each hold a
		/// '|'-separated definition for one custom row. Only visibility, captions, options and
		/// defaults are set here; the user's own values are loaded afterwards by SetWdb.
		/// </summary>
		private void setClass(string classXh)
		{
			DAL d=new DAL();
			
		
			string sql="Select * from IDocClass where ClassXh="+classXh;
			d.FillDataTable(sql,"MyTable2");

			if(d.dt.Rows.Count>0)
			{
				#region 通用
				string s1=d.dt.Rows[0]["F1"].ToString();
				string s2=d.dt.Rows[0]["F2"].ToString();
				string s3=d.dt.Rows[0]["F3"].ToString();
				// f7 to f11 are trimmed before the emptiness test, so a caption of only spaces
				// hides its block; F1 to F3 are not trimmed, so spaces alone still show theirs.
				string s7=d.dt.Rows[0]["f7"].ToString().Trim();
				string s8=d.dt.Rows[0]["f8"].ToString().Trim();
				string s9=d.dt.Rows[0]["f9"].ToString().Trim();
				string s10=d.dt.Rows[0]["f10"].ToString().Trim();
				string s11=d.dt.Rows[0]["f11"].ToString().Trim();
				// Each standard block follows one rule: a non-empty caption makes the Div visible
				// and becomes its label text, and an empty caption hides the Div.
				if(s11.Length>0)
				{
					DivCity.Visible=true;
					LbCity.Text=s11;
				}
				else
				{
					DivCity.Visible=false;
				}
				if(s10.Length>0)
				{
					DivQq.Visible=true;
					LbQq.Text=s10;
				}
				else
				{
					DivQq.Visible=false;
				}
				if(s9.Length>0)
				{
					DivTel.Visible=true;
					LbTel.Text=s9;
				}
				else
				{
					DivTel.Visible=false;
				}
				if(s7.Length>0)
				{
					DivEmail.Visible=true;
					LbEmail.Text=s7;
				}
				else
				{
					DivEmail.Visible=false;
				}
				if(s8.Length>0)
				{
					DivMobie.Visible=true;
					LbMobie.Text=s8;
				}
				else
				{
					DivMobie.Visible=false;
				}
				if(s1.Length>0)
				{
					DivIdPort.Visible=true;
					LabelIdPortA.Text=s1;
				}
				else{DivIdPort.Visible=false;}
				if(s2.Length>0)
				{
					DivUpPic.Visible=true;
					LabelUpPicA.Text=s2;
				}
				else{DivUpPic.Visible=false;}

				if(s3.Length>0)
				{
					DivPsd.Visible=true;
					LabelPsdA.Text=s3;
				}
				else{DivPsd.Visible=false;}
				#endregion 通用

				#region 自定义
			
				string zd1=d.dt.Rows[0]["Ext1"].ToString();
				string zd2=d.dt.Rows[0]["Ext2"].ToString();
				string zd3=d.dt.Rows[0]["Ext3"].ToString();
				string zd4=d.dt.Rows[0]["Ext4"].ToString();
				string zd5=d.dt.Rows[0]["Ext5"].ToString();
				string zd6=d.dt.Rows[0]["Ext6"].ToString();
				string zd7=d.dt.Rows[0]["Ext7"].ToString();
				string zd8=d.dt.Rows[0]["Ext8"].ToString();
				string zd9=d.dt.Rows[0]["Ext9"].ToString();
				string zd10=d.dt.Rows[0]["Ext10"].ToString();
				string zd11=d.dt.Rows[0]["Ext11"].ToString();
				string zd12=d.dt.Rows[0]["Ext12"].ToString();
				string zd13=d.dt.Rows[0]["Ext13"].ToString();
				string zd14=d.dt.Rows[0]["Ext14"].ToString();
				string zd15=d.dt.Rows[0]["Ext15"].ToString();
				string zd16=d.dt.Rows[0]["Ext16"].ToString();
				string zd17=d.dt.Rows[0]["Ext17"].ToString();
				string zd18=d.dt.Rows[0]["Ext18"].ToString();
				string zd19=d.dt.Rows[0]["Ext19"].ToString();
				string zd20=d.dt.Rows[0]["Ext20"].ToString();
				string zd21=d.dt.Rows[0]["Ext21"].ToString();
				string zd22=d.dt.Rows[0]["Ext22"].ToString();
				string zd23=d.dt.Rows[0]["Ext23"].ToString();
				string zd24=d.dt.Rows[0]["Ext24"].ToString();
				string zd25=d.dt.Rows[0]["Ext25"].ToString();
				string zd26=d.dt.Rows[0]["Ext26"].ToString();
				string zd27=d.dt.Rows[0]["Ext27"].ToString();
				string zd28=d.dt.Rows[0]["Ext28"].ToString();
				string zd29=d.dt.Rows[0]["Ext29"].ToString();
				string zd30=d.dt.Rows[0]["Ext30"].ToString();


				// The thirty definitions are gathered into an array so that the loop below can
				// address row i as zdb[i-1].
				string[] zdb = new string[30];
				zdb[0] = zd1; 
				zdb[1] = zd2;
				zdb[2] = zd3;
				zdb[3] = zd4;
				zdb[4] = zd5;
				zdb[5] = zd6;
				zdb[6] = zd7;
				zdb[7] = zd8;
				zdb[8] = zd9;
				zdb[9] = zd10;
				zdb[10] = zd11;
				zdb[11] = zd12;
				zdb[12] = zd13;
				zdb[13] = zd14;
				zdb[14] = zd15;
				zdb[15] = zd16;
				zdb[16] = zd17;
				zdb[17] = zd18;
				zdb[18] = zd19;
				zdb[19] = zd20;
				zdb[20] = zd21;
				zdb[21] = zd22;
				zdb[22] = zd23;
				zdb[23] = zd24;
				zdb[24] = zd25;
				zdb[25] = zd26;
				zdb[26] = zd27;
				zdb[27] = zd28;
				zdb[28] = zd29;
				zdb[29] = zd30;

				// Each definition splits on '|'. Part 0 is the caption, part 1 is the control
				// type, part 2 must be "1" for the row to show, part 4 is a default value ("N" for
				// none), part 5 is a note ("N" for none), and part 6 lists the options separated
				// by '&'. Part 3 is not read here.
				for (int i=1;i<=30;i++)
				{
					//得到一个值,判断是否是显示
					string[] ad=zdb[i-1].Split(new char[]{'|'});
					//显示

					if (ad[0]=="" || ad[1]=="" || ad[2] != "1" )
					{
						HtmlGenericControl hs;
						hs=(HtmlGenericControl)this.FindControl("Div"+i.ToString() );
						hs.Visible=false;
					}
					else
					{
						Label lb,lyzm,txtyzm;
						DropDownList Dd;
						CheckBoxList chk;
						TextBox txt;
						lb=(Label)this.FindControl("Label"+i.ToString()+"A");
						lb.Text=ad[0]+"：";
						
						Dd=(DropDownList)this.FindControl("Form" + i.ToString()+"C");
						chk=(CheckBoxList)this.FindControl("Form"+i.ToString()+"D");
						txt=(TextBox)this.FindControl("Form"+i.ToString()+"A");
						lyzm=(Label)this.FindControl("Lb"+i.ToString()+"yzmTitle");
						txtyzm=(Label)this.FindControl("Lb"+i.ToString()+"ewm");
						// Every input control of the row is first hidden and cleared, so exactly
						// the one matching the type is shown below; an unknown type leaves the row
						// visible with only its caption.
						txt.Visible=false;txt.Text="";
						txtyzm.Visible=false;txtyzm.Text="";
						Dd.Visible=false;
						Dd.SelectedIndex=-1;
						chk.Visible=false;
						chk.SelectedIndex=-1;
						lyzm.Visible=false;lyzm.Text="";
						
						if(ad[5]!="N")
						{
							Label me=(Label)this.FindControl("Form"+ i.ToString()+"E");
							me.Text=ad[5];
						}
						
						//显示类型
						if (ad[1] =="L")  //下拉列表
						{
							DropDownList o=(DropDownList)this.FindControl("Form"+i.ToString()+"C");
							o.Items.Clear();
							o.Visible=true;
							//字符串至列表
							string[] sk=ad[6].Split(new char[]{'&'});
							for (int j=0;j<sk.Length;j++)
							{
								o.Items.Add(sk[j]);
							}
							//判断库里传过来值
							if (ad[4]!="N")
							{
								// This test looks for the default anywhere in the raw option
								// string; it does not compare whole items.
								if (ad[6].IndexOf(ad[4]) != -1) //包含
								{
									o.SelectedValue= ad[4];
								}
                            
							}

						}
						// For checkbox lists, the only item checked is the one whose text equals
						// the default exactly.
						if (ad[1] =="CB")  //复选框
						{
							CheckBoxList o=(CheckBoxList)this.FindControl("Form"+i.ToString()+"D");
							o.Visible=true;
							o.Items.Clear();
							//字符串至列表
							string[] sk=ad[6].Split(new char[]{'&'});
							for (int j=0;j<sk.Length;j++)
							{
								o.Items.Add(sk[j]);
								if(ad[4]!="N")
								{
									if (sk[j] == ad[4])
									{
										o.Items[j].Selected =true;
									}
								}
								
								
							}

						}
						if (ad[1] =="T")
						{
							TextBox o=(TextBox)this.FindControl("Form"+i.ToString()+"A");
							o.Visible=true;

							if(ad[4]!="N")
							{
								o.Text = ad[4];
							}
						}
						// Type "Tc" shows the value in the Lb{i}ewm label, as read-only text.
						if (ad[1] =="Tc")
						{
							Label o=(Label)this.FindControl("Lb"+i.ToString()+"ewm");
							o.Visible=true;
							if(ad[4]!="N")
							{
								o.Text = ad[4];
							}
						}
						// Type "Ta" uses the Form{i}t text box instead of Form{i}A.
						if (ad[1] =="Ta")
						{
							TextBox o=(TextBox)this.FindControl("Form"+i.ToString()+"t");
							o.Visible=true;

							if(ad[4]!="N")
							{
								o.Text = ad[4];
							}
						}

					}

				}
				#endregion

			}

		}

		///<summary>
		/// 设置参数
		///</summary>
		private void SetWdb(string userId)
		{
			bool infoFits = true;
			string sql="Select * from IDocUser where UserId="+SqlNumber(userId);
			DAL d=new DAL();
			d.FillDataTable(sql,"Myuser");
			if(d.dt.Rows.Count>0)
			{
				FormNameA.Text= d.dt.Rows[0]["UserName"].ToString();
				// Name and the FormIdPortA field are shown read-only; BtnEdit_Click does not write
				// them back.
				FormNameA.Enabled=false;
				FormIdPortA.Text= d.dt.Rows[0]["UserIdPortCard"].ToString();
				FormIdPortA.Enabled=false;
				PicStu.Src=d.dt.Rows[0]["UserPicUrl"].ToString();
				// The city is copied only when its trimmed length is over two characters, so
				// shorter stored values leave the box empty.
				if(d.dt.Rows[0]["UserCity"].ToString().Trim().Length>2)
				{
					TbCityPro.Text= d.dt.Rows[0]["UserCity"].ToString() ;
				}

				TbQq.Text =d.dt.Rows[0]["UserQq"].ToString();
				TbEmail.Text=d.dt.Rows[0]["UserEmail"].ToString();
				TbTel.Text=d.dt.Rows[0]["UserTel"].ToString();
				TbMobie.Text=d.dt.Rows[0]["UserMobile"].ToString();

				// When UserIsGb is set, the save button is disabled and relabelled; the picture
				// upload and password buttons stay active.
				if(Convert.ToBoolean( d.dt.Rows[0]["UserIsGb"] ))
				{
					BtnEdit.Enabled=false;
					BtnEdit.Text="已调剂投档,取消报名不可修改";
				}
				// Assigning a SelectedValue that is not among the items throws, so a user whose
				// class is not in the open list gets a hidden class selector instead of an error.
				try
				{
					DdlClass.SelectedValue=d.dt.Rows[0]["UserClassXh"].ToString();
				}
				catch
				{
					DdlClass.Visible=false;
				}

				#region 自定义
				for(int i=1;i<=30;i++)
				{ 
					HtmlGenericControl hh;
					TextBox Tx1,Tx2;
					DropDownList Dd;
					CheckBoxList chk;
					Label lb,lb2;

					// The same id patterns as setClass are used. Because setClass shows at most
					// one input per row, normally only one of the branches below applies.
					hh=(HtmlGenericControl)this.FindControl("Div"+i.ToString());
					Tx1= (TextBox)this.FindControl("Form"+i.ToString()+"A");
					Tx2=(TextBox)this.FindControl("Form"+i.ToString()+"t");
					Dd=(DropDownList)this.FindControl("Form"+i.ToString()+"C");
					chk=(CheckBoxList)this.FindControl("Form"+i.ToString()+"D");
					lb=(Label)this.FindControl("Label"+i.ToString()+"A");
					lb2=(Label)this.FindControl("Lb"+i.ToString()+"ewm");
					//如果取到的值 != 空，并且控件是显示状态
					if(hh.Visible==true)
					{
						if(Tx1.Visible==true)
						{
							Tx1.Text = d.dt.Rows[0]["Ext" + i]  .ToString();
						}

						if(Tx2.Visible==true)
						{
							Tx2.Text = d.dt.Rows[0]["Ext" + i]  .ToString();
						}
						
						if(lb2.Visible==true)
						{
							lb2.Text = d.dt.Rows[0]["Ext"+i]  .ToString();
						}

						//判断下拉列表是否显示
						if(Dd.Visible==true && d.dt.Rows[0]["Ext" + i]  != null && d.dt.Rows[0]["Ext" + i]  .ToString() != "" ) 
						{
							try
							{
								Dd.SelectedValue = d.dt.Rows[0]["Ext" + i]  .ToString();
							}
							catch (Exception)
							{
								infoFits=false;
							}
						}
						if(chk.Visible==true)
						{
							// The stored format is each checked text followed by '|', as
							// BtnEdit_Click writes it. Splitting "A|B|" gives "A", "B" and a
							// trailing empty entry, so the inner loop stops one short to skip that
							// entry.
							string tempG = d.dt.Rows[0]["Ext" + i]  .ToString().Replace("|请选择|,|","");  //获得 固化字段值
							string [] Gys = tempG.Split(new char[] {'|'});
							int LoopCompareCount= 0;
							for (int y=0;y<chk.Items.Count;y++)
							{
								for(int j=0;j<Gys.Length-1;j++)
								{
									if (chk.Items[y].Text == Gys[j] )
									{
										chk.Items[y].Selected = true;
										LoopCompareCount = LoopCompareCount + 1;
									}
								}
							}
							// The count of matched stored values must equal the number of stored
							// values. Example: stored "A|B|" with current items A and C matches
							// once, not twice, so infoFits becomes false.
							if( LoopCompareCount != Gys.Length-1)//如果和预期的数值不同
							{//有更改项目，完成列表,有几项目，列表全选
								infoFits=false;
							}
						}

					

					}
				}

				
				#endregion 自定义
			
			}
			else
			{
				// With no user row, the whole page is hidden and only the message is shown.
				this.Visible=false;
				new Msg(this).Show("参数异常，参数有误");
			}

			//异常提示
			if(infoFits ==false)
			{
				new Msg(this).Show("您的个性化信息已有变动，考虑到某些选项改变，可能会导致您的个性化信息丢失，请检查修改资料中（标*号的项目）并填写正确完整!"); 
			}
		
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that the handlers, Page_Load included,
		/// are attached before the page raises its Init and Load events.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.btnChangePad.Click += new System.EventHandler(this.btnChangePad_Click);
			this.BtnUpPic.Click += new System.EventHandler(this.Button1_Click);
			this.BtnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// Saves an uploaded jpg, gif or png into the site's upload folder and points PicStu at it.
		/// The database is updated only when the user later saves with BtnEdit.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			UploadFile fileLoad = new UploadFile("upFilePic");

			//取得文件名
			string PicName = DateTime.Now.Year.ToString() 
				+ DateTime.Now.Month.ToString()
				+ DateTime.Now.Day.ToString()
				+ DateTime.Now.Hour.ToString()
				+ DateTime.Now.Minute.ToString()
				+ DateTime.Now.Second.ToString();

			//取得上传文件大小
			int maxKb=  Convert.ToInt32(this.LbZjzSize.Text);

			//取得客户端的完整文件名
			string FileAllName=fileLoad.ClientFullPathName;
			
			//取得原始文件名（含点号）
			string FileName = fileLoad.ClientFullPathName.Substring(fileLoad.ClientFullPathName.LastIndexOf("\\")+1,fileLoad.ClientFullPathName.LastIndexOf(".")-fileLoad.ClientFullPathName.LastIndexOf("\\"));

			//取得扩展名
			string StrFileExt=FileAllName.Substring(FileAllName.LastIndexOf(".")+1).ToLower();

			if( StrFileExt == "jpg" || StrFileExt == "gif" || StrFileExt == "png")
			{
				// The limit is in kilobytes, converted to bytes; for example, a label value of 200
				// allows files up to 204800 bytes.
				if(fileLoad.FileSize <= maxKb*1024 )
				{
					// The stored name is the user name, the time string, the original name with
					// its dot, and the extension. Path.GetFileName keeps only the last path
					// segment of that combination.
					fileLoad.SaveAs( Server.MapPath("~/") + "upload/" + System.IO.Path.GetFileName(FormNameA.Text + PicName + FileName + StrFileExt));
					PicStu.Src = "~/upload/" + System.IO.Path.GetFileName(FormNameA.Text + PicName + FileName + StrFileExt);

					new Msg(this).Show("图片上传成功。");
				}
				else
				{
					new Msg(this).Show("上传文件大小不能超过" + this.LbZjzSize.Text + "K");
				}
			}
			else
			{
				new Msg(this).Show("请选择正确格式jpg,gif,png为后缀的文件。");
			}
		}

		/// <summary>
		/// Replaces the password of the signed-in user with the hash produced by MySecurity().MD5
		/// of the entered text. An entry that is empty or only spaces changes nothing and asks for
		/// a new password.
		/// </summary>
		private void btnChangePad_Click(object sender, System.EventArgs e)
		{
			string pad="";
			string sql;
			string Uid="";

			//session检验
			string strAuthCookie= FormsAuthentication.FormsCookieName +"DefaultCookieName"; //验证的cookie名字
			HttpCookie authCookie=Msg.Signed(Request.Cookies[strAuthCookie]);
			if(null == authCookie ) 
			{
				Response.Redirect("../Force.aspx");
			}
			else 
			{
				Uid=authCookie["Uid"];
			}
                        
			// The length test uses the trimmed text, but the hash is computed from the untrimmed
			// text, so leading or trailing spaces become part of the password.
			if(FormPsdA.Text.Trim().Length>0)
			{
				pad=new MySecurity().MD5(FormPsdA.Text);
				sql=("UPDATE IDocUser SET UserPsd='" + pad +"' WHERE UserId="+ SqlNumber(Uid));
				new DAL().ExecuteCmd(sql);
				new Msg(this).Show("您的口令已经更改为:"+ FormPsdA.Text );
			}
			else
			{
				new Msg(this).Show("请输入新口令"); 
			}
		}

		///<summary>
		/// 保存修改的资料
		///</summary>
		private void BtnEdit_Click(object sender, System.EventArgs e)
		{
			string Uid="";
			string sql;

			//session检验
			string strAuthCookie= FormsAuthentication.FormsCookieName +"DefaultCookieName"; //验证的cookie名字
			HttpCookie authCookie=Msg.Signed(Request.Cookies[strAuthCookie]);
			if(null == authCookie ) 
			{
				Response.Redirect("../Force.aspx");
			}
			else 
			{
				Uid=authCookie["Uid"];
			}

			// Validation is checked only after the cookie test, so an unsigned request is
			// redirected before the validators matter.
			if(!Page.IsValid)
			{
				return;
			}

			// Text values have single quotes doubled before they are placed inside the quoted SQL
			// literals.
			sql="UPDATE IDocUser SET UserPicUrl='"+PicStu.Src.Replace("'","''")+"',UserCity='"+TbCityPro.Text.Replace("'","''")+"',UserQq='"+TbQq.Text.Replace("'","''")+"'";
			sql+=",UserEmail='"+TbEmail.Text.Replace("'","''")+"',UserTel='"+TbTel.Text.Replace("'","''")+"',UserMobile='"+TbMobie.Text.Replace("'","''")+"'";

			#region 自定义
			for(int i=1;i<=30;i++)
			{
				HtmlGenericControl hh;
				TextBox Tx1,Tx3;
				DropDownList Dd;
				CheckBoxList chk;
				Label lb2;
				string val="";

				hh=(HtmlGenericControl)this.FindControl("Div"+i.ToString());
				Tx1=(TextBox)this.FindControl("Form"+i.ToString()+"A");
				Tx3=(TextBox)this.FindControl("Form"+i.ToString()+"t");
				Dd=(DropDownList)this.FindControl("Form"+i.ToString()+"C");
				chk=(CheckBoxList)this.FindControl("Form"+i.ToString()+"D");
				lb2=(Label)this.FindControl("Lb"+i.ToString()+"ewm");
				//不显示的项目保留原值
				if(hh.Visible==false)
				{
					continue;
				}
				// The checks run in a fixed order, and each later visible control replaces val.
				// The checkbox branch appends instead of replacing, producing text such as "A|B|"
				// in the format SetWdb expects.
				if(Tx1.Visible==true)
				{
					val=Tx1.Text;
				}
				if(Tx3.Visible==true)
				{
					val=Tx3.Text;
				}
				if(Dd.Visible==true)
				{
					val=Dd.SelectedValue;
				}
				if(chk.Visible==true)
				{
					for(int y=0;y<chk.Items.Count;y++)
					{
						if(chk.Items[y].Selected)
						{
							val+=chk.Items[y].Text+"|";
						}
					}
				}
				if(lb2.Visible==true)
				{
					val=lb2.Text;
				}
				// A visible row with no visible input still writes an empty string to its Ext
				// column.
				sql+=",Ext"+i.ToString()+"='"+val.Replace("'","''")+"'";
			}
			#endregion 自定义

			// The user id goes through SqlNumber, so a non-numeric cookie value targets UserId=0.
			sql+=" WHERE UserId="+SqlNumber(Uid);
			new DAL().ExecuteCmd(sql);
			Response.Redirect("UserInfoEdit.aspx");
		}

		


	}
}
