<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.UserManage" %>
<html><head><title>学生管理</title></head>
<body>
<form id="Form1" runat="server">
班级：<asp:DropDownList ID="DdlClass" runat="server" AutoPostBack="true" />
<asp:Button ID="BtnAllStu" runat="server" Text="全部学生" />
<asp:Button ID="BtnUnPay" runat="server" Text="未缴费学生" />
<asp:Button ID="BtnUnShenHe" runat="server" Text="未审核学生" />
<asp:Button ID="BtnAdd" runat="server" Text="新增学生" /><br />
查找：<asp:DropDownList ID="DdlFinfInfo" runat="server" />
<asp:TextBox ID="tbFindInfo" runat="server" />
<asp:Button ID="BtnFind" runat="server" Text="查询" /><br />
<asp:DropDownList ID="DdlStuInfoState" runat="server">
<asp:ListItem Value="0">全部</asp:ListItem>
<asp:ListItem Value="1">已缴费</asp:ListItem>
<asp:ListItem Value="2">未缴费</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="BtnDbout" runat="server" Text="导出数据" />
<asp:Button ID="BtnPrint" runat="server" Text="打印报名表" />
<asp:Label ID="LbSql" runat="server" Visible="false" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="id" HeaderText="编号" />
<asp:BoundColumn DataField="Name" HeaderText="姓名" />
<asp:BoundColumn DataField="NameEn" HeaderText="NameEn" />
<asp:BoundColumn DataField="Gender" HeaderText="Gender" />
<asp:BoundColumn DataField="NativeProvinces" HeaderText="NativeProvinces" />
<asp:BoundColumn DataField="Native" HeaderText="Native" />
<asp:BoundColumn DataField="labelname1" HeaderText="labelname1" />
<asp:BoundColumn DataField="labelname2" HeaderText="labelname2" />
<asp:BoundColumn DataField="labelname3" HeaderText="labelname3" />
<asp:BoundColumn DataField="labelname4" HeaderText="labelname4" />
<asp:BoundColumn DataField="labelname5" HeaderText="labelname5" />
<asp:BoundColumn DataField="labelname6" HeaderText="labelname6" />
<asp:BoundColumn DataField="labelname7" HeaderText="labelname7" />
<asp:BoundColumn DataField="labelname8" HeaderText="labelname8" />
<asp:BoundColumn DataField="labelname9" HeaderText="labelname9" />
<asp:BoundColumn DataField="labelname10" HeaderText="labelname10" />
<asp:BoundColumn DataField="labelname11" HeaderText="labelname11" />
<asp:BoundColumn DataField="labelname12" HeaderText="labelname12" />
<asp:BoundColumn DataField="labelname13" HeaderText="labelname13" />
<asp:BoundColumn DataField="labelname14" HeaderText="labelname14" />
<asp:BoundColumn DataField="labelname15" HeaderText="labelname15" />
<asp:BoundColumn DataField="labelname16" HeaderText="labelname16" />
<asp:BoundColumn DataField="labelname17" HeaderText="labelname17" />
<asp:BoundColumn DataField="labelname18" HeaderText="labelname18" />
<asp:BoundColumn DataField="labelname19" HeaderText="labelname19" />
<asp:BoundColumn DataField="labelname20" HeaderText="labelname20" />
<asp:BoundColumn DataField="labelname21" HeaderText="labelname21" />
<asp:BoundColumn DataField="labelname22" HeaderText="labelname22" />
<asp:BoundColumn DataField="labelname23" HeaderText="labelname23" />
<asp:BoundColumn DataField="labelname24" HeaderText="labelname24" />
<asp:BoundColumn DataField="labelname25" HeaderText="labelname25" />
<asp:BoundColumn DataField="labelname26" HeaderText="labelname26" />
<asp:BoundColumn DataField="labelname27" HeaderText="labelname27" />
<asp:BoundColumn DataField="labelname28" HeaderText="labelname28" />
<asp:BoundColumn DataField="labelname29" HeaderText="labelname29" />
<asp:BoundColumn DataField="labelname30" HeaderText="labelname30" />
<asp:BoundColumn DataField="ItemsId" HeaderText="报名项目" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="删除" HeaderText="删除" />
<asp:BoundColumn DataField="NameMachine" HeaderText="NameMachine" />
<asp:BoundColumn DataField="manager" HeaderText="负责人" />
<asp:BoundColumn DataField="classid" HeaderText="班级" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Hkzt" Text="审核" HeaderText="审核" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Interview" Text="面试费" HeaderText="面试费" />
<asp:BoundColumn DataField="Statement" HeaderText="审核状态" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Exam" Text="考试费" HeaderText="考试费" />
<asp:BoundColumn DataField="isPay" HeaderText="已缴费" />
</Columns>
</asp:DataGrid>
<asp:Button ID="BtnDelStu" runat="server" Text="删除选中" />
<asp:Button ID="BtnShenHeStu" runat="server" Text="审核选中" />
<asp:Button ID="BtnNotShenHeStu" runat="server" Text="取消审核选中" />
</form>
</body></html>
