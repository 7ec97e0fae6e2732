<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.SqlCmd" %>
<html><head><title>执行SQL命令</title></head>
<body>
<form id="Form1" runat="server">
SQL命令：<br />
<asp:TextBox ID="TbSqlStr" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /><br />
管理密码：<asp:TextBox ID="TbAdminPass" runat="server" TextMode="Password" />
<asp:Button ID="BtnCmdSql" runat="server" Text="执行" />
</form>
</body></html>
