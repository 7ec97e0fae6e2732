<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.ChannelShow" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>栏目</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<div id="d" runat="server">
<asp:Label ID="LbNotice" runat="server" />
<h2><asp:Label ID="LbTitle" runat="server" /></h2>
<asp:Literal ID="LtConnect" runat="server" />
<div id="NewListDivControl" runat="server">
	<asp:DataList ID="DataList1" runat="server">
		<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "ctitle") %> (<%# DataBinder.Eval(Container.DataItem, "csendtime") %>)</ItemTemplate>
	</asp:DataList>
	共 <asp:Label ID="LbGbNo" runat="server" /> 条 <asp:Label ID="LbPage" runat="server" />
</div>
</div>
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
