<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.Gbook" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>留言板</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<div id="d" runat="server">
<asp:Label ID="LbNotice" runat="server" />
<h2><asp:Label ID="LbTitle" runat="server" Text="留言板" /></h2>
<asp:HyperLink ID="HlCkly" runat="server" NavigateUrl="Gbook.aspx">查看留言</asp:HyperLink>
<asp:HyperLink ID="HlWrite" runat="server" NavigateUrl="#WriteDiv">写留言</asp:HyperLink>
<div id="ViewDiv" runat="server">
	共 <asp:Label ID="LbGbNo" runat="server" /> 条留言
	<asp:Repeater ID="Repeater1" runat="server">
		<ItemTemplate><p><b><%# DataBinder.Eval(Container.DataItem, "问") %></b> — <%# DataBinder.Eval(Container.DataItem, "姓名") %><br /><%# DataBinder.Eval(Container.DataItem, "留言") %><br />回复：<%# DataBinder.Eval(Container.DataItem, "答") %></p></ItemTemplate>
	</asp:Repeater>
	<asp:Label ID="LbPage" runat="server" />
</div>
<div id="WriteDiv" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
昵称：<asp:TextBox ID="TbNc" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TbNc" ErrorMessage="请填写昵称" /><br />
联系方式：<asp:TextBox ID="TbLxfs" runat="server" /><br />
标题：<asp:TextBox ID="TbTitle" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TbTitle" ErrorMessage="请填写标题" /><br />
头像：<select id="selectHead" runat="server">
	<option value="1.gif">1</option>
	<option value="2.gif">2</option>
	<option value="3.gif">3</option>
</select><br />
内容：<asp:TextBox ID="TbNr" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TbNr" ErrorMessage="请填写内容" /><br />
<asp:CheckBox ID="CbQqh" runat="server" Text="悄悄话（只给管理员看）" /><br />
验证码：<asp:Label ID="LbYz1" runat="server" /><asp:Label ID="LbYz2" runat="server" /><br />
<asp:TextBox ID="tbyz" runat="server" /><br />
<asp:Button ID="BtnLiuYan" runat="server" Text="提交留言" />
</div>
</div>
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
