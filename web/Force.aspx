<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.Force" %>
<html><head><title>考生登录</title></head>
<body>
<form id="Form1" runat="server">
身份证号：<asp:TextBox ID="TbIdPort" runat="server" /><br />
密　　码：<asp:TextBox ID="TbPass" runat="server" TextMode="Password" /><br />
<asp:Button ID="BtnLogin" runat="server" Text="登录" />
<asp:Label ID="LbMsg" runat="server" ForeColor="Red" />
</form>
</body></html>
