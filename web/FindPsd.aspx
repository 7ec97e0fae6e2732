<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.FindPsd" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>找回密码</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
真实姓名：<asp:TextBox ID="TbName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TbName" ErrorMessage="请填写真实姓名" Text="*" /><br />
身份证号：<asp:TextBox ID="TbID" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TbID" ErrorMessage="请填写身份证号" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TbID" ValidationExpression="\d{17}[\dXx]|\d{15}" ErrorMessage="身份证号格式不正确" Text="*" /><br />
报名班级：<asp:DropDownList ID="DdlClass" runat="server" /><br />
新密码：<asp:TextBox ID="TbPad1" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TbPad1" ErrorMessage="请填写新密码" Text="*" /><br />
确认新密码：<asp:TextBox ID="TbPsd2" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TbPsd2" ErrorMessage="请再次填写新密码" Text="*" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TbPsd2" ControlToCompare="TbPad1" ErrorMessage="两次填写的密码不一致" Text="*" /><br />
<asp:Button ID="Button1" runat="server" Text="确认找回密码" />
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
