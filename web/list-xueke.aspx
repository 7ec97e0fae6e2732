<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.list_xueke" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<%@ Register TagPrefix="uc1" TagName="meta" Src="admin_Right_meta.ascx" %>
<html><head><title>报考科目</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<uc1:meta ID="mt" runat="server" />
<div><asp:Label ID="LbNotice" runat="server" /></div>
<div id="d" runat="server">
<asp:Label ID="lb_power" runat="server" />
<asp:Label ID="LbInfo" runat="server" />
报名时间：<asp:Label ID="lblStartTime" runat="server" /> 至 <asp:Label ID="lblEndTime" runat="server" /><br />
<div id="DivZsrs" runat="server">已报人数：<asp:Label ID="LbNumed" runat="server" /></div>
<div id="DivXgfy" runat="server">相关费用：<asp:Label ID="LbXgfy" runat="server" /></div>
<div id="DivKxsj" runat="server">开学时间：<asp:Label ID="LbKxsj" runat="server" /></div>
<div id="DivXxzq" runat="server">学习周期：<asp:Label ID="LbXxzq" runat="server" /></div>
<asp:Label ID="LiterSubjectInfo" runat="server" />
<asp:Label ID="lbXk" runat="server" />
<asp:Button ID="tbSubmit" runat="server" Text="提交" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="返回" />
</div>
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
