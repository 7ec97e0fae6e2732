<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.admin.adminlogin" %>
<html><head><title>管理员登录</title></head>
<body>
<form id="Form1" runat="server">
用户名：<asp:TextBox ID="tbName" runat="server" /><br />
密　码：<asp:TextBox ID="tbPass" runat="server" TextMode="Password" /><br />
<asp:Button ID="btnLogin" runat="server" Text="登录" />
<asp:Label ID="LbMsg" runat="server" ForeColor="Red" />
</form>
</body></html>
