<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.jf" %>
<html><head><title>缴费</title></head>
<body>
<form id="Form1" runat="server">
</form>
</body></html>
