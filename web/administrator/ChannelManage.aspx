<%@ Page Language="C#" AutoEventWireup="false" ValidateRequest="false" Inherits="dorralor.administrator.ChannelManage" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="dorralor" %>
<html><head><title>栏目管理</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:BoundColumn DataField="ID" HeaderText="ID" />
		<asp:HyperLinkColumn DataTextField="ChannelName" DataNavigateUrlField="ID" DataNavigateUrlFormatString="../ChannelShow.aspx?id={0}" Target="_blank" HeaderText="栏目名称" />
		<asp:BoundColumn DataField="OrderNum" HeaderText="排序" />
		<asp:BoundColumn DataField="ChannelType" HeaderText="类型" />
		<asp:BoundColumn DataField="IsUsed" HeaderText="在用" />
		<asp:BoundColumn DataField="IsSystem" HeaderText="系统栏目" />
		<asp:ButtonColumn CommandName="Edit" Text="修改" HeaderText="修改" />
		<asp:ButtonColumn CommandName="Delete" Text="删除" HeaderText="删除" />
	</Columns>
</asp:DataGrid>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
栏目名称：<asp:TextBox ID="TbChannelName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TbChannelName" ErrorMessage="请填写栏目名称" /><br />
栏目类型：<asp:DropDownList ID="DdlChannelType" runat="server">
	<asp:ListItem Value="1">内部链接</asp:ListItem>
	<asp:ListItem Value="2">外部链接</asp:ListItem>
</asp:DropDownList><br />
链接地址：<asp:TextBox ID="TbChannelLink" runat="server" /><br />
打开方式：<asp:DropDownList ID="DdlOpenType" runat="server">
	<asp:ListItem Value="_self">本窗口</asp:ListItem>
	<asp:ListItem Value="_blank">新窗口</asp:ListItem>
</asp:DropDownList><br />
栏目内容：<FTB:FreeTextBox ID="TbChannelContent" runat="server" /><br />
排序：<asp:TextBox ID="TbChannelOrder" runat="server" Text="0" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TbChannelOrder" ErrorMessage="请填写排序" /><br />
<asp:CheckBox ID="CbIsUsed" runat="server" Text="在用" Checked="True" /><br />
<asp:Button ID="BtnInsert" runat="server" Text="添加" />
<asp:Button ID="BtnUpdate" runat="server" Text="修改" />
<asp:Button ID="BtnBack" runat="server" Text="返回" CausesValidation="False" />
</form>
</body></html>
