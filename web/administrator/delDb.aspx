<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.delDb" %>
<html><head><title>数据回收</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="Label1" runat="server" Text="清空数据（不可恢复，操作前请先备份数据库）" /><br />
<asp:Label ID="LbDorralor" runat="server" /> <asp:Button ID="Button1" runat="server" Text="清空报名信息" /><br />
<asp:Button ID="Button2" runat="server" Text="清空招生简章" /><br />
<asp:Label ID="LbClass" runat="server" /> <asp:Button ID="Button5" runat="server" Text="清空学校分类" /><br />
<asp:Button ID="Button6" runat="server" Text="清空学校简介" />
</form>
</body></html>
