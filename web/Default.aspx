<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor._Default" %>
<html><head><title>网上报名</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="topUrlShow" runat="server" />
</form>
</body></html>
