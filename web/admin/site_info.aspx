<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.admin.site_info" ValidateRequest="false" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="dorralor" %>
<html><head><title>网站设置</title></head>
<body>
<form id="Form1" runat="server">
<div><a href="site_info.aspx?ot=0">网站基本信息</a> | <a href="site_info.aspx?ot=1">系统设置</a> | <a href="site_info.aspx?ot=2">支付设置</a></div>
<asp:Label ID="lbMessage" runat="server" />
<div id="print" runat="server"></div>
<div id="DivSite" runat="server">
网站名称：<asp:TextBox ID="tbSite_name" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbSite_name" ErrorMessage="请填写网站名称" /><br />
网站Banner：<asp:TextBox ID="tbbanner" runat="server" /><br />
电子邮件：<asp:TextBox ID="tbemail" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbemail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" /><br />
版权信息：<asp:TextBox ID="FtbCopyRight" runat="server" TextMode="MultiLine" /><br />
关键字：<asp:TextBox ID="tbMeta" runat="server" /><br />
网址：<asp:TextBox ID="tbUrl" runat="server" /><br />
QQ：<asp:TextBox ID="tbQq" runat="server" /><br />
电话：<asp:TextBox ID="TbTel" runat="server" /><br />
地址：<asp:TextBox ID="TbAdress" runat="server" /><br />
<asp:Button ID="btOK" runat="server" Text="保存" />
</div>
<div id="DivSys" runat="server">
报名开关：<asp:DropDownList ID="CbUnlockSignUp" runat="server"><asp:ListItem Value="True">开放</asp:ListItem><asp:ListItem Value="False">关闭</asp:ListItem></asp:DropDownList><br />
关闭提示：<asp:TextBox ID="TbCloseInfo" runat="server" TextMode="MultiLine" /><br />
首页地址：<asp:TextBox ID="TbIndexUrl" runat="server" /><br />
公告：<asp:TextBox ID="TbNotice" runat="server" TextMode="MultiLine" /><br />
邮件通知：<asp:DropDownList ID="CbEmail" runat="server"><asp:ListItem Value="True">使用</asp:ListItem><asp:ListItem Value="False">不使用</asp:ListItem></asp:DropDownList><br />
视频：<asp:DropDownList ID="CbKinescope" runat="server"><asp:ListItem Value="True">有</asp:ListItem><asp:ListItem Value="False">无</asp:ListItem></asp:DropDownList><br />
报名须知：<asp:TextBox ID="tbSingnUpInfo" runat="server" TextMode="MultiLine" /><br />
默认省份：<asp:DropDownList ID="ddPro" runat="server" AutoPostBack="true" />
城市：<asp:DropDownList ID="ddCity" runat="server" /><br />
<asp:DropDownList ID="DropDownList1" runat="server" />
报名协议：<FTB:FreeTextBox ID="TbXy_Content" runat="server" /><br />
注册说明：<asp:TextBox ID="tbDorralorText" runat="server" TextMode="MultiLine" /><br />
选择专业说明：<asp:TextBox ID="tbClassText" runat="server" TextMode="MultiLine" /><br />
Cookies名称：<asp:TextBox ID="TbCookieName" runat="server" /><br />
<asp:Button ID="BtnOk2" runat="server" Text="保存" />
</div>
<div id="DivPay" runat="server">
支付方式：<asp:DropDownList ID="DdlPayType" runat="server" /> <asp:Label ID="LbPayDemoInfo" runat="server" /><br />
网银账号：<asp:TextBox ID="TbWangYinAccounts" runat="server" /><br />
网银MD5密钥：<asp:TextBox ID="TbWangYinMd5" runat="server" /><br />
财付通账号：<asp:TextBox ID="TbCftAccounts" runat="server" /><br />
财付通MD5密钥：<asp:TextBox ID="TbCftMd5" runat="server" /><br />
支付说明：<asp:TextBox ID="TbZfInfo" runat="server" TextMode="MultiLine" /><br />
<asp:CheckBox ID="CbIsShenhe" runat="server" Text="需要审核" /><br />
<asp:Button ID="BtnSign" runat="server" Text="保存" />
</div>
</form>
</body></html>
