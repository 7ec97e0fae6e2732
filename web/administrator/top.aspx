<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.top" %>
<html><head><title>后台管理系统</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="LbSysName" runat="server" />
当前用户：<asp:Label ID="LbAdminName" runat="server" />
角色：<asp:Label ID="LbAdminRole" runat="server" />
<a href="main.aspx" target="mainFrame">后台首页</a>
<a href="../admin/changepassword.aspx" target="mainFrame">修改密码</a>
<a href="../admin/out.aspx" target="_top">退出</a>
</form>
</body></html>
