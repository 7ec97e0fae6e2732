<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.StuList" %>
<html><head><title>学科学生列表</title></head>
<body>
<form id="Form1" runat="server">
学科：<asp:Label ID="LbXueKeName" runat="server" />
<asp:Label ID="lblError" runat="server" ForeColor="Red" /><br />
<asp:DropDownList ID="DropDownList1" runat="server">
<asp:ListItem Value="Name">姓名</asp:ListItem>
<asp:ListItem Value="Sbh">序号</asp:ListItem>
<asp:ListItem Value="Gender">性别</asp:ListItem>
</asp:DropDownList>
<asp:TextBox ID="tbSearch" runat="server" />
<asp:CheckBox ID="chkb" runat="server" Text="所有学科" />
<asp:Button ID="btSearch" runat="server" Text="搜索" /><br />
<asp:DropDownList ID="DdlDaoQi" runat="server">
<asp:ListItem Value="-1">一天内</asp:ListItem>
<asp:ListItem Value="-3">三天内</asp:ListItem>
<asp:ListItem Value="-7">一周内</asp:ListItem>
<asp:ListItem Value="-30">一月内</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="BtnFindDaoQi" runat="server" Text="查找已确认" />
<asp:HyperLink ID="LinkPrint" runat="server" Text="导出Excel" Target="_blank" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="XkName" HeaderText="学科" />
<asp:BoundColumn DataField="Sbh" HeaderText="序号" />
<asp:HyperLinkColumn DataTextField="Name" DataNavigateUrlField="Sbh" DataNavigateUrlFormatString="UserDetails.aspx?id={0}" HeaderText="姓名" />
<asp:BoundColumn DataField="Gender" HeaderText="性别" />
<asp:BoundColumn DataField="AddTime" HeaderText="报名时间" />
<asp:BoundColumn DataField="StuIsConfirmed" HeaderText="确认" />
<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="Sbh" DataNavigateUrlFormatString="UserAdd.aspx?id={0}" HeaderText="编辑" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="CheckIsConfirmed" Text="确认" HeaderText="确认" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="UnCheckIsConfirmed" Text="取消确认" HeaderText="取消确认" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="删除" HeaderText="删除" />
<asp:BoundColumn DataField="manager" HeaderText="负责人" />
</Columns>
</asp:DataGrid>
<asp:Button ID="btnDeleteSelect" runat="server" Text="删除选中" />
<asp:Button ID="Button2" runat="server" Text="取消全部确认" />
</form>
</body></html>
