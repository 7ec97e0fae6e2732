<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.error" %>
<html><head><title>错误提示</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:Label ID="LbAdminInfo" runat="server" /></p>
<p><asp:Label ID="ErrInfo" runat="server" /></p>
</form>
</body></html>
