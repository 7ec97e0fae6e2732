<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.PrintStuCard" %>
<html><head><title>打印准考证</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="Literal1" runat="server" />
</form>
</body></html>
