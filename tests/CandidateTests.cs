using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>The candidate side (sign-up form, logins, find password, edit own data, view and print own record).</summary>
    public class CandidateTests : IClassFixture<Site>
    {
        readonly Site site;
        public CandidateTests(Site site) { this.site = site; }

        static string Md5(string s) { return new dorralor.MySecurity().MD5(s); }

        static T C<T>(object p, string id) { return Behind.Control<T>(p, id); }

        /// <summary>Calls an event handler of the page class (the built page is a subclass of it).</summary>
        static object On(object p, string handler) { return Behind.Call(p, handler, null, EventArgs.Empty); }

        // ---- AddInfo.aspx?GUID= (PageBase: Render reaches new Msg, so the job is run behind it)

        void SeedSignUp(string guid)
        {
            site.Sql("insert into webset (websetguid, websetIdPort, websetMobie, websetCity, websetinfo1, websetinfo2, websetinfo3, websetinfo4, websetinfo5) values ('w' || @p0, '身份证号：', '手机：', '所在地：'," +
                " '专业|text|enable||undefined|请填写专业|', '性别|combox|enable||女|empty|男&女', '特长|checkbox|enable||undefined|empty|读书&音乐&体育', '简历|memo|enable||undefined|empty|', '备用|text|disable||undefined|empty|')", guid);
            site.Sql("insert into uexam (uexamguid, uexambelong, inexamname, uexamclass, uexamname, cexamname, uexamwebid) values (@p0, 'w' || @p0, '2026年春季招生', '一班', '张三', '默认班级', '主校区')", guid);
        }

        public static string SignUp()
        {
            var p = Behind.Markup<dorralor.AddInfo>("/AddInfo.aspx");
            On(p, "Page_Load");
            string shown = C<Label>(p, "LbClassInfo").Text + "|" + C<Label>(p, "Label1A").Text + "|" + C<Label>(p, "Form1E").Text + "|" + C<DropDownList>(p, "Form2C").SelectedValue
                + "|" + C<Label>(p, "LbMobie").Text + "|" + p.FindControl("Div5").Visible + "|" + C<System.Web.UI.HtmlControls.HtmlGenericControl>(p, "DivPsd").Visible + "|" + C<DropDownList>(p, "ddPro").Items.Count;
            C<TextBox>(p, "FormNameA").Text = "张三";
            C<TextBox>(p, "FormIdPortA").Text = "110101199001011234";
            C<TextBox>(p, "TbMobie").Text = "13800000000";
            C<DropDownList>(p, "ddPro").SelectedValue = "广东";
            On(p, "ddPro_SelectedIndexChanged");
            C<DropDownList>(p, "ddCity").SelectedValue = "深圳市";
            C<TextBox>(p, "Form1A").Text = "计算机";
            C<DropDownList>(p, "Form2C").SelectedValue = "男";
            C<CheckBoxList>(p, "Form3D").Items[0].Selected = true;
            C<CheckBoxList>(p, "Form3D").Items[2].Selected = true;
            C<TextBox>(p, "Form4B").Text = "高中毕业";
            C<TextBox>(p, "TbYzm").Text = C<dorralor.PanguYZM2>(p, "Yzm").GetValue();
            p.Validate();
            On(p, "ht");
            return shown;
        }

        [Fact]
        public void AddInfo_ShowsTheClassCardAndFields_Button1SavesTheSignUp()
        {
            SeedSignUp("g1");
            var r = Behind.Host(site.Root).Run("/AddInfo.aspx", "GUID=g1", null, null, null, typeof(CandidateTests), nameof(SignUp));
            Assert.StartsWith("<p class='classpic'><p class='classtext'><b>班级名称：</b>一班</p><p class='classtext'><b>考生姓名：</b>张三</p><p class='classtext'><b>报名校区：</b>主校区|专业:|请填写专业|女|手机：|False|False|4\n", r);
            Assert.EndsWith("\n/SignSuccess.aspx", r);
            Assert.Equal("110101199001011234|13800000000|广东深圳市|计算机|男|读书|体育||高中毕业|",
                site.Sql("select uexamidport||'|'||uexammobie||'|'||uexamcity||'|'||uexaminfo1||'|'||uexaminfo2||'|'||uexaminfo3||'|'||uexaminfo4||'|'||uexaminfo5 from uexam where uexamguid='g1'"));
        }

        public static string WrongCaptcha()
        {
            var p = Behind.Markup<dorralor.AddInfo>("/AddInfo.aspx");
            On(p, "Page_Load");
            C<TextBox>(p, "FormNameA").Text = "李四";
            C<TextBox>(p, "TbYzm").Text = "x";
            p.Validate();
            return Behind.Stops(p, "ht", null, EventArgs.Empty);
        }

        public static string Upload()
        {
            var p = Behind.Markup<dorralor.AddInfo>("/AddInfo.aspx");
            C<TextBox>(p, "FormNameA").Text = "王";
            var result = new StringBuilder();
            foreach (var name in new[] { "a.txt", "big.jpg", "me.jpg" })
            {
                byte[] data = new byte[name == "big.jpg" ? 300 * 1024 : 10];
                Multipart.Use("/AddInfo.aspx", "GUID=g3", "upFilePic", name, data);
                typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p, new object[] { HttpContext.Current });
                result.Append(Behind.Stops(p, "BtnUpPic_Click", null, EventArgs.Empty) + "," + C<System.Web.UI.HtmlControls.HtmlImage>(p, "PicStu").Src + ";");
            }
            return result.ToString();
        }

        [Fact]
        public void AddInfo_WrongCaptchaSavesNothing_LockAndUnknownGuidHideThePage_UploadKeepsTypeAndSize()
        {
            SeedSignUp("g2");
            var host = Behind.Host(site.Root);
            Assert.StartsWith("stopped at Msg\n", host.Run("/AddInfo.aspx", "GUID=g2", null, null, null, typeof(CandidateTests), nameof(WrongCaptcha)));
            Assert.Equal("张三", site.Sql("select uexamname from uexam where uexamguid='g2'"));

            var r = host.Run("/AddInfo.aspx", "GUID=g3", null, null, null, typeof(CandidateTests), nameof(Upload));
            Assert.Matches("^stopped at Msg,;stopped at Msg,;stopped at Msg,expert/data/王[0-9]+me\\.jpg;\n", r);
            string saved = r.Substring(r.IndexOf("expert/data/") + 12, r.IndexOf(";\n") - r.IndexOf("expert/data/") - 12);
            Assert.True(File.Exists(Path.Combine(site.Root, "expert", "data", saved)));
            Assert.Single(Directory.GetFiles(Path.Combine(site.Root, "expert", "data"), "*.jpg"));

            Assert.Contains("不存在此考生信息", site.Get("AddInfo.aspx?GUID=nobody").Html);
            site.Sql("update mainlock set cv='A1094EBC160F32AC55'");
            try { Assert.Contains("系统维护中，暂停报名。", site.Get("AddInfo.aspx?GUID=g2").Html); }
            finally { site.Sql("update mainlock set cv=''"); }
        }

        // ---- UserCenter.aspx (PageBase; its login ends in new Msg)

        public static string CenterLogin()
        {
            var p = Behind.Markup<dorralor.UserCenter>("/UserCenter.aspx");
            On(p, "Page_Load");
            var ddl = C<DropDownList>(p, "DdlClass");
            string shown = ddl.Items.Count + ":" + ddl.Items[0].Text + "|" + C<Label>(p, "LbDorralorText").Text + "|" + C<Label>(p, "LbClassText").Text + "|" + p.FindControl("UserLoginDiv").Visible;
            var q = HttpContext.Current.Request.QueryString;
            C<TextBox>(p, "TbName").Text = "110101199202021234";
            C<TextBox>(p, "TbPass").Text = q["pass"];
            C<TextBox>(p, "Tb_check").Text = q["yzm"] == "ok" ? C<dorralor.PanguYZM2>(p, "Yzm").GetValue() : "x";
            ddl.SelectedIndex = 0;
            p.Validate();
            string run = Behind.Stops(p, "BtnLogin_Click", null, EventArgs.Empty);
            var ck = HttpContext.Current.Response.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName + "UserInfo"];
            if (ck.Values.Count == 0) return shown + "|" + run + "|no cookie";
            HttpContext.Current.Request.Cookies.Add(ck);
            Behind.Call(p, "IsLogined");
            return shown + "|" + run + "|" + ck["id"] + "|" + ck["head"] + "|" + C<Label>(p, "LbUserName").Text + "|" + p.FindControl("UserLoginSuccessDiv").Visible;
        }

        public static string CenterLogout()
        {
            var p = Behind.Markup<dorralor.UserCenter>("/UserCenter.aspx");
            On(p, "LbtnLoginOut_Click");
            return (HttpContext.Current.Response.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName + "UserInfo"].Expires < DateTime.Now).ToString();
        }

        [Fact]
        public void UserCenter_LogsInWithIdPasswordClassAndCaptcha_RefusesWrongOnes_LogsOut()
        {
            site.Sql("insert into c_class (classname, openstate, activity) values ('春季一班', 1, '1')");
            site.Sql("insert into c_class (classname, openstate, activity) values ('已关闭', 0, '1')");
            site.Sql("insert into c_apply values ('110101199202021234', @p0, (select classid from c_class where classname='春季一班'), 'h1.gif', '李四')", Md5("123456"));
            var host = Behind.Host(site.Root);
            Assert.StartsWith("1:春季一班|报名|班级|True|stopped at Msg|110101199202021234|h1.gif|李四|True\n",
                host.Run("/UserCenter.aspx", "pass=123456&yzm=ok", null, null, null, typeof(CandidateTests), nameof(CenterLogin)));
            Assert.Contains("|stopped at Msg|no cookie\n", host.Run("/UserCenter.aspx", "pass=654321&yzm=ok", null, null, null, typeof(CandidateTests), nameof(CenterLogin)));
            Assert.Contains("|stopped at Msg|no cookie\n", host.Run("/UserCenter.aspx", "pass=123456&yzm=no", null, null, null, typeof(CandidateTests), nameof(CenterLogin)));
            var o = host.Run("/UserCenter.aspx", "", null, null, null, typeof(CandidateTests), nameof(CenterLogout));
            Assert.StartsWith("True\n", o);
            Assert.EndsWith("\n/Default.aspx", o);
        }

        // ---- FindPsd.aspx (the work is done before its closing new Msg)

        [Fact]
        public void FindPsd_SetsTheNewPasswordAndMailsIt_ForAMatchingIdentityOnly()
        {
            site.Sql("insert into gz_ddl (ddlType, UserGz) values ('春季班', '1')");
            site.Sql("insert into gz_ddl (ddlType, UserGz) values ('他组', '2')");
            site.Sql("insert into tb_users (TrueName, UserID, Classes, UserPW, eMail) values ('王五', '110101199303031234', '春季班', @p0, 'ww@example.cn')", Md5("123456"));
            using (var smtp = new Smtp())
            {
                var b = site.NewBrowser();
                var page = b.Get("FindPsd.aspx");
                Assert.Contains("<option value=\"春季班\">春季班</option>", page.Html);
                Assert.DoesNotContain("他组", page.Html);
                b.Post("Button1", Browser.Fields("TbName", "赵六", "TbID", "110101199303031234", "TbPad1", "abc123", "TbPsd2", "abc123"));
                Assert.Equal(Md5("123456"), site.Sql("select UserPW from tb_users where UserID='110101199303031234'"));
                Assert.Empty(smtp.Mails);

                b.Get("FindPsd.aspx");
                b.Post("Button1", Browser.Fields("TbName", "王五", "TbID", "110101199303031234", "TbPad1", "abc123", "TbPsd2", "abc123"));
                Assert.Contains(Behind.StoppedAtMsg, b.Last.Html);
                Assert.Equal(Md5("abc123"), site.Sql("select UserPW from tb_users where UserID='110101199303031234'"));
                var mail = smtp.Next();
                Assert.Equal("ww@example.cn", mail.To[0]);
                Assert.Contains("您的新密码：abc123", mail.Body);
            }
        }

        // ---- Force.aspx, usergroup/UserInfoEdit.aspx

        void SeedEditor(string idCard)
        {
            if (Convert.ToInt64(site.Sql("select count(*) from IDocClass")) == 0)
                site.Sql("insert into IDocClass (Class_name, isgb, isopen, xmID, xhid, F1, F2, F3, f7, f8, f9, f10, f11, Ext1, Ext2, Ext3, Ext4, Ext5, Ext6) values ('秋季班', 1, 1, 1, 1, '身份证：', '相片：', '密码：', '邮箱：', '手机：', '电话：', 'QQ：', '城市：'," +
                " '专业|T|1||N|必填|', '性别|L|1||男|N|男&女', '特长|CB|1||N|N|读书&音乐', '编号|Tc|1||N|N|', '隐藏|T|0||N|N|', '个人简述|Ta|1||N|N|')");
            site.Sql("insert into IDocUser (UserName, UserIdPortCard, UserPsd, UserPicUrl, UserCity, UserQq, UserEmail, UserTel, UserMobile, UserClassXh, Ext1, Ext2, Ext3, Ext4, Ext5, Ext6) values" +
                " ('赵六', @p1, @p0, '', '北京市海淀区', '123456', 'zl@example.cn', '010-12345678', '13900000000', (select ClassXh from IDocClass where Class_name='秋季班'), '数学', '女', '音乐|', 'BM-7', '留', '十年消防维保')", Md5("123456"), idCard);
        }

        Browser ForceLogin(string idCard, string pass)
        {
            var b = site.NewBrowser();
            Assert.Equal("/Force.aspx", b.Get("usergroup/UserInfoEdit.aspx").Url.AbsolutePath);
            b.Post("BtnLogin", Browser.Fields("TbIdPort", idCard, "TbPass", pass));
            return b;
        }

        [Fact]
        public void UserInfoEdit_ShowsOwnDataAndClassFields_BtnEditSavesThem()
        {
            SeedEditor("110101199404041234");
            var b = ForceLogin("110101199404041234", "123456");
            var p = b.Last;
            Assert.Equal("/usergroup/UserInfoEdit.aspx", p.Url.AbsolutePath);
            Assert.Contains("value=\"赵六\"", p.Html);
            Assert.Contains("<option selected=\"selected\" value=\"1\">秋季班</option>", p.Html);
            Assert.Contains("id=\"Label1A\">专业：</span>", p.Html);
            Assert.Contains("value=\"数学\" name=\"Form1A\"", p.Html);
            Assert.Contains("<option selected=\"selected\" value=\"女\">女</option>", p.Html);
            Assert.Contains("id=\"Label4A\">编号：</span>", p.Html);
            Assert.Contains("id=\"Lb4ewm\">BM-7</span>", p.Html);
            Assert.DoesNotContain("Div5", p.Html);
            Assert.Matches("name=\"Form6t\"[^>]*>\\s*十年消防维保</textarea>", p.Html);

            b.Post("BtnEdit", Browser.Fields("Form1A", "物理", "Form2C", "男", "Form3D$0", "读书", "TbMobie", "13911111111", "TbCityPro", "上海市浦东新区"));
            Assert.Equal("/usergroup/UserInfoEdit.aspx", b.Last.Url.AbsolutePath);
            Assert.Contains("value=\"物理\" name=\"Form1A\"", b.Last.Html);
            Assert.Equal("物理|男|读书|音乐||BM-7|留|十年消防维保|13911111111|上海市浦东新区|赵六",
                site.Sql("select Ext1||'|'||Ext2||'|'||Ext3||'|'||Ext4||'|'||Ext5||'|'||Ext6||'|'||UserMobile||'|'||UserCity||'|'||UserName from IDocUser where UserIdPortCard='110101199404041234'"));
        }

        [Fact]
        public void UserInfoEdit_ChangesThePassword_UploadsAPhoto_ForceRefusesAWrongPassword()
        {
            SeedEditor("110101199505051234");
            var b = ForceLogin("110101199505051234", "654321");
            Assert.Equal("/Force.aspx", b.Last.Url.AbsolutePath);
            Assert.Contains("身份证号或密码错误", b.Last.Html);

            b = ForceLogin("110101199505051234", "123456");
            b.Post("btnChangePad", Browser.Fields("FormPsdA", "xin888"));
            Assert.Contains(Behind.StoppedAtMsg, b.Last.Html);
            Assert.Equal(Md5("xin888"), site.Sql("select UserPsd from IDocUser where UserIdPortCard='110101199505051234'"));
            b = ForceLogin("110101199505051234", "xin888");
            Assert.Equal("/usergroup/UserInfoEdit.aspx", b.Last.Url.AbsolutePath);

            b.Post("BtnUpPic", null, new Dictionary<string, Tuple<string, byte[]>> { { "upFilePic", Tuple.Create("me.png", new byte[100]) } });
            Assert.Contains(Behind.StoppedAtMsg, b.Last.Html);
            Assert.Single(Directory.GetFiles(Path.Combine(site.Root, "upload"), "赵六*me.png"));
        }

        // ---- login.aspx, UserQ.aspx, PrintStuCard.aspx

        void SeedRecord()
        {
            site.Sql("insert into admin (UserName, Contacts1, Contacts2, Contacts3, Contacts4) values ('bmform', '姓名|单行文本|1|1|||', '性别|下拉菜单|1|1|||男&女', '简历|多行文本|1|1||个人简历|', '特长|复选框|1|1|||读书&音乐')");
            site.Sql("insert into Dorralor (SN, PayMoney, StrIsPaidMoney, IsShenHe, Contact1, Contact2, Contact3, Contact4) values ('BM001', '120', '60', -1, '钱七', '女', '三年经验', '读书|')");
            site.Sql("insert into [user] (username, [password], name, SN) values ('qianqi', @p0, 'bmform', 'BM001')", Md5("123456"));
            site.Sql("insert into PrintInfo (tmp, Fee) values ('<p>@dbvalue1@ @className@ @recorddate@ @goodsName@ @feePrintMethod@ @selfDate@ @chargePrint|300|120元</p>', '<h1>|<hr>|</h1>')");
            site.Sql("insert into CollegeCourse (CourseText, CoursePrice) values ('2026春季', 300)");
            site.Sql("insert into Goods (GoodsName) values ('教材')");
            site.Sql("insert into lkt (extid, ekname, eketname, PrintFee, ClassText, CollegeCourseId, selfDate, FeeType, ZK_GOODSTYPE, FeeValueXj, serialx1) values" +
                " ((select ID from [user] where username='qianqi'), 'Button4_Click()', 1, 1, '一班', 1, '2026-03-01 09:00:00', '0', '1', '报名费已缴：', '钱七')");
        }

        [Fact]
        public void Login_ShowsOwnRecordInUserQ_AndPrintsTheCard()
        {
            SeedRecord();
            var b = site.NewBrowser();
            Assert.Equal("/login.aspx", b.Get("UserQ.aspx").Url.AbsolutePath);
            b.Post("BtnLogin", Browser.Fields("TbName", "qianqi", "TbPass", "123456"));
            var q = b.Last;
            Assert.Equal("/UserQ.aspx", q.Url.AbsolutePath);
            Assert.Contains("id=\"Label1A\">姓名：</span>", q.Html);
            Assert.Contains("value=\"钱七\"", q.Html);
            Assert.Contains("<option selected=\"selected\" value=\"女\">女</option>", q.Html);
            Assert.Contains("id=\"Form3E\">三年经验</span>", q.Html);
            Assert.Contains("id=\"Label3B\">个人简历</span>", q.Html);
            Assert.Contains("value=\"120\"", q.Html);
            Assert.Contains("id=\"Lbjfje\">60</span>", q.Html);
            Assert.Matches("id=\"CbIsShenHe\"[^>]*checked", q.Html);

            var card = b.Get("PrintStuCard.aspx").Html;
            Assert.Contains("<h1><hr></textarea><p>钱七 一班 2026春季 教材 自己领取缴费凭证 2026/3/1 报名费已缴：总计：300元。120元</p><Br/></textarea></h1>", card);

            site.Sql("update 打印方式 set 最终确定报名后=-1");
            try { Assert.Contains("系统设置已不再允许你打印", b.Get("PrintStuCard.aspx").Html); }
            finally { site.Sql("update 打印方式 set 最终确定报名后=0"); }
        }

        [Fact]
        public void Login_RefusesAWrongPassword()
        {
            site.Sql("insert into [user] (username, [password], name, SN) values ('sunba', @p0, '', '')", Md5("123456"));
            var b = site.NewBrowser();
            b.Get("login.aspx");
            b.Post("BtnLogin", Browser.Fields("TbName", "sunba", "TbPass", "654321"));
            Assert.Contains("用户名或密码错误", b.Last.Html);
            Assert.Equal("/login.aspx", b.Get("PrintStuCard.aspx").Url.AbsolutePath);
        }
    }
}
