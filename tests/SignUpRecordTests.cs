using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.UI.HtmlControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Admin entry (administrator/UserInfoAdd.aspx) and editing (administrator/UserInfoAdd_None_.aspx) of
    /// sign-up records, as the seeded clerk dly (登陆员, password 123456), who is the category's admin and contact.
    /// </summary>
    public class SignUpRecordTests : IClassFixture<Site>
    {
        readonly Site site;
        public SignUpRecordTests(Site site) { this.site = site; }

        const string Add = "/administrator/UserInfoAdd.aspx";
        const string Edit = "/administrator/UserInfoAdd_None_.aspx";
        static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F' };

        string Value(long id, string column) { return Convert.ToString(site.Sql("select " + column + " from [T09基本信息] where id=" + id)); }

        // a record of the seeded category as the add page saves it
        long NewRecord(string name)
        {
            return (long)site.Sql("insert into [T09基本信息] (a001, A002, A003, A005, A009, A009_id, A010, a011, A045, A076, A080, A140_id, A142, C1, A2, D3, B4) values ('"
                + name + "', 1, '110101199001011234', 'stu@example.com', '010-12345678', 1, '13800000000', 0, '', '123456', '广东广州', 1, '|1|', '本科', '某公司', '唱歌|', '简介'); select last_insert_rowid()");
        }

        static Dictionary<string, Tuple<string, byte[]>> Photo(string name, byte[] content)
        {
            return new Dictionary<string, Tuple<string, byte[]>> { { "upFilePic", Tuple.Create(name, content) } };
        }

        [Fact]
        public void AddPageChoosingACategoryBuildsItsForm()
        {
            var b = site.Login("dly", "123456");
            var page = b.Get(Add);
            Assert.DoesNotContain("name=\"FormNameA\"", page.Html);
            page = b.Post(null, Browser.Fields("__EVENTTARGET", "DdlClass", "DdlClass", "1"));
            Assert.EndsWith("UserInfoAdd.aspx?AddClass=1", page.Url.ToString());
            Assert.Contains("<option selected=\"selected\" value=\"本科\">本科</option>", page.Html);   // 单选 with its default
            Assert.Contains("name=\"Form2A\"", page.Html);                                            // 录入
            Assert.Contains("value=\"书法\"", page.Html);                                              // 复选
            Assert.Matches("<textarea[^>]*name=\"Form4B\"", page.Html);                               // 文本域
            Assert.Contains("登陆员（录入员）", page.Html);                                             // the category's admins
            Assert.DoesNotContain("name=\"Form5A\"", page.Html);                                      // 无
            page = b.Post(null, Browser.Fields("__EVENTTARGET", "ddPro", "ddPro", "广东"));
            Assert.Contains("<option value=\"深圳\">深圳</option>", page.Html);
            Assert.DoesNotContain("name=\"TbCityPro\"", page.Html);
            page = b.Post(null, Browser.Fields("__EVENTTARGET", "ddPro", "ddPro", "其他"));
            Assert.Contains("name=\"TbCityPro\"", page.Html);
        }

        [Fact]
        public void AddPageUploadsAPhotoAndShowsIt()
        {
            var b = site.Login("dly", "123456");
            b.Get(Add + "?AddClass=1");
            var page = b.Post("BtnUpPic", Browser.Fields("FormNameA", "王五"), Photo("me.jpg", Jpeg));
            var src = System.Text.RegularExpressions.Regex.Match(page.Html, "<img src=\"(/Stu/王五\\d+me\\.jpg)\"").Groups[1].Value;
            Assert.NotEqual("", src);
            Assert.Contains("value=\"" + src + "\"", page.Html);
            Assert.True(File.Exists(Path.Combine(site.Root, src.TrimStart('/'))));
            Assert.Equal(HttpStatusCode.OK, b.Get(src).Status);
        }

        [Fact]
        public void AddPageSavesTheRecordAndTheEditPageOpensIt()
        {
            var b = site.Login("dly", "123456");
            b.Get(Add + "?AddClass=1");
            b.Post(null, Browser.Fields("__EVENTTARGET", "ddPro", "ddPro", "广东"));
            var page = b.Post("BtnAdd", Browser.Fields("FormNameA", "赵六", "FormIdPortA", "11010119900101123X", "FormPsdA", "pw2026", "TbMobie", "13900000000",
                "TbTel", "020-1234567", "TbEmail", "zl@example.com", "TbQq", "88888", "ddCity", "深圳", "FormAdminC", "1", "Form1C", "研究生",
                "Form2A", "某学校", "Form3D$0", "唱歌", "Form3D$2", "书法", "Form4B", "爱好读书", "TbPayMoney", "100", "CbIsShenHe", "on"));
            Assert.EndsWith("UserInfoAdd.aspx?AddClass=1", page.Url.ToString());
            long id = (long)site.Sql("select max(id) from [T09基本信息] where a001='赵六'");
            Assert.Equal("1|1|深圳|1|-1|100", Value(id, "A002||'|'||A140_id||'|'||substr(A080,3)||'|'||A009_id||'|'||a011||'|'||A045"));
            Assert.Equal("研究生|某学校|唱歌|书法||爱好读书", Value(id, "C1||'|'||A2||'|'||D3||'|'||B4"));
            Assert.Equal(new dorralor.MySecurity().MD5("pw2026"), Value(id, "A012"));

            page = b.Get(Edit + "?ID=" + id);
            Assert.Contains("value=\"赵六\"", page.Html);
            Assert.Contains("value=\"zl@example.com\"", page.Html);
            Assert.Contains("<option selected=\"selected\" value=\"研究生\">", page.Html);
            Assert.Matches("checked=\"checked\" value=\"书法\"", page.Html);
            Assert.Matches("name=\"Form4B\"[^>]*>\\s*爱好读书</textarea>", page.Html);
            Assert.Contains("<option selected=\"selected\" value=\"1\">dly(登录员)</option>", page.Html);
            Assert.Contains(">学历：<", page.Html);   // field titles stay titles
        }

        [Fact]
        public void AddPageCancelLeavesForTheCategoryList()
        {
            var b = site.Login("dly", "123456");
            b.Get(Add + "?AddClass=1");
            var page = b.Post("BtnCacel");
            Assert.EndsWith("NewContent.aspx?AddClass=1", page.Url.ToString());
        }

        [Fact]
        public void EditPageSavesChangedFieldAndPhoto()
        {
            long id = NewRecord("孙七");
            var b = site.Login("dly", "123456");
            b.Get(Edit + "?ID=" + id);
            var page = b.Post("BtnUpPic", null, Photo("new.png", new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }));
            var file = System.Text.RegularExpressions.Regex.Match(page.Html, "value=\"(孙七\\d+new\\.png)\" name=\"FormPicA\"").Groups[1].Value;
            Assert.NotEqual("", file);
            Assert.True(File.Exists(Path.Combine(site.Root, "UploadPicture", file)));
            Assert.Equal("", Value(id, "A004"));   // not saved before BtnEdit

            page = b.Post("BtnEdit", Browser.Fields("Form2A", "新单位", "TbTel", "020-7654321", "Form3D$0", "x", "Form3D$1", "跳舞", "Form4B", "简介", "TbRemark", ""));
            Assert.EndsWith("UserInfoAdd_None_.aspx?ID=" + id, page.Url.ToString());
            Assert.Contains("value=\"新单位\"", page.Html);
            Assert.Contains("src=\"../UploadPicture/" + file + "\"", page.Html);
            Assert.Equal(file + "|新单位|020-7654321|跳舞||简介|孙七|1", Value(id, "A004||'|'||A2||'|'||A009||'|'||D3||'|'||B4||'|'||a001||'|'||A009_id"));
        }

        [Fact]
        public void EditPageAddSavesTheFormAsANewRecord()
        {
            long id = NewRecord("周八");
            var b = site.Login("dly", "123456");
            b.Get(Edit + "?ID=" + id);
            var page = b.Post("BtnAdd", Browser.Fields("Form2A", "另一单位", "Form4B", "简介", "TbRemark", ""));
            long copy = (long)site.Sql("select max(id) from [T09基本信息]");
            Assert.NotEqual(id, copy);
            Assert.EndsWith("UserInfoAdd_None_.aspx?ID=" + copy, page.Url.ToString());
            Assert.Equal("周八/另一单位/本科/唱歌|/|1|/1/1/1", Value(copy, "a001||'/'||A2||'/'||C1||'/'||D3||'/'||A142||'/'||A002||'/'||A140_id||'/'||A009_id"));
            Assert.Equal("某公司", Value(id, "A2"));
        }

        [Fact]
        public void EditPageReloadAndBack()
        {
            long id = NewRecord("吴九");
            var b = site.Login("dly", "123456");
            b.Get(Edit + "?ID=" + id);
            var page = b.Post("BtnFb1", Browser.Fields("Form2A", "未保存"));
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("value=\"某公司\"", page.Html);
            page = b.Post("BtnCacel");
            Assert.EndsWith("Default.aspx?showClass=1", page.Url.ToString());
        }

        [Fact]
        public void EditPageChangesTheBoundAccountPasswordAndMailsIt()
        {
            long id = NewRecord("郑十");
            var b = site.Login("dly", "123456");
            b.Get(Edit + "?ID=" + id);
            using (var smtp = new Smtp())
            {
                b.Post("BtnChangePsd", Browser.Fields("FormPsdA", "newpass8"));
                var mail = smtp.Next();
                Assert.NotNull(mail);
                Assert.Equal("stu@example.com", mail.To[0]);
                Assert.Equal("示例考试 密码修改通知", mail.Subject);
                Assert.Contains("尊贵newpass8用户您好！<username>郑</username>", mail.Body);
            }
            Assert.Equal(new dorralor.MySecurity().MD5("newpass8"), Convert.ToString(site.Sql("select a132 from [T30用户档案] where id=1")));
            Assert.Equal(0L, site.Sql("select a080 from [T30用户档案] where id=1"));
            Assert.Equal(1L, site.Sql("select count(*) from B_Baokao_Log where LogType='修改用户密码' and LogUser='dly'"));
        }

        [Fact]
        public void RequiredFieldsEmptySaveNothing()
        {
            var b = site.Login("dly", "123456");
            b.Get(Add + "?AddClass=1");
            long before = (long)site.Sql("select count(*) from [T09基本信息]");
            var page = b.Post("BtnAdd", Browser.Fields("FormNameA", "", "FormIdPortA", "110101199001011234", "TbMobie", "13900000000", "TbTel", "020-1234567",
                "TbEmail", "a@example.com", "TbQq", "12345"));
            Assert.Contains("<li>请填写姓名</li>", page.Html);
            Assert.Equal(before, (long)site.Sql("select count(*) from [T09基本信息]"));

            long id = NewRecord("钱一");
            b.Get(Edit + "?ID=" + id);
            page = b.Post("BtnEdit", Browser.Fields("TbEmail", "not-a-mail", "Form2A", "改了"));
            Assert.Contains("<li>电子邮箱格式不正确</li>", page.Html);
            Assert.Equal("某公司|stu@example.com", Value(id, "A2||'|'||A005"));
        }

        [Fact]
        public void PhotosOfOtherTypesOrTooLargeAreRefused()
        {
            var b = site.Login("dly", "123456");
            b.Get(Add + "?AddClass=1");
            var page = b.Post("BtnUpPic", Browser.Fields("FormNameA", "大图"), Photo("big.jpg", new byte[201 * 1024]));
            Assert.DoesNotContain("/Stu/大图", page.Html);
            b.Get(Add + "?AddClass=1");
            page = b.Post("BtnUpPic", Browser.Fields("FormNameA", "文档"), Photo("doc.txt", Jpeg));
            Assert.DoesNotContain("/Stu/文档", page.Html);
            Assert.Empty(Directory.GetFiles(Path.Combine(site.Root, "Stu"), "大图*"));
            Assert.Empty(Directory.GetFiles(Path.Combine(site.Root, "Stu"), "文档*"));
        }

        [Fact]
        public void TrialCheckAllowsTenRecordsAndHidesThePageBeyond()
        {
            long count = (long)site.Sql("select count(*) from [T09基本信息]");
            Assert.True(count <= 10);
            var added = new List<long>();
            try
            {
                while (count + added.Count < 10) added.Add(NewRecord("试用"));
                var b = site.Login("dly", "123456");
                Assert.Contains("name=\"BtnAdd\"", b.Get(Add + "?AddClass=1").Html);
                added.Add(NewRecord("试用"));
                var page = b.Get(Add + "?AddClass=1");
                Assert.DoesNotContain("name=\"BtnAdd\"", page.Html);
                Assert.DoesNotContain("name=\"FormNameA\"", page.Html);
            }
            finally
            {
                foreach (var id in added) site.Sql("delete from [T09基本信息] where id=" + id);
            }
        }

        [Fact]
        public void ClerkCannotSubmitWhileUserAuditIsClosed()
        {
            long id = NewRecord("冯二");
            site.Sql("update EditPower set KaiShiYongHuShenHe=0");
            try
            {
                var page = site.Login("dly", "123456").Get(Edit + "?ID=" + id);
                Assert.Matches("name=\"BtnAdd\" value=\"关闭用户审核不允许提交资料\"[^>]*disabled=\"disabled\"", page.Html);
                Assert.Matches("name=\"BtnUpPic\"[^>]*disabled=\"disabled\"", page.Html);
            }
            finally { site.Sql("update EditPower set KaiShiYongHuShenHe=-1"); }
        }

        public static string FieldsForRole()
        {
            var p = Behind.Page<dorralor.administrator.UserInfoAdd>();
            Behind.Call(p, "SetZdyInfo", "1");
            return Behind.Control<HtmlGenericControl>(p, "Div1").Visible + "," + Behind.Control<HtmlGenericControl>(p, "Div2").Visible + "," + Behind.Control<HtmlGenericControl>(p, "Div3").Visible;
        }

        [Fact]
        public void EntryClerksSeeOnlyLevelOneFieldsSupervisorsUpToFive()
        {
            site.Sql("update ZhouQi set Zd2='工作单位|录入|2|0|无|无|无', Zd3='特长|复选|6|0|无|可多选|唱歌&跳舞&书法'");
            try
            {
                var host = Behind.Host(site.Root);
                Func<string, string> run = role => host.Run(Add.TrimStart('/'), "AddClass=1", null, "dly", role, typeof(SignUpRecordTests), nameof(FieldsForRole)).Split('\n')[0];
                Assert.Equal("True,False,False", run("luru"));
                Assert.Equal("True,True,False", run("Supervise"));
                Assert.Equal("True,True,True", run("0"));
            }
            finally { site.Sql("update ZhouQi set Zd2='工作单位|录入|1|0|无|无|无', Zd3='特长|复选|1|0|无|可多选|唱歌&跳舞&书法'"); }
        }
    }
}
