<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.UserCenter" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>考生登录</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<div id="d" runat="server"><asp:Label ID="LbTitle" runat="server" Text="考生中心" /> <asp:Label ID="LbNotice" runat="server" /></div>
<div id="UserLoginDiv" runat="server">
<asp:Label ID="LbDorralorText" runat="server" /><br />
身份证号：<asp:TextBox ID="TbName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TbName" ErrorMessage="请填写身份证号" Text="*" /><br />
密　　码：<asp:TextBox ID="TbPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TbPass" ErrorMessage="请填写密码" Text="*" /><br />
<asp:Label ID="LbClassText" runat="server" /><asp:DropDownList ID="DdlClass" runat="server" /><br />
验证码：<asp:Label ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="Tb_check" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="Tb_check" ErrorMessage="请填写验证码" Text="*" /><br />
<asp:Button ID="BtnLogin" runat="server" Text="登录" />
<asp:HyperLink ID="HpFindPsd" runat="server" NavigateUrl="FindPsd.aspx" Text="找回密码" />
</div>
<div id="UserLoginSuccessDiv" runat="server">
欢迎您，<asp:Label ID="LbUserName" runat="server" /> <asp:Label ID="LbInfo" runat="server" /><br />
<asp:HyperLink ID="HlDy" runat="server" NavigateUrl="PrintStuCard.aspx" Text="打印准考证" />
<asp:HyperLink ID="HlKs" runat="server" NavigateUrl="UserQ.aspx" Text="查看报名信息" />
<asp:HyperLink ID="HlMm" runat="server" NavigateUrl="usergroup/UserInfoEdit.aspx" Text="修改密码" />
<asp:LinkButton ID="LbtnLoginOut" runat="server" Text="退出登录" CausesValidation="false" />
</div>
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
