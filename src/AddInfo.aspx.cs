/*
 * Lets an examinee, identified by the GUID query string, view and complete a registration record.
 * On the first load the page fills the province and city lists from the address table, loads the
 * uexam row for that GUID, and then loads the webset row of the examinee's site. That webset row
 * decides which contact, ID, password and photo sections appear, and its thirty websetinfoN
 * strings set up thirty custom fields, each shown through exactly one of five control kinds. The
 * photo button saves an image and puts its relative path in PicStu.Src. The submit handler ht then
 * reads the visible control of each custom field, together with PicStu.Src, and writes them all
 * back to uexam in one UPDATE.
 */
namespace dorralor
{
	using System;
	using System.IO;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using dorralor.Upload;
	using System.Data.SqlClient;
	
	// 报名信息录入模块记录文件
	
	public partial class AddInfo : PageBase
	{
		protected HtmlGenericControl d;
		/// <summary>
		/// Div1 to Div30 wrap custom fields 1 to 30 and are found again through FindControl("Div" +
		/// N), so their ids must keep that exact pattern or the cast yields null and Visible
		/// throws.
		/// </summary>
		protected HtmlGenericControl Div1;
		protected HtmlGenericControl Div2;
		protected HtmlGenericControl Div3;
		protected HtmlGenericControl Div4;
		protected HtmlGenericControl Div5;
		protected HtmlGenericControl Div6;
		protected HtmlGenericControl Div7;
		protected HtmlGenericControl Div8;
		protected HtmlGenericControl Div9;
		protected HtmlGenericControl Div10;
		/// <summary>
		/// For each custom field N, FormNA (text), FormNB (memo), FormNC (dropdown), FormND
		/// (checkbox list) and LabelNB (date) are alternatives of which LoadSiteSettings shows at
		/// most one; LabelNA takes the title. All are fetched by composed names in LoadSiteSettings
		/// and ht.
		/// </summary>
		protected TextBox Form1A;
		protected TextBox Form1B;
		protected DropDownList Form1C;
		protected CheckBoxList Form1D;
		protected Label Label1A;
		protected Label Label1B;
		protected Label Label2A;
		protected DropDownList Form2C;
		protected CheckBoxList Form2D;
		protected TextBox Form2A;
		protected TextBox Form2B;
		protected Label Label2B;
		protected Label Label3A;
		protected DropDownList Form3C;
		protected CheckBoxList Form3D;
		protected TextBox Form3A;
		protected TextBox Form3B;
		protected Label Label3B;
		protected Label Label4A;
		protected DropDownList Form4C;
		protected CheckBoxList Form4D;
		protected TextBox Form4A;
		protected TextBox Form4B;
		protected Label Label4B;
		protected Label Label5A;
		protected DropDownList Form5C;
		protected CheckBoxList Form5D;
		protected TextBox Form5A;
		protected TextBox Form5B;
		protected Label Label5B;
		protected Label Label6A;
		protected DropDownList Form6C;
		protected CheckBoxList Form6D;
		protected TextBox Form6A;
		protected TextBox Form6B;
		protected Label Label6B;
		protected Label Label7A;
		protected DropDownList Form7C;
		protected CheckBoxList Form7D;
		protected TextBox Form7A;
		protected TextBox Form7B;
		protected Label Label7B;
		protected Label Label8A;
		protected DropDownList Form8C;
		protected CheckBoxList Form8D;
		protected TextBox Form8A;
		protected TextBox Form8B;
		protected Label Label8B;
		protected Label Label9A;
		protected DropDownList Form9C;
		protected CheckBoxList Form9D;
		protected TextBox Form9A;
		protected TextBox Form9B;
		protected Label Label9B;
		protected Label Label10A;
		protected DropDownList Form10C;
		protected CheckBoxList Form10D;
		protected TextBox Form10A;
		protected TextBox Form10B;
		protected Label Label10B;
		protected Label Label11A;
		protected DropDownList Form11C;
		protected CheckBoxList Form11D;
		protected TextBox Form11A;
		protected TextBox Form11B;
		protected Label Label11B;
		protected Label Label12A;
		protected DropDownList Form12C;
		protected CheckBoxList Form12D;
		protected TextBox Form12A;
		protected TextBox Form12B;
		protected Label Label12B;
		protected Label Label13A;
		protected DropDownList Form13C;
		protected CheckBoxList Form13D;
		protected TextBox Form13A;
		protected TextBox Form13B;
		protected Label Label13B;
		protected Label Label14A;
		protected DropDownList Form14C;
		protected CheckBoxList Form14D;
		protected TextBox Form14A;
		protected TextBox Form14B;
		protected Label Label14B;
		protected Label Label15A;
		protected DropDownList Form15C;
		protected CheckBoxList Form15D;
		protected TextBox Form15A;
		protected TextBox Form15B;
		protected Label Label15B;
		protected Label Label16A;
		protected DropDownList Form16C;
		protected CheckBoxList Form16D;
		protected TextBox Form16A;
		protected TextBox Form16B;
		protected Label Label16B;
		protected Label Label17A;
		protected DropDownList Form17C;
		protected CheckBoxList Form17D;
		protected TextBox Form17A;
		protected TextBox Form17B;
		protected Label Label17B;
		protected Label Label18A;
		protected DropDownList Form18C;
		protected CheckBoxList Form18D;
		protected TextBox Form18A;
		protected TextBox Form18B;
		protected Label Label18B;
		protected Label Label19A;
		protected DropDownList Form19C;
		protected CheckBoxList Form19D;
		protected TextBox Form19A;
		protected TextBox Form19B;
		protected Label Label19B;
		protected Label Label20A;
		protected DropDownList Form20C;
		protected CheckBoxList Form20D;
		protected TextBox Form20A;
		protected TextBox Form20B;
		protected Label Label20B;
		protected Label Label21A;
		protected DropDownList Form21C;
		protected CheckBoxList Form21D;
		protected TextBox Form21A;
		protected TextBox Form21B;
		protected Label Label21B;
		protected Label Label22A;
		protected DropDownList Form22C;
		protected CheckBoxList Form22D;
		protected TextBox Form22A;
		protected TextBox Form22B;
		protected Label Label22B;
		protected Label Label23A;
		protected DropDownList Form23C;
		protected CheckBoxList Form23D;
		protected TextBox Form23A;
		protected TextBox Form23B;
		protected Label Label23B;
		protected Label Label24A;
		protected DropDownList Form24C;
		protected CheckBoxList Form24D;
		protected TextBox Form24A;
		protected TextBox Form24B;
		protected Label Label24B;
		protected Label Label25A;
		protected DropDownList Form25C;
		protected CheckBoxList Form25D;
		protected TextBox Form25A;
		protected TextBox Form25B;
		protected Label Label25B;
		protected Label Label26A;
		protected DropDownList Form26C;
		protected CheckBoxList Form26D;
		protected TextBox Form26A;
		protected TextBox Form26B;
		protected Label Label26B;
		protected Label Label27A;
		protected DropDownList Form27C;
		protected CheckBoxList Form27D;
		protected TextBox Form27A;
		protected TextBox Form27B;
		protected Label Label27B;
		protected Label Label28A;
		protected DropDownList Form28C;
		protected CheckBoxList Form28D;
		protected TextBox Form28A;
		protected TextBox Form28B;
		protected Label Label28B;
		protected Label Label29A;
		protected DropDownList Form29C;
		protected CheckBoxList Form29D;
		protected TextBox Form29A;
		protected TextBox Form29B;
		protected Label Label29B;
		protected Label Label30A;
		protected DropDownList Form30C;
		protected CheckBoxList Form30D;
		protected TextBox Form30A;
		protected TextBox Form30B;
		protected Label Label30B;
		protected HtmlGenericControl Div11;
		protected HtmlGenericControl Div12;
		protected HtmlGenericControl Div13;
		protected HtmlGenericControl Div14;
		protected HtmlGenericControl Div15;
		protected HtmlGenericControl Div16;
		protected HtmlGenericControl Div17;
		protected HtmlGenericControl Div18;
		protected HtmlGenericControl Div19;
		protected HtmlGenericControl Div20;
		protected HtmlGenericControl Div21;
		protected HtmlGenericControl Div22;
		protected HtmlGenericControl Div23;
		protected HtmlGenericControl Div24;
		protected HtmlGenericControl Div25;
		protected HtmlGenericControl Div26;
		protected HtmlGenericControl Div27;
		protected HtmlGenericControl Div28;
		protected HtmlGenericControl Div29;
		protected HtmlGenericControl Div30;
		protected HtmlGenericControl Div31;
		protected Button Button1;
		protected Button Button2;
		protected TextBox TbYzm;
		protected Label LbYzm1;
		protected HtmlGenericControl DivYzM;
		protected Label LbYzm2;
		protected Label LbyzmTitle;
		protected Label LabelAdminA;
		protected DropDownList FormAdminC;
		protected Label LabelAdminB;
		protected HtmlGenericControl DivAdmin;
		protected Label LabelNameA;
		protected TextBox FormNameA;
		protected HtmlGenericControl DivName;
		protected Label LabelIdPortA;
		protected TextBox FormIdPortA;
		protected Label LabelPsdA;
		protected TextBox FormPsdA;
		protected Label LabelUpPicA;
		protected HtmlGenericControl DivIdPort;
		protected HtmlGenericControl DivPsd;
		protected HtmlGenericControl DivUpPic;
		protected Button BtnUpPic;
		protected RequiredFieldValidator RequiredFieldValidatorSfz;
		protected RegularExpressionValidator RegularExpressionValidatorSfz;
		protected Label LbZjzSize;
		protected Label LabelTitleThisA;
		/// <summary>
		/// UploadFile in BtnUpPic_Click looks this input up by the literal name "upFilePic", so the
		/// markup id and that string must match.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile upFilePic;
		protected RequiredFieldValidator Requiredfieldvalidator1;
		protected HtmlGenericControl DivTitleThis;
		/// <summary>
		/// FormNE labels receive the per-field note from the sixth segment of websetinfoN when it
		/// is not "empty".
		/// </summary>
		protected Label Form1E;
		protected Label Form2E;
		protected Label Form3E;
		protected Label Form4E;
		protected Label Form5E;
		protected Label Form6E;
		protected Label Form7E;
		protected Label Form8E;
		protected Label Form9E;
		protected Label Form10E;
		protected Label Form11E;
		protected Label Form12E;
		protected Label Form13E;
		protected Label Form14E;
		protected Label Form15E;
		protected Label Form16E;
		protected Label Form17E;
		protected Label Form18E;
		protected Label Form19E;
		protected Label Form20E;
		protected Label Form21E;
		protected Label Form22E;
		protected Label Form23E;
		protected Label Form24E;
		protected Label Form25E;
		protected Label Form26E;
		protected Label Form27E;
		protected Label Form28E;
		protected Label Form29E;
		protected Label Form30E;
		/// <summary>
		/// Its Src carries the uploaded photo path from BtnUpPic_Click to ht, which writes it into
		/// uexampic.
		/// </summary>
		protected HtmlImage PicStu;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected TextBox TbMobie;
		protected RequiredFieldValidator Requiredfieldvalidator3;
		protected RequiredFieldValidator Requiredfieldvalidator4;
		protected RequiredFieldValidator Requiredfieldvalidator5;
		protected RequiredFieldValidator Requiredfieldvalidator6;
		protected TextBox TbTel;
		protected TextBox TbEmail;
		protected TextBox TbQq;
		protected Label LbMobie;
		protected Label LbTel;
		protected Label LbEmail;
		protected Label LbQq;
		protected Label LbCity;
		protected Label LbNotice;
		protected HtmlGenericControl Div37;
		protected Label LbClassInfo;
		protected HtmlGenericControl DivMobie;
		protected HtmlGenericControl DivTel;
		protected HtmlGenericControl DivEmail;
		protected HtmlGenericControl DivQq;
		protected HtmlGenericControl DivCity;
		protected DropDownList ddPro;
		protected DropDownList ddCity;
		protected ValidationSummary ValidationSummary1;
		/// <summary>
		/// Free-text location box, made visible only while ddPro holds "其它"; ht then uses its text
		/// instead of province plus city.
		/// </summary>
		protected TextBox TbCityPro;
		protected RegularExpressionValidator RegularExpressionValidator1;
		protected RegularExpressionValidator RegularExpressionValidator2;
		protected RegularExpressionValidator RegularExpressionValidator3;
		protected RegularExpressionValidator RegularExpressionValidator4;
		protected RequiredFieldValidator RequiredFieldValidator7;
		protected PanguYZM2 Yzm;
		
		/// <summary>
		/// Creates Yzm here so it already exists when Page_Load calls StartWork on every request.
		/// </summary>
		public AddInfo()
		{
			Yzm = new PanguYZM2();
		}
		
		private void Page_Load(Object sender, System.EventArgs e)
		{
			// Runs on every request, including postbacks, and hands Yzm the two labels and the
			// input box it works with.
			Yzm.StartWork(this, LbYzm1, LbYzm2, TbYzm);
			
			// 声明webupload
			WebbUpload wu = new WebbUpload();
			// The upload helper ties its progress bar to BtnUpPic and keeps temporary data under
			// the site's upload folder.
			wu.RegisterProgressBar(BtnUpPic);
			wu.SetTempPath(Server.MapPath("upload") + "/");
			
			// Initial setup runs only on the first GET; on postbacks the controls keep their state
			// through view state.
			if (!(IsPostBack))
			{
				// The provinces must be bound before the cookie value is applied to ddPro below,
				// or there would be no item to select.
				LoadProvinces();
				Yzm.Creat();
				Sys.SetNotice(this, LbNotice);
				// Without a GUID the page body is hidden and only the alert script is written.
				if (Request.QueryString["GUID"] != null)
				{
					// May hide the page and write the configured message, but execution still
					// continues to LoadStudentInfo.
					IsSystemLocked();
					LoadStudentInfo(Sys.CheckSql(Request.QueryString["GUID"].ToString()));
				}
				else
				{
					this.Visible = false;
					Response.Write("<script>alert(\"对不起! 错误代码OS403，请勿非法访问!\");</script>");
				}
				
				// Restores the saved province ("sf") and city ("cs") from cookies. LoadCities runs
				// in between so the city list belongs to the restored province. Setting a value
				// missing from a list throws, and the empty catch then leaves the defaults bound
				// by LoadProvinces.
				try
				{
					ddPro.SelectedValue = Sys.GetSysConfigCookie(this, "sf");
					LoadCities();
					ddCity.SelectedValue = Sys.GetSysConfigCookie(this, "cs");
				}
				catch
				{}
			}
			
			// Evaluated on every request so the free-text box follows the province currently
			// chosen, including after a postback.
			if (ddPro.SelectedValue == "其它")
			{
				TbCityPro.Visible = true;
			}
			else
			{
				TbCityPro.Visible = false;
			}
		}
		
		/// <summary>
		/// 查询报名当前用户基本信息；
		/// </summary>
		/// <param name="guid"></param>
		private void LoadStudentInfo(string guid)
		{
			// Only the first row matching uexamguid is used. Its uexambelong column links it to
			// the site settings.
			DAL DAL = new DAL();
			
			string sql = "select * from uexam where uexamguid='" + guid + "'";
			DAL.FillDataTable(sql, "uexam");
			if (DAL.dt.Rows.Count > 0)
			{
				// 报考站点GUID
				String siteGuid = DAL.dt.Rows[0]["uexambelong"].ToString();
				
				// The site settings are applied before the class text is built, so a missing
				// webset row only leaves the custom sections unset and still shows the title and
				// class info.
				LoadSiteSettings(siteGuid);
				
				LabelTitleThisA.Text = DAL.dt.Rows[0]["inexamname"].ToString();
				
				// 班级展示
				String classInfo = "<p class='classpic'><p class='classtext'><b>班级名称：</b>" + Server.HtmlEncode(DAL.dt.Rows[0]["uexamclass"].ToString()) + "</p><p class='classtext'><b>考生姓名：</b>" + Server.HtmlEncode(DAL.dt.Rows[0]["uexamname"].ToString()) + "</p>";
				
				// The exam name is appended only for a non-default class, e.g. class "A班" in exam
				// "期末" adds " 属于考试：期末".
				if (DAL.dt.Rows[0]["cexamname"].ToString() != "默认班级")
				{
					classInfo = classInfo + " 属于考试：" + Server.HtmlEncode(DAL.dt.Rows[0]["cexamname"].ToString()) + "";
				}
				
				// Each database value is HTML-encoded before being joined into the markup that
				// LbClassInfo renders as-is.
				classInfo = classInfo + "<p class='classtext'><b>报名校区：</b>" + Server.HtmlEncode(DAL.dt.Rows[0]["uexamwebid"].ToString());
				LbClassInfo.Text = classInfo;
			}
			else
			{
				// An unknown GUID hides the page and writes a script that alerts and then closes
				// the window.
				this.Visible = false;
				Response.Write("<script language=JavaScript>alert('对不起，不存在此考生信息!');window.close();</script>");
			}
		}
		
		/// <summary>
		/// 查询相应站点对应的报考信息；
		/// </summary>
		/// <param name="siteGuid"></param>
		private void LoadSiteSettings(string siteGuid)
		{
			// Reads the webset row for the examinee's site. Without such a row nothing below runs,
			// and every section keeps its markup default.
			DAL DAL = new DAL();
			string sql = "select * from webset where websetguid='" + siteGuid + "'";
			DAL.FillDataTable(sql, "webset");
			
			if (DAL.dt.Rows.Count > 0)
			{
				// Values are trimmed, so a value of only whitespace counts as empty and hides its
				// section.
				string upPic = DAL.dt.Rows[0]["websetUpPic"].ToString().Trim();
				string psd = DAL.dt.Rows[0]["websetPsd"].ToString().Trim();
				string idPort = DAL.dt.Rows[0]["websetIdPort"].ToString().Trim();
				string mobie = DAL.dt.Rows[0]["websetMobie"].ToString().Trim();
				string tel = DAL.dt.Rows[0]["websetTel"].ToString().Trim();
				string email = DAL.dt.Rows[0]["websetEmail"].ToString().Trim();
				string qq = DAL.dt.Rows[0]["websetQq"].ToString().Trim();
				string city = DAL.dt.Rows[0]["websetCity"].ToString().Trim();
				// Each contact setting follows the same rule: a non-empty value is shown as the
				// label text of its div, and an empty one hides the whole div.
				if (city.Length > 0)
				{
					DivCity.Visible = true;
					LbCity.Text = city;
				}
				else
				{
					DivCity.Visible = false;
				}
				if (qq.Length > 0)
				{
					DivQq.Visible = true;
					LbQq.Text = qq;
				}
				else
				{
					DivQq.Visible = false;
				}
				if (tel.Length > 0)
				{
					DivTel.Visible = true;
					LbTel.Text = tel;
				}
				else
				{
					DivTel.Visible = false;
				}
				if (email.Length > 0)
				{
					DivEmail.Visible = true;
					LbEmail.Text = email;
				}
				else
				{
					DivEmail.Visible = false;
				}
				if (mobie.Length > 0)
				{
					DivMobie.Visible = true;
					LbMobie.Text = mobie;
				}
				else
				{
					DivMobie.Visible = false;
				}
				
				// The ID, photo and password settings fill only the caption labels; the input
				// controls inside these divs stay as they are.
				if (idPort.Length > 0)
				{
					DivIdPort.Visible = true;
					LabelIdPortA.Text = idPort;
				}
				else
				{
					DivIdPort.Visible = false;
				}
				if (upPic.Length > 0)
				{
					DivUpPic.Visible = true;
					LabelUpPicA.Text = upPic;
				}
				else
				{
					DivUpPic.Visible = false;
				}
				if (psd.Length > 0)
				{
					DivPsd.Visible = true;
					LabelPsdA.Text = psd;
				}
				else
				{
					DivPsd.Visible = false;
				}
				
				// 以下为根据集合信息赋值
				string info1 = DAL.dt.Rows[0]["websetinfo1"].ToString();
				string info2 = DAL.dt.Rows[0]["websetinfo2"].ToString();
				string info3 = DAL.dt.Rows[0]["websetinfo3"].ToString();
				string info4 = DAL.dt.Rows[0]["websetinfo4"].ToString();
				string info5 = DAL.dt.Rows[0]["websetinfo5"].ToString();
				string info6 = DAL.dt.Rows[0]["websetinfo6"].ToString();
				string info7 = DAL.dt.Rows[0]["websetinfo7"].ToString();
				string info8 = DAL.dt.Rows[0]["websetinfo8"].ToString();
				string info9 = DAL.dt.Rows[0]["websetinfo9"].ToString();
				string info10 = DAL.dt.Rows[0]["websetinfo10"].ToString();
				string info11 = DAL.dt.Rows[0]["websetinfo11"].ToString();
				string info12 = DAL.dt.Rows[0]["websetinfo12"].ToString();
				string info13 = DAL.dt.Rows[0]["websetinfo13"].ToString();
				string info14 = DAL.dt.Rows[0]["websetinfo14"].ToString();
				string info15 = DAL.dt.Rows[0]["websetinfo15"].ToString();
				string info16 = DAL.dt.Rows[0]["websetinfo16"].ToString();
				string info17 = DAL.dt.Rows[0]["websetinfo17"].ToString();
				string info18 = DAL.dt.Rows[0]["websetinfo18"].ToString();
				string info19 = DAL.dt.Rows[0]["websetinfo19"].ToString();
				string info20 = DAL.dt.Rows[0]["websetinfo20"].ToString();
				string info21 = DAL.dt.Rows[0]["websetinfo21"].ToString();
				string info22 = DAL.dt.Rows[0]["websetinfo22"].ToString();
				string info23 = DAL.dt.Rows[0]["websetinfo23"].ToString();
				string info24 = DAL.dt.Rows[0]["websetinfo24"].ToString();
				string info25 = DAL.dt.Rows[0]["websetinfo25"].ToString();
				string info26 = DAL.dt.Rows[0]["websetinfo26"].ToString();
				string info27 = DAL.dt.Rows[0]["websetinfo27"].ToString();
				string info28 = DAL.dt.Rows[0]["websetinfo28"].ToString();
				string info29 = DAL.dt.Rows[0]["websetinfo29"].ToString();
				string info30 = DAL.dt.Rows[0]["websetinfo30"].ToString();
				// The array order maps index i - 1 to custom field i for the loop below.
				string[] infos = {info1, info2, info3, info4, info5, info6, info7, info8, info9, info10, info11, info12, info13, info14, info15, info16, info17, info18, info19, info20, info21, info22, info23, info24, info25, info26, info27, info28, info29, info30};
				
				for (int i = 1; i <= 30; i++)
				{
					// Each setting is pipe-separated: [0] title or "noaction", [1] type or
					// "empty", [2] "enable", [4] preset value or "undefined", [5] note or "empty",
					// [6] options joined by '&'. For example, "性别|combox|enable||男|empty|男&女"
					// gives the title "性别:", a two-item dropdown and "男" selected. The OR stops at
					// the first true test, but a string reaching parts[1] or parts[2] with too few
					// segments throws IndexOutOfRangeException.
					string[] parts = infos[i - 1].Split('|');
					if (parts[0] == "noaction" || parts[1] == "empty" || !(parts[2] == "enable"))
					{
						// 不存在此条记录
						HtmlGenericControl div = (HtmlGenericControl)(this.FindControl("Div" + i.ToString()));
						div.Visible = false;
					}
					else
					{
						// 存在此条记录
						Label titleLabel = (Label)(this.FindControl("Label" + i.ToString() + "A"));
						// The colon is added here, so stored titles must not include one.
						titleLabel.Text = parts[0] + ":";
						if (parts[5] != "empty")
						{
							Label noteLabel = (Label)(this.FindControl("Form" + i.ToString() + "E"));
							noteLabel.Text = parts[5];
						}
						// 下拉框
						
						if (parts[1] == "combox")
						{
							DropDownList comboBox = (DropDownList)(this.FindControl("Form" + i.ToString() + "C"));
							comboBox.Visible = true;
							string[] options = parts[6].Split('&');
							for (int j = 0; j < options.Length; j++)
							{
								comboBox.Items.Add(options[j]);
							}
							// The preset is matched as a substring of the raw options string
							// before it is assigned to SelectedValue.
							if (parts[4] != "undefined" && parts[6].IndexOf(parts[4]) != -1)
							{
								comboBox.SelectedValue = parts[4];
							}
						}
						// 复选框
						
						if (parts[1] == "checkbox")
						{
							// Only the option equal to parts[4] is checked, addressed by index j.
							// That index is correct only if the list held no items before this
							// loop added them.
							CheckBoxList checkBoxList = (CheckBoxList)(this.FindControl("Form" + i.ToString() + "D"));
							checkBoxList.Visible = true;
							string[] options = parts[6].Split('&');
							for (int j = 0; j < options.Length; j++)
							{
								checkBoxList.Items.Add(options[j]);
								if (parts[4] != "undefined" && options[j] == parts[4])
								{
									checkBoxList.Items[j].Selected = true;
								}
							}
						}
						
						// 文本框
						
						if (parts[1] == "text")
						{
							TextBox textBox = (TextBox)(this.FindControl("Form" + i.ToString() + "A"));
							textBox.Visible = true;
							if (parts[4] != "undefined")
							{
								textBox.Text = parts[4];
							}
						}
						// 日期型
						
						if (parts[1] == "date")
						{
							// A date value is shown in a label, so the examinee cannot edit it on
							// this page; ht sends the label text back unchanged.
							Label dateLabel = (Label)(this.FindControl("Label" + i.ToString() + "B"));
							dateLabel.Visible = true;
							if (parts[4] != "undefined")
							{
								dateLabel.Text = parts[4];
							}
						}
						if (parts[1] == "memo")
						{
							TextBox memoBox = (TextBox)(this.FindControl("Form" + i.ToString() + "B"));
							memoBox.Visible = true;
							if (parts[4] != "undefined")
							{
								memoBox.Text = parts[4];
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Handlers are wired before base.OnInit so that the Load and Click events are already
		/// attached when the page raises them.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Button1 submits through ht, Button2 goes to the login page, and BtnUpPic uploads the
		/// photo.
		/// </summary>
		private void InitializeComponent()
		{
			this.ddPro.SelectedIndexChanged += new EventHandler(ddPro_SelectedIndexChanged);
			
			this.BtnUpPic.Click += new EventHandler(BtnUpPic_Click);
			
			this.Button1.Click += new EventHandler(ht);
			this.Button2.Click += new EventHandler(Button2_Click);
			
			this.Load += new EventHandler(Page_Load);
		}
		
		// 删除附件
		private void DeleteFiles(string path)
		{
			// Removes every file directly in the mapped folder. A file that fails to delete is
			// reported through Msg, and the loop continues with the rest.
			DirectoryInfo si = new DirectoryInfo(Server.MapPath(path));
			FileInfo[] fsi = si.GetFiles("*.*");
			foreach (FileInfo fi in fsi)
			{
				if ((fi.Exists))
				{
					try
					{
						fi.Delete();
					}
					catch (Exception ex)
					{
						Msg Ms = new Msg(this);
						Ms.Show("删除文件出错：" + ex.Message);
					}
				}
			}
		}
		
		/// <summary>
		/// 上传图片事件；
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnUpPic_Click(object sender, EventArgs e)
		{
			UploadFile upfile = new UploadFile("upFilePic")  ;
			// The parts are not zero-padded; month 3, day 5, hour 9, minute 7 and second 2 add
			// "35972" after the year. Two uploads with the same name in the same second therefore
			// get the same file name.
			String timeStamp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
			// LbZjzSize holds the limit in KB; non-numeric text makes Convert.ToInt32 throw
			// FormatException.
			Int32 maxSize =  System.Convert.ToInt32(LbZjzSize.Text)  ;
			String clientPath = upfile.ClientFullPathName;
			// Takes the text after the last backslash up to and including the dot.
			// "C:\pics\me.jpg" gives start 8 and length 3, so "me."; a bare "me.jpg" also gives
			// "me." because LastIndexOf returns -1.
			String fileName = upfile.ClientFullPathName.Substring(upfile.ClientFullPathName.LastIndexOf("\\") + 1, upfile.ClientFullPathName.LastIndexOf(".") - upfile.ClientFullPathName.LastIndexOf("\\"))  ;
			String extension =  clientPath.Substring(clientPath.LastIndexOf(".") + 1).ToLower()  ;
			
			// Accepts jpg, gif or png judged only by the lower-cased extension of the client file
			// name.
			if (extension == "jpg" || extension == "gif" || extension == "png")
			{
				// The limit is converted to bytes; for example 200 KB allows up to 204800 bytes.
				if (upfile.FileSize <= (maxSize * 1024))
				{
					
					// Path.GetFileName drops anything before the last path separator in the joined
					// name. The result is saved under expert/data, and the same relative path goes
					// into PicStu.Src for ht to store.
					upfile.SaveAs(Server.MapPath("expert/data") + "/" + Path.GetFileName(FormNameA.Text + timeStamp + fileName + extension));
					PicStu.Src = @"expert/data/" + Path.GetFileName(FormNameA.Text + timeStamp + fileName + extension);
					
					Msg Ms = new Msg(this);
					Ms.Show("OS504:考生相片上传成功!");
					return;
				}
				else
				{
					Msg Ms = new Msg(this);
					Ms.Show("对不起，图片不能大于" + LbZjzSize.Text + "KB\\n\\n上传失败，请返回!");
					return;
				}
			}
			else
			{
				Msg Ms = new Msg(this);
				Ms.Show("对不起，版权所有! OS602: 上传文件格式不支持，请重新选择!");
				return;
			}
		}
		
		/// <summary>
		/// 判断系统是否已锁定；
		/// </summary>
		/// <returns></returns>
		private bool IsSystemLocked()
		{
			// The page counts as locked only when setting "mainlock"/"cv" equals the fixed
			// constant. The page is then hidden and the text of the "MESG" config cookie is
			// written instead.
			Sys Sy = new Sys();
			string lockValue = Sy.GetSysSetupInfo("mainlock", "cv");
			if (lockValue == "A1094EBC160F32AC55")
			{
				this.Page.Visible = false;
				Response.Write(Sys.GetSysConfigCookie(this, "MESG"));
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// 退出事件；
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Button2_Click(object sender, EventArgs e)
		{
			Response.Redirect("login.aspx");
		}
		
		/// <summary>
		/// 提交报名信息事件；
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ht(object sender, EventArgs e)
		{
			// Page.IsValid is read first, then Yzm.Check. A failure of either shows the same
			// message and nothing is saved.
			if (!(Page.IsValid && Yzm.Check()))
			{
				Msg Ms = new Msg(this);
				Ms.Show("对不起，验证码不正确，请重新填写!");
				return;
			}
			
			// 所在地区
			string city = ddPro.SelectedValue + ddCity.SelectedValue;
			// For "其它" the free-text box replaces the concatenated province and city, e.g. "广东" +
			// "广州" becomes "广东广州" otherwise.
			if (ddPro.SelectedValue == "其它")
			{
				city = TbCityPro.Text;
			}
			
			// Each text value has its single quotes doubled, so it stays inside its SQL string
			// literal.
			string sql = "update uexam set uexamname='" + FormNameA.Text.Replace("'", "''") + "',uexamidport='" + FormIdPortA.Text.Replace("'", "''") + "'";
			// An empty password box leaves uexampsd untouched. Otherwise the MySecurity MD5 result
			// is stored, not the typed text.
			if (FormPsdA.Text.Length > 0)
			{
				sql += ",uexampsd='" + new MySecurity().MD5(FormPsdA.Text).Replace("'", "''") + "'";
			}
			sql += ",uexampic='" + PicStu.Src.Replace("'", "''") + "',uexammobie='" + TbMobie.Text.Replace("'", "''") + "',uexamtel='" + TbTel.Text.Replace("'", "''") + "'";
			sql += ",uexamemail='" + TbEmail.Text.Replace("'", "''") + "',uexamqq='" + TbQq.Text.Replace("'", "''") + "',uexamcity='" + city.Replace("'", "''") + "'";
			
			// 自定义信息：取显示着的那个控件的值
			for (int i = 1; i <= 30; i++)
			{
				// Starts empty, so a custom field with no visible control writes an empty string
				// into its uexaminfo column.
				string value = "";
				TextBox textBox = (TextBox)(this.FindControl("Form" + i.ToString() + "A"));
				TextBox memoBox = (TextBox)(this.FindControl("Form" + i.ToString() + "B"));
				DropDownList comboBox = (DropDownList)(this.FindControl("Form" + i.ToString() + "C"));
				CheckBoxList checkBoxList = (CheckBoxList)(this.FindControl("Form" + i.ToString() + "D"));
				Label dateLabel = (Label)(this.FindControl("Label" + i.ToString() + "B"));
				// If several controls were visible, a later check overwrites an earlier one in the
				// order text, memo, dropdown, checkbox, date. LoadSiteSettings normally shows only
				// one.
				if (textBox.Visible)
				{
					value = textBox.Text;
				}
				if (memoBox.Visible)
				{
					value = memoBox.Text;
				}
				if (comboBox.Visible)
				{
					value = comboBox.SelectedValue;
				}
				if (checkBoxList.Visible)
				{
					// Checked items are joined with a trailing separator, e.g. A and C checked
					// give "A|C|".
					for (int j = 0; j < checkBoxList.Items.Count; j++)
					{
						if (checkBoxList.Items[j].Selected)
						{
							value += checkBoxList.Items[j].Text + "|";
						}
					}
				}
				if (dateLabel.Visible)
				{
					value = dateLabel.Text;
				}
				sql += ",uexaminfo" + i.ToString() + "='" + value.Replace("'", "''") + "'";
			}
			// The WHERE clause reuses the query-string GUID; if it is absent, ToString on null
			// throws NullReferenceException before any update.
			sql += " where uexamguid='" + Sys.CheckSql(Request.QueryString["GUID"].ToString()) + "'";
			
			DAL DAL = new DAL();
			// The redirect runs only after ExecuteCmd returns, so an exception there keeps the
			// user on this page.
			DAL.ExecuteCmd(sql);
			
			Response.Redirect("SignSuccess.aspx");
		}
		
		// 查询省份各县区
		private void LoadProvinces()
		{
			string sql = null;
			
			// BindDropDown selects index 0 when it gets rows, so the city query that follows uses
			// the first province.
			sql = "select distinct pro from address";
			BindDropDown(ddPro, "pro", "省", sql);
			
			sql = "select distinct city from address where pro='" + ddPro.SelectedValue + "'";
			BindDropDown(ddCity, "city", "市", sql);
		}
		
		// 加载城市
		private void LoadCities()
		{
			string sql = null;
			
			// Re-enables ddCity, which BindDropDown disables when an earlier query returned no
			// rows.
			ddCity.Enabled = true;
			
			sql = "select distinct city from address where pro='" + ddPro.SelectedValue + "'";
			BindDropDown(ddCity, "city", "市", sql);
		}
		
		// 加载城市
		private void ddPro_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Rebinds the city list for the newly chosen province, with the same query as
			// LoadCities.
			string sql = null;
			ddCity.Enabled = true;
			
			sql = "select distinct city from address where pro='" + ddPro.SelectedValue + "'";
			BindDropDown(ddCity, "city", "市", sql);
		}
		
		// 绑定操作
		private void BindDropDown(DropDownList ddl, string addr, string addrType, string whereStr)
		{
			// The connection string comes from the "ConnectionString" appSettings entry rather
			// than the default used by DAL in the other methods.
			string connString = System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
			DAL dataC = new DAL(connString);
			
			// This default query is used only when whereStr is empty; the three callers here
			// always pass a full query.
			string strSql = "select " + addr + " from " + addrType + "";
			if (whereStr != "")
			{
				strSql = whereStr;
			}
			
			DataTable dataT = dataC.getDataTalbe(strSql, addrType);
			
			ddl.DataSource = dataT;
			// With rows, the same column serves as text and value, and the first item is selected.
			// With none, the list is cleared down to a single blank item and disabled.
			if (dataT.Rows.Count > 0)
			{
				ddl.DataTextField = addr;
				ddl.DataValueField = addr;
				ddl.DataBind();
				ddl.SelectedIndex = 0;
			}
			else
			{
				ddl.Items.Clear();
				ddl.Items.Insert(0, "");
				ddl.Enabled = false;
			}
		}
	}
}
