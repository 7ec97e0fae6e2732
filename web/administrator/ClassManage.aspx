<%@ Page Language="C#" AutoEventWireup="false" ValidateRequest="false" Inherits="dorralor.administrator.ClassManage" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="dorralor" %>
<html><head><title>报名类别管理</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="ClassManage.aspx"><asp:Label ID="LbClass1" runat="server" />列表</a> |
<a href="ClassManage.aspx?m=add">添加<asp:Label ID="LbClass2" runat="server" /></a> |
<a href="ClassManage.aspx?m=sc">生成报名网址</a></p>

<table id="TbClassList" runat="server"><tr><td>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:BoundColumn DataField="Classid" HeaderText="编号" />
		<asp:BoundColumn DataField="classname" HeaderText="类别名称" />
		<asp:BoundColumn DataField="AdminPageSize" HeaderText="输入模版" />
		<asp:BoundColumn DataField="StartTime" HeaderText="开始时间" />
		<asp:BoundColumn DataField="EndTime" HeaderText="状态" />
		<asp:BoundColumn DataField="AdminUsers" HeaderText="管理员" />
		<asp:ButtonColumn ButtonType="PushButton" CommandName="edit" Text="编辑" />
		<asp:ButtonColumn ButtonType="PushButton" CommandName="delete" Text="删除" />
	</Columns>
</asp:DataGrid>
</td></tr></table>

<table id="TbClassEdit" runat="server">
	<tr><td><asp:Label ID="LbClass3" runat="server" />名称：</td><td><asp:TextBox ID="TbClassName" runat="server" />
		<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TbClassName" ErrorMessage="请填写名称" Display="None" /></td></tr>
	<tr><td>排序：</td><td><asp:TextBox ID="TbChannelOrder" runat="server" Text="0" />
		<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TbChannelOrder" ErrorMessage="请填写排序" Display="None" /></td></tr>
	<tr><td>输入模版：</td><td><asp:DropDownList ID="DdlTempID" runat="server" AutoPostBack="True" />
		可用字段：<asp:Label ID="LbTemp" runat="server" /></td></tr>
	<tr><td>开始时间：</td><td><asp:TextBox ID="TbStartTime" runat="server" /></td></tr>
	<tr><td>截至时间：</td><td><asp:TextBox ID="TbEndTime" runat="server" /></td></tr>
	<tr><td>收费编号：</td><td><asp:TextBox ID="TbClassMoneyNo" runat="server" /></td></tr>
	<tr><td><asp:Label ID="LbDorralorText1" runat="server" />说明：</td><td><asp:TextBox ID="TbInfoRemark" runat="server" TextMode="MultiLine" /></td></tr>
	<tr><td>前台每页条数：</td><td><asp:TextBox ID="TbUserPageSize" runat="server" Text="20" />
		<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="TbUserPageSize" Type="Integer" MinimumValue="1" MaximumValue="1000" ErrorMessage="前台每页条数请填写数字" Display="None" /></td></tr>
	<tr><td>后台每页条数：</td><td><asp:TextBox ID="TbAdminPageSize" runat="server" Text="20" />
		<asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="TbAdminPageSize" Type="Integer" MinimumValue="1" MaximumValue="1000" ErrorMessage="后台每页条数请填写数字" Display="None" /></td></tr>
	<tr><td>负责<asp:Label ID="LbClass4" runat="server" />的管理员：</td><td><asp:CheckBoxList ID="CblAdmin" runat="server" /></td></tr>
	<tr><td><asp:LinkButton ID="LbSjdcmbEdt" runat="server" CausesValidation="False">数据导出模板</asp:LinkButton>：</td><td><asp:TextBox ID="tbCardTemp1" runat="server" TextMode="MultiLine" /></td></tr>
	<tr><td><asp:LinkButton ID="LbXsdymbEdt" runat="server" CausesValidation="False">学生打印模板</asp:LinkButton>：</td><td><asp:TextBox ID="tbCardTemp2" runat="server" TextMode="MultiLine" /></td></tr>
	<tr><td colspan="2">
		<asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False" />
		<asp:Button ID="BtnInsert" runat="server" Text="添加" />
		<asp:Button ID="BtnUpdate" runat="server" Text="修改" />
		<asp:Button ID="BtnBack" runat="server" Text="返回" CausesValidation="False" /></td></tr>
</table>

<div id="apDiv1" runat="server">
	<FTB:FreeTextBox ID="FtbCardTemp" runat="server" /><br />
	<asp:Button ID="BtnHtmlEdterOk1" runat="server" Text="确定" CausesValidation="False" />
	<asp:Button ID="BtnHtmlEdterOk2" runat="server" Text="确定" CausesValidation="False" />
	<asp:Button ID="Button3" runat="server" Text="取消" CausesValidation="False" />
</div>

<div id="shengcheng" runat="server">
	<asp:Button ID="Button1" runat="server" Text="生成报名网址" CausesValidation="False" /><br />
	<asp:TextBox ID="TbLinks" runat="server" TextMode="MultiLine" /><br />
	<asp:Literal ID="Literal1" runat="server" />
</div>
</form>
</body></html>
