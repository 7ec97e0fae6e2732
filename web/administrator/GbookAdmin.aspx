<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.GbookAdmin" %>
<html><head><title>留言管理</title>
<script type="text/javascript">function confirm_delete() { return confirm('确定删除这条留言吗？'); }</script>
</head>
<body>
<form id="Form1" runat="server">
查看：<asp:DropDownList ID="DdlGbookSee" runat="server" AutoPostBack="True">
	<asp:ListItem Value="select * from Gbook order by GbookID desc">全部留言</asp:ListItem>
	<asp:ListItem Value="select * from Gbook where GbookCheck=False order by GbookID desc">未审核的留言</asp:ListItem>
	<asp:ListItem Value="select * from Gbook where GbookCheck=True order by GbookID desc">已审核的留言</asp:ListItem>
	<asp:ListItem Value="select * from Gbook where GBookQQH=True order by GbookID desc">悄悄话</asp:ListItem>
	<asp:ListItem Value="select * from Gbook where gbookState=True order by GbookID desc">不删除的留言</asp:ListItem>
</asp:DropDownList>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
	<Columns>
		<asp:BoundColumn DataField="GbookID" HeaderText="ID" />
		<asp:BoundColumn DataField="GbookTitle" HeaderText="标题" />
		<asp:ButtonColumn CommandName="Delete" Text="不删除" HeaderText="保留" />
		<asp:TemplateColumn HeaderText="回复"><ItemTemplate>未回复</ItemTemplate></asp:TemplateColumn>
		<asp:ButtonColumn CommandName="Select" Text="查看" HeaderText="查看" />
		<asp:ButtonColumn CommandName="Select_s" Text="删除" HeaderText="删除" />
		<asp:BoundColumn DataField="GbookCheck" HeaderText="审核" />
		<asp:BoundColumn DataField="GbookBack" HeaderText="回复内容" />
		<asp:BoundColumn DataField="GBookQQH" HeaderText="悄悄话" />
	</Columns>
	<PagerStyle Mode="NumericPages" />
</asp:DataGrid>
<div id="SeeGbook" runat="server">
编号：<asp:Label ID="LbGbookID" runat="server" /><br />
昵称：<asp:Label ID="LbUName" runat="server" /><br />
标题：<asp:Label ID="LbTitle" runat="server" /><br />
联系方式：<asp:Label ID="LbContact" runat="server" /><br />
内容：<asp:Label ID="LbContent" runat="server" /><br />
<asp:CheckBox ID="CbQqh" runat="server" Text="悄悄话" Enabled="False" />
<asp:CheckBox ID="CbShenhe" runat="server" Text="审核通过" /><br />
回复：<asp:TextBox ID="TbAdminBack" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><br />
<asp:Button ID="Button1" runat="server" Text="回复并设置" />
<asp:Button ID="Button2" runat="server" Text="关闭" />
</div>
</form>
</body></html>
