<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.DorraLor" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>报名协议</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<div><asp:Label ID="LbNotice" runat="server" /></div>
<div id="d" runat="server">
<asp:Label ID="LbXy" runat="server" Text="报名协议" />
<div><asp:Literal ID="literXy" runat="server" /></div>
</div>
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
