<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.AdminPrintStuCard" %>
<html><head><title>打印准考证</title></head>
<body>
<form id="Form1" runat="server">
<table id="TbFind" runat="server">
<tr><td>排序：<asp:DropDownList ID="DdlPx" runat="server" /> 每页：<asp:DropDownList ID="DdlShowNo" runat="server" /></td></tr>
</table>
<asp:Literal ID="Literal1" runat="server" />
</form>
</body></html>
