<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.DbEdit" %>
<html><head><title>执行SQL语句</title></head>
<body>
<form id="Form1" runat="server">
SQL语句：<br />
<asp:TextBox ID="TbSqlStr" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /><br />
<asp:Button ID="BtnCmdSql" runat="server" Text="执行" />
</form>
</body></html>
