<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.Force" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>考生登录</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
身份证号：<asp:TextBox ID="TbIdPort" runat="server" /><br />
密　　码：<asp:TextBox ID="TbPass" runat="server" TextMode="Password" /><br />
<asp:Button ID="BtnLogin" runat="server" Text="登录" />
<asp:Label ID="LbMsg" runat="server" ForeColor="Red" />
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
