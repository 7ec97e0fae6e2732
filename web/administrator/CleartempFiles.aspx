<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.CleartempFiles" %>
<html><head><title>清理临时文件</title></head>
<body>
<form id="Form1" runat="server">
临时文件夹 Temp：<asp:Label ID="Label1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="清空" /><br />
临时文件夹 sh/honor/Temp：<asp:Label ID="Label2" runat="server" />
<asp:Button ID="Button2" runat="server" Text="清空" />
</form>
</body></html>
