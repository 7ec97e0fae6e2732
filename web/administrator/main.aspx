<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.main" %>
<html><head><title>后台首页</title></head>
<body>
<form id="Form1" runat="server">
<div id="GuanFangSysInfo" runat="server"></div>
<asp:Label ID="Label1" runat="server" />
管理员：<asp:Label ID="LbName" runat="server" /><br />
系统信息：<asp:Label ID="LbSysE" runat="server" /><br />
上次登录时间：<asp:Label ID="LbTime" runat="server" /><br />
上次登录地址：<asp:Label ID="LbUrl" runat="server" /><br />
<asp:HyperLink ID="HyClassText" runat="server" /><br />
<asp:Label ID="LbInfo" runat="server" /><br />
<asp:HyperLink ID="Hl" runat="server" />
</form>
</body></html>
