<%@ Page Language="C#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<html><head><title>导航</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<div>
<a href="DorraLor.aspx" target="mainFrame">报名协议</a>
<a href="list-xueke.aspx" target="mainFrame">报考科目</a>
<a href="admin/adminlogin.aspx" target="_top">管理登录</a>
</div>
</form>
</body></html>
