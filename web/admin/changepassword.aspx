<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.admin.changepassword" %>
<html><head><title>修改密码</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="LbDemoInfo" runat="server" ForeColor="Red" /><br />
<asp:Label ID="Label1" runat="server" Text="原密码：" /><asp:TextBox ID="TBOriginalPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TBOriginalPass" ErrorMessage="请输入原密码" /><br />
<asp:Label ID="Label2" runat="server" Text="新密码：" /><asp:TextBox ID="TBNew" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TBNew" ErrorMessage="请输入新密码" /><br />
<asp:Label ID="Label3" runat="server" Text="确认新密码：" /><asp:TextBox ID="TBConfirm" runat="server" TextMode="Password" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TBConfirm" ControlToCompare="TBNew" ErrorMessage="两次输入的新密码不一致" /><br />
<asp:Button ID="btnSubmit" runat="server" Text="修改" />
</form>
</body></html>
