using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Xunit;
using TempManage2 = dorralor.administrator.TempManage2;

namespace Tests
{
    /// <summary>Registration classes (administrator/ClassManage.aspx) and form templates (administrator/TempManage2.aspx).</summary>
    public class ClassTemplateTests : IClassFixture<Site>
    {
        readonly Site site;
        public ClassTemplateTests(Site site) { this.site = site; }

        long Count(string sql) { return Convert.ToInt64(site.Sql("select count(*) from " + sql)); }

        // an admin account of this test's own (password admin888), then the login page issues the ticket
        Browser Admin() { return site.Account("t7admin", "系统管理员", "admin888"); }

        long NewClass(string name, string start, string end, string admins, int batch)
        {
            site.Sql("INSERT INTO dt_DorralorClass (classname,Sort,InputTempID,Cardtemp1,Cardtemp2,ClassMoneyNo,InfoRemark,StartTime,EndTime,UserPageSize,AdminPageSize,AdminUsers,BktID) "
                + "VALUES ('" + name + "',1,1,'<p>导出</p>','<p>打印</p>','F1','说明','" + start + "','" + end + "','20','20','" + admins + "'," + batch + ")");
            return (long)site.Sql("select max(Classid) from dt_DorralorClass");
        }

        static string Button(Page page, string rowText, string label)
        {
            var row = Regex.Matches(page.Html, "<tr>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(rowText));
            return Regex.Match(row.Value, "name=\"([^\"]+)\" value=\"" + label + "\"").Groups[1].Value;
        }

        // ---- ClassManage, over HTTP ----

        [Fact]
        public void ListShowsTheCurrentBatchWithTemplateStatusAndAdmins()
        {
            NewClass("L未开始", "2099-1-1", "2099-12-31", "admin", 1);
            NewClass("L进行中", "2020-1-1", "2099-12-31", "1|", 1);
            NewClass("L已结束", "2020-1-1", "2020-2-1", "admin", 1);
            NewClass("L别的批次", "2020-1-1", "2099-12-31", "admin", 2);
            var page = Admin().Get("/administrator/ClassManage.aspx");
            Assert.Equal(200, (int)page.Status);
            Assert.Contains("<span id=\"LbClass1\">班级</span>", page.Html);
            Assert.Matches("<td>L未开始</td>.*?<font color='#ccc'>未开始</font>", page.Html);
            Assert.Matches("<td>L进行中</td><td><a href='UnitiveInfoListShow.aspx\\?tempid=1' target='_blank'>1</a></td>.*?正在进行中</font></td>"
                + "<td>1\\|\\|<a href='../Admin_add.aspx\\?act=Edit&ID=1' target=\"_blank\">admin</a></td>", page.Html);
            Assert.Matches("<td>L已结束</td>.*?<font color='red'>已结束</font>", page.Html);
            Assert.DoesNotContain("L别的批次", page.Html);
        }

        [Fact]
        public void AddSavesTheClassIntoTheCurrentBatch()
        {
            var b = Admin();
            b.Get("/administrator/ClassManage.aspx?m=add");
            Assert.Contains("<option value=\"1\">默认报名模板</option>", b.Last.Html);
            Assert.Contains(">admin(系统管理员)</label>", b.Last.Html);
            b.Post("BtnInsert", Browser.Fields("TbClassName", "A高一", "TbChannelOrder", "3", "TbStartTime", "2026-1-1", "TbEndTime", "2099-1-1",
                "TbClassMoneyNo", "F9", "TbInfoRemark", "备注", "CblAdmin$0", "1", "tbCardTemp1", "<b>导出</b>", "tbCardTemp2", "<b>打印</b>"));
            Assert.Equal("3|1|<b>导出</b>|<b>打印</b>|F9|备注|2026-1-1|2099-1-1|20|20|1||1",
                site.Sql("select Sort||'|'||InputTempID||'|'||Cardtemp1||'|'||Cardtemp2||'|'||ClassMoneyNo||'|'||InfoRemark||'|'||StartTime||'|'||EndTime||'|'||UserPageSize||'|'||AdminPageSize||'|'||AdminUsers||'|'||BktID from dt_DorralorClass where classname='A高一'"));
            Assert.Contains("<td>A高一</td>", b.Get("ClassManage.aspx").Html);
        }

        [Fact]
        public void EditOpensTheFilledFormAndUpdateSavesIt()
        {
            long id = NewClass("E原名", "2026-1-1", "2099-1-1", "1|", 1);
            var b = Admin();
            b.Get("/administrator/ClassManage.aspx");
            var page = b.Post(Button(b.Last, "<td>E原名</td>", "编辑"));
            Assert.EndsWith("ClassManage.aspx?m=edt&id=" + id, page.Url.ToString());
            Assert.Contains("value=\"E原名\" name=\"TbClassName\"", page.Html);
            Assert.Matches("<input id=\"CblAdmin_0\" type=\"checkbox\"[^>]* checked=\"checked\"", page.Html);
            Assert.Contains("<span id=\"LbTemp\">[1]姓名,[2]身份证号,</span>", page.Html);
            b.Post("BtnUpdate", Browser.Fields("TbClassName", "E新名", "TbEndTime", "2030-6-1"));
            Assert.Equal("E新名|2030-6-1|1||<p>导出</p>", site.Sql("select classname||'|'||EndTime||'|'||AdminUsers||'|'||Cardtemp1 from dt_DorralorClass where Classid=" + id));
        }

        [Fact]
        public void DeleteRemovesTheClassAndLogs()
        {
            long id = NewClass("D删除", "2026-1-1", "2099-1-1", "admin", 1);
            var b = Admin();
            b.Get("/administrator/ClassManage.aspx");
            b.Post(Button(b.Last, "<td>D删除</td>", "删除"));
            Assert.Equal(0L, Count("dt_DorralorClass where Classid=" + id));
            Assert.Equal(1L, Count("B_Baokao_Log where LogUser='t7admin' and LogCmd='删除报名类别' and LogTarget='" + id + "|类别名:D删除'"));
        }

        [Fact]
        public void TemplateChoiceListsItsFieldNumbers()
        {
            var cols = string.Join(",", Enumerable.Range(1, 30).Select(i => "T" + i + ",C" + i));
            var vals = string.Join(",", Enumerable.Range(1, 30).Select(i => i == 3 ? "'input','电话|input'" : i == 4 ? "'text','备注|input'" : i == 5 ? "'input','说明|label'" : "'text','|label'"));
            site.Sql("INSERT INTO dt_DorralorInputTemplet (ID,Tempname," + cols + ") VALUES (2,'第二模板'," + vals + ")");
            var b = Admin();
            b.Get("/administrator/ClassManage.aspx?m=add");
            var page = b.Post(null, Browser.Fields("__EVENTTARGET", "DdlTempID", "DdlTempID", "2"));
            Assert.Contains("<span id=\"LbTemp\">[3]电话,</span>", page.Html);
        }

        [Fact]
        public void CardTemplatesAreEditedInThePopup()
        {
            long id = NewClass("C卡片", "2026-1-1", "2099-1-1", "admin", 1);
            var b = Admin();
            b.Get("/administrator/ClassManage.aspx?m=edt&id=" + id);
            Assert.DoesNotContain("id=\"apDiv1\"", b.Last.Html);

            var page = b.Post(null, Browser.Fields("__EVENTTARGET", "LbSjdcmbEdt"));
            Assert.Matches("<textarea name=\"FtbCardTemp\"[^>]*>\\s*&lt;p&gt;导出&lt;/p&gt;</textarea>", page.Html);
            Assert.Contains("name=\"BtnHtmlEdterOk2\"", page.Html);
            Assert.DoesNotContain("name=\"BtnHtmlEdterOk1\"", page.Html);
            page = b.Post("BtnHtmlEdterOk2", Browser.Fields("FtbCardTemp", "<h1>新导出</h1>"));
            Assert.DoesNotContain("id=\"apDiv1\"", page.Html);
            Assert.Matches("name=\"tbCardTemp1\"[^>]*>\\s*&lt;h1&gt;新导出&lt;/h1&gt;</textarea>", page.Html);

            b.Post(null, Browser.Fields("__EVENTTARGET", "LbXsdymbEdt"));
            page = b.Post("Button3", Browser.Fields("FtbCardTemp", "<i>不要</i>"));
            Assert.DoesNotContain("id=\"apDiv1\"", page.Html);
            Assert.Matches("name=\"tbCardTemp2\"[^>]*>\\s*&lt;p&gt;打印&lt;/p&gt;</textarea>", page.Html);

            b.Post("BtnUpdate");
            Assert.Equal("<h1>新导出</h1>|<p>打印</p>", site.Sql("select Cardtemp1||'|'||Cardtemp2 from dt_DorralorClass where Classid=" + id));
        }

        [Fact]
        public void LinkBuilderListsTheOpenSignUpLinks()
        {
            site.Sql("INSERT INTO dt_Class (cname,isout,ename,chinesename) VALUES ('zx',0,'zaixian','不对外')");
            site.Sql("UPDATE dt_ConfigSystem SET ConfigValue='bm|zx|' WHERE id=1");
            var b = Admin();
            b.Get("/administrator/ClassManage.aspx?m=sc");
            var page = b.Post("Button1");
            string link = "http://127.0.0.1:" + site.Port + "/Default.aspx?n=1|bm|baoming";
            Assert.Matches("name=\"TbLinks\"[^>]*>\\s*" + Regex.Escape(link) + "\n</textarea>", page.Html);
            Assert.Contains("<a href=\"" + link + "\">网上报名</a>&nbsp;&nbsp;", page.Html);
            Assert.DoesNotContain("zaixian", page.Html);
        }

        [Fact]
        public void InsertIsRefusedPastMaxClassOrWithBadDates()
        {
            long before = Count("dt_DorralorClass");
            var b = Admin();
            b.Get("/administrator/ClassManage.aspx?m=add");
            b.Post("BtnInsert", Browser.Fields("TbClassName", "R坏日期", "TbStartTime", "明天", "TbEndTime", "2099-1-1"));
            Assert.Equal(before, Count("dt_DorralorClass"));

            site.Sql("UPDATE P_Code SET MaxClass='" + before + "'");
            try
            {
                b = Admin();    // a new browser reads the settings afresh
                b.Get("/administrator/ClassManage.aspx?m=add");
                b.Post("BtnInsert", Browser.Fields("TbClassName", "R超额", "TbStartTime", "2026-1-1", "TbEndTime", "2099-1-1"));
                Assert.Equal(0L, Count("dt_DorralorClass where classname='R超额'"));
            }
            finally { site.Sql("UPDATE P_Code SET MaxClass='100'"); }
        }

        [Fact]
        public void DeleteIsRefusedWhileTheClassHasRegistrations()
        {
            long id = NewClass("D有报名", "2026-1-1", "2099-1-1", "admin", 1);
            site.Sql("INSERT INTO dt_dorralor (Classid) VALUES (" + id + ")");
            var b = Admin();
            b.Get("/administrator/ClassManage.aspx");
            b.Post(Button(b.Last, "<td>D有报名</td>", "删除"));
            Assert.Equal(1L, Count("dt_DorralorClass where Classid=" + id));
            Assert.Equal(0L, Count("B_Baokao_Log where LogTarget like '" + id + "|%'"));
        }

        // ---- TempManage2: its Page_Load begins with new Msg, so every job starts behind the check, in-process ----

        // the page as its markup builds it (controls, list items, grid columns), its events wired
        static TempManage2 Page2() { return Behind.Markup<TempManage2>("~/administrator/TempManage2.aspx", true, "MessageBox"); }

        // runs a handler that ends in new Msg(this): its work is done, then the expiry check stops the request
        static string Stopped(object page, string handler)
        {
            try { Behind.Call(page, handler, null, EventArgs.Empty); return "not stopped"; }
            catch (TargetInvocationException e) when (e.InnerException.StackTrace.Contains(Behind.StoppedAtMsg)) { return "stopped by the expiry check"; }
        }

        static T C<T>(object p, string id) { return Behind.Control<T>(p, id); }

        public static string List()
        {
            var p = Page2();
            Behind.Call(p, "FillDataGrid");
            return string.Join("\n", C<DataGrid>(p, "DataGrid1").Items.Cast<DataGridItem>()
                .Select(i => i.Cells[0].Text + "|" + i.Cells[1].Text + "|" + i.Cells[2].Attributes["onclick"]));
        }

        public static string Command()
        {
            var p = Page2();
            Behind.Call(p, "FillDataGrid");
            var item = C<DataGrid>(p, "DataGrid1").Items.Cast<DataGridItem>().First(i => i.Cells[1].Text == System.Web.HttpContext.Current.Request["name"]);
            Behind.Call(p, "DataGrid1_ItemCommand", p, new DataGridCommandEventArgs(item, p, new CommandEventArgs(System.Web.HttpContext.Current.Request["cmd"], null)));
            return "";
        }

        void NewTemplate(int id, string name, string isfinal)
        {
            site.Sql("INSERT INTO ds_template SELECT '" + name + "'," + id + ",ds_pic,ds_psd,'" + name + "显示',ds_city,ds_email,ds_Mobie,ds_qq,ds_tel,"
                + string.Join(",", Enumerable.Range(1, 30).Select(i => "Form" + i)) + ",'" + isfinal + "' FROM ds_template WHERE ds_id=1");
        }

        [Fact]
        public void TemplateListShowsTheOwnTemplatesAndEditOpensOne()
        {
            NewTemplate(51, "T列表", "否");
            var host = Behind.Host(site.Root);
            var list = host.Run("/administrator/TempManage2.aspx", "", null, "t7admin", "系统管理员", typeof(ClassTemplateTests), nameof(List));
            Assert.Contains("51|T列表|return confirm('确定删除[T列表]模板吗?')", list);
            Assert.DoesNotContain("标准登记表", list);   // ds_id 1 is built in (cs_edittemp 1)

            var edit = host.Run("/administrator/TempManage2.aspx", "name=T列表&cmd=Edit", null, "t7admin", "系统管理员", typeof(ClassTemplateTests), nameof(Command));
            Assert.Contains("TempManage2.aspx?option=EDIT&id=51", edit.Split('\n').Last());
        }

        [Fact]
        public void DeleteRemovesAnUnusedTemplateAndGoesBack()
        {
            NewTemplate(52, "T删除", "否");
            NewTemplate(53, "T在用", "否");
            site.Sql("INSERT INTO ds_dorralor (ds_sheng) VALUES (53)");
            var host = Behind.Host(site.Root);
            var r = host.Run("/administrator/TempManage2.aspx", "name=T删除&cmd=Delete", null, "t7admin", "系统管理员", typeof(ClassTemplateTests), nameof(Command));
            Assert.Contains("alert('登记表模板删除成功！');window.location.href='javascript:history.back()';", r);
            Assert.Equal(0L, Count("ds_template where ds_id=52"));
            Assert.Equal(1L, Count("B_Baokao_Log where LogUser='t7admin' and LogCmd='删除登记表模板' and LogTarget='T删除[模板ID：52]！'"));

            r = host.Run("/administrator/TempManage2.aspx", "name=T在用&cmd=Delete", null, "t7admin", "系统管理员", typeof(ClassTemplateTests), nameof(Command));
            Assert.Contains("alert('该模板已有报名信息，不可删除！');window.location.href='javascript:history.back()';", r);
            Assert.Equal(1L, Count("ds_template where ds_id=53"));
        }

        public static string Add()
        {
            var p = Page2();
            Behind.Call(p, "Fillddl");
            var from = C<DropDownList>(p, "DDlTempOut");
            string offered = string.Join(",", from.Items.Cast<ListItem>().Select(i => i.Value + "=" + i.Text));
            from.SelectedValue = "1";
            Behind.Call(p, "BtnLoadTmp_Click", null, EventArgs.Empty);
            string loaded = C<TextBox>(p, "Form2A").Text + "|" + C<DropDownList>(p, "Form2B").SelectedValue + "|" + C<TextBox>(p, "Form2G").Text + "|" + C<TextBox>(p, "TbCity").Text + "|ID=" + C<TextBox>(p, "TbID").Text;
            C<TextBox>(p, "TbTmpName").Text = "T新表";
            C<TextBox>(p, "TbName").Text = "T新表显示";
            C<TextBox>(p, "TbID").Text = System.Web.HttpContext.Current.Request["id"];
            C<TextBox>(p, "Form3A").Text = System.Web.HttpContext.Current.Request["f3"];
            C<DropDownList>(p, "Form3B").SelectedValue = "复选框";
            C<TextBox>(p, "Form3G").Text = System.Web.HttpContext.Current.Request["g3"];
            return offered + "\n" + loaded + "\n" + Stopped(p, "BtnAdd_Click");
        }

        [Fact]
        public void AddCopiesABuiltInTemplateAndSavesTheNewOne()
        {
            var host = Behind.Host(site.Root);
            var r = host.Run("/administrator/TempManage2.aspx", "option=ADD&id=54&f3=爱好&g3=读书%23跑步", null, "t7admin", "系统管理员", typeof(ClassTemplateTests), nameof(Add));
            Assert.StartsWith("abcdefg=选择模板复制,1=标准登记表\n性别|下拉框|男#女|所在城市|ID=\nstopped by the expiry check", r);
            Assert.Equal("T新表|T新表显示|所在城市|姓名|文本框|必填|显示|无|请填写姓名|无|爱好|复选框|选填|隐藏|无|无|读书#跑步|否",
                site.Sql("select ds_tmpname||'|'||ds_tmpname1||'|'||ds_city||'|'||Form1||'|'||Form3||'|'||ds_isfinal from ds_template where ds_id=54"));
            Assert.Equal(1L, Count("B_Baokao_Log where LogCmd='添加登记表模板' and LogTarget='T新表'"));
        }

        public static string Edit()
        {
            var p = Page2();
            Behind.Call(p, "FillTemp", "55", "");
            string filled = C<TextBox>(p, "TbTmpName").Text + "|" + C<TextBox>(p, "TbName").Text + "|" + C<TextBox>(p, "TbID").Text + "|" + C<DropDownList>(p, "DdlIsFinal").SelectedValue;
            C<TextBox>(p, "Form1A").Text = "真实姓名";
            return filled + "\n" + Stopped(p, "BtnEdit_Click");
        }

        public static string Cancel()
        {
            Behind.Call(Page2(), "BtnCecal_Click", null, EventArgs.Empty);
            return "";
        }

        [Fact]
        public void EditFillsTheFormSavesItAndCancelGoesBack()
        {
            NewTemplate(55, "T修改", "是");
            var host = Behind.Host(site.Root);
            var r = host.Run("/administrator/TempManage2.aspx", "option=EDIT&id=55", null, "t7admin", "系统管理员", typeof(ClassTemplateTests), nameof(Edit));
            Assert.StartsWith("T修改|T修改显示|55|是\nstopped by the expiry check", r);
            Assert.Equal("T修改|T修改显示|是|真实姓名|文本框|必填|显示|无|请填写姓名|无",
                site.Sql("select ds_tmpname||'|'||ds_tmpname1||'|'||ds_isfinal||'|'||Form1 from ds_template where ds_id=55"));
            Assert.Equal(1L, Count("B_Baokao_Log where LogCmd='修改登记表模板' and LogTarget='T修改[模板ID：55]'"));

            Assert.EndsWith("TempManage2.aspx", host.Run("/administrator/TempManage2.aspx", "option=EDIT&id=55", null, "t7admin", "系统管理员", typeof(ClassTemplateTests), nameof(Cancel)));
        }

        [Fact]
        public void AddRefusesEmptyFieldsMenusWithoutItemsAndNonNumericIds()
        {
            var host = Behind.Host(site.Root);
            foreach (var q in new[] { "id=56&f3=&g3=a%23b", "id=56&f3=爱好&g3=读书", "id=五十六&f3=爱好&g3=a%23b" })
            {
                var r = host.Run("/administrator/TempManage2.aspx", "option=ADD&" + q, null, "t7admin", "系统管理员", typeof(ClassTemplateTests), nameof(Add));
                Assert.EndsWith("stopped by the expiry check", r.Split('\n')[2]);
            }
            Assert.Equal(0L, Count("ds_template where ds_tmpname='T新表' and ds_id<>54"));
        }
    }
}
