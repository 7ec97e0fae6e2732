<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.SignSuccess" %>
<html><head><title>报名成功</title></head>
<body>
<form id="Form1" runat="server">
</form>
</body></html>
