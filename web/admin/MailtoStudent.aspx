<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.admin.MailtoStudent" %>
<html><head><title>给学生发邮件</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
班级：<asp:DropDownList ID="DdlClass" runat="server" />
学生：<asp:DropDownList ID="DdlUserType" runat="server">
<asp:ListItem Value="1">全部学生</asp:ListItem>
<asp:ListItem Value="2">在读学生</asp:ListItem>
<asp:ListItem Value="3">毕业学生</asp:ListItem>
</asp:DropDownList>
管理员：<asp:DropDownList ID="DdlAdmin" runat="server">
<asp:ListItem Value="0">不发给管理员</asp:ListItem>
<asp:ListItem Value="1">全部管理员</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="BtnGetemail" runat="server" Text="取得邮件地址" CausesValidation="false" />
<asp:Button ID="BtnQk" runat="server" Text="清空" CausesValidation="false" /><br />
<asp:DropDownList ID="DropDownList1" runat="server" Visible="false" />
<asp:Label ID="Label1" runat="server" />
发件人：<asp:TextBox ID="txtFrom" runat="server" /><br />
收件人：<asp:TextBox ID="txtTo" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /><br />
主　题：<asp:TextBox ID="txtSubject" runat="server" Columns="80" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSubject" ErrorMessage="请填写邮件主题" /><br />
内　容：<asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="10" Columns="80" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtBody" ErrorMessage="请填写邮件内容" /><br />
附　件：<input id="File1" type="file" runat="server" /><br />
<asp:Button ID="btnSend" runat="server" Text="发送" />
</form>
</body></html>
