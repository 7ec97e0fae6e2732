<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.Setup" %>
<html><head><title>系统设置</title></head>
<body>
<form id="Form1" runat="server">
序列号：<asp:TextBox ID="TbSn" runat="server" />
<asp:Button ID="BtnTj" runat="server" Text="提交" />
</form>
</body></html>
