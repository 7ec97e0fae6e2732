<%@ Page Language="C#" AutoEventWireup="false" ValidateRequest="false" Inherits="dorralor.administrator.QQ" %>
<html><head><title>QQ在线客服</title></head>
<body>
<form id="Form1" runat="server">
标题：<asp:TextBox ID="TbTitle" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TbTitle" ErrorMessage="请填写标题" /><br />
QQ号码（每行一个，注明 对话、座机 或 国际）：<br />
<asp:TextBox ID="TbQQNo" runat="server" TextMode="MultiLine" Rows="5" Columns="40" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TbQQNo" ErrorMessage="请填写QQ号码" /><br />
<asp:Button ID="BtnOK" runat="server" Text="生成" />
<asp:Button ID="BtnLoad" runat="server" Text="读取" OnClick="BtnLoad_Click" CausesValidation="false" />
<asp:Button ID="BtnDelJs" runat="server" Text="清空" CausesValidation="false" /><br />
调用代码：<br />
<asp:TextBox ID="TbJS" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />
预览：<asp:Label ID="LbInfo" runat="server" />
</form>
</body></html>
