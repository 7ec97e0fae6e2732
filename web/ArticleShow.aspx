<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.ArticleShow" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>文章</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<div id="d" runat="server">
<asp:Label ID="LbNotice" runat="server" />
<h3><asp:Label ID="LbTitle" runat="server" /></h3>
<h2><asp:Label ID="LbATitle" runat="server" /></h2>
作者：<asp:Label ID="LbAa" runat="server" /> 日期：<asp:Label ID="Lbat" runat="server" />
<div><asp:Literal ID="LtConnect" runat="server" /></div>
</div>
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
