<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.Setup" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>系统设置</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
序列号：<asp:TextBox ID="TbSn" runat="server" />
<asp:Button ID="BtnTj" runat="server" Text="提交" />
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
