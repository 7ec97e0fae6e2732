<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.admin.sys_unlock" %>
<html><head><title>系统注册信息设置</title></head>
<body>
<form id="Form1" runat="server">
部门名称：<asp:TextBox ID="tbDeName" runat="server" /><br />
联系电话：<asp:TextBox ID="tbPhone" runat="server" />
<asp:RequiredFieldValidator ID="RfvTel" runat="server" ControlToValidate="tbPhone" ErrorMessage="请填写联系电话" /><br />
电子邮件：<asp:TextBox ID="tbEmail" runat="server" />
<asp:RequiredFieldValidator ID="RfvEmail" runat="server" ControlToValidate="tbEmail" ErrorMessage="请填写电子邮件" />
<asp:RegularExpressionValidator ID="RevEmail" runat="server" ControlToValidate="tbEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" /><br />
联系地址：<asp:TextBox ID="tbAddress" runat="server" /><br />
序列号：<asp:TextBox ID="tbSN" runat="server" /><br />
<asp:Button ID="btnSubmit" runat="server" Text="修改" />
<asp:Button ID="BtnGm" runat="server" Text="超级管理员模式" CausesValidation="false" />
<asp:Button ID="BtnBack" runat="server" Text="返回登录" CausesValidation="false" />
</form>
</body></html>
