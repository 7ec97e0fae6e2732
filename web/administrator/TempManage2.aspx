<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.TempManage2" %>
<html><head><title>登记表模板管理</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="TempManage2.aspx">登记表模板列表</a> | <a href="TempManage2.aspx?option=ADD">添加登记表模板</a></p>

<div id="tempListDIV" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:BoundColumn DataField="ds_id" HeaderText="模板ID" />
		<asp:BoundColumn DataField="ds_tmpname" HeaderText="模板名称" />
		<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="删除" />
		<asp:ButtonColumn ButtonType="PushButton" CommandName="Edit" Text="编辑" />
	</Columns>
</asp:DataGrid>
</div>

<div id="tempEditDIV" runat="server">
<h3><asp:Label ID="LbTmpName" runat="server" /></h3>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False" />
<p><asp:Button ID="BtnAdd" runat="server" Text="添加" /> <asp:Button ID="BtnEdit" runat="server" Text="修改" /> <asp:Button ID="BtnCacel" runat="server" Text="返回" CausesValidation="False" /> <asp:Button ID="BtnCheck" runat="server" Text="检查" CausesValidation="False" /></p>
<p>复制模板：<asp:DropDownList ID="DDlTempOut" runat="server" /> <asp:Button ID="BtnLoadTmp" runat="server" Text="载入" CausesValidation="False" /></p>
<table>
	<tr><td>模板名称：</td><td colspan="6"><asp:TextBox ID="TbTmpName" runat="server" />
		<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TbTmpName" ErrorMessage="请填写模板名称" Display="None" /></td></tr>
	<tr><td>显示名称：</td><td colspan="6"><asp:TextBox ID="TbName" runat="server" /></td></tr>
	<tr><td>模板ID：</td><td colspan="6"><asp:TextBox ID="TbID" runat="server" /></td></tr>
	<tr><td>照片：</td><td colspan="6"><asp:TextBox ID="TbPic" runat="server" /></td></tr>
	<tr><td>密码：</td><td colspan="6"><asp:TextBox ID="TbPsd" runat="server" /></td></tr>
	<tr><td>所在城市：</td><td colspan="6"><asp:TextBox ID="TbCity" runat="server" /></td></tr>
	<tr><td>电子邮件：</td><td colspan="6"><asp:TextBox ID="TbEmail" runat="server" /></td></tr>
	<tr><td>手机：</td><td colspan="6"><asp:TextBox ID="TbMobie" runat="server" /></td></tr>
	<tr><td>QQ：</td><td colspan="6"><asp:TextBox ID="TbQq" runat="server" /></td></tr>
	<tr><td>电话：</td><td colspan="6"><asp:TextBox ID="TbTel" runat="server" /></td></tr>
	<tr><td>最终确定：</td><td colspan="6"><asp:DropDownList ID="DdlIsFinal" runat="server"><asp:ListItem>否</asp:ListItem><asp:ListItem>是</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td></td><td>显示项</td><td>类型</td><td>必填</td><td>显示</td><td>默认值</td><td>提示</td><td>菜单内容(#分隔)</td></tr>
	<tr><td>表单1</td><td><asp:TextBox ID="Form1A" runat="server" /></td>
		<td><asp:DropDownList ID="Form1B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form1C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form1D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form1E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form1F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form1G" runat="server" Text="无" /></td></tr>
	<tr><td>表单2</td><td><asp:TextBox ID="Form2A" runat="server" /></td>
		<td><asp:DropDownList ID="Form2B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form2C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form2D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form2E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form2F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form2G" runat="server" Text="无" /></td></tr>
	<tr><td>表单3</td><td><asp:TextBox ID="Form3A" runat="server" /></td>
		<td><asp:DropDownList ID="Form3B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form3C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form3D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form3E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form3F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form3G" runat="server" Text="无" /></td></tr>
	<tr><td>表单4</td><td><asp:TextBox ID="Form4A" runat="server" /></td>
		<td><asp:DropDownList ID="Form4B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form4C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form4D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form4E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form4F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form4G" runat="server" Text="无" /></td></tr>
	<tr><td>表单5</td><td><asp:TextBox ID="Form5A" runat="server" /></td>
		<td><asp:DropDownList ID="Form5B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form5C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form5D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form5E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form5F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form5G" runat="server" Text="无" /></td></tr>
	<tr><td>表单6</td><td><asp:TextBox ID="Form6A" runat="server" /></td>
		<td><asp:DropDownList ID="Form6B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form6C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form6D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form6E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form6F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form6G" runat="server" Text="无" /></td></tr>
	<tr><td>表单7</td><td><asp:TextBox ID="Form7A" runat="server" /></td>
		<td><asp:DropDownList ID="Form7B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form7C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form7D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form7E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form7F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form7G" runat="server" Text="无" /></td></tr>
	<tr><td>表单8</td><td><asp:TextBox ID="Form8A" runat="server" /></td>
		<td><asp:DropDownList ID="Form8B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form8C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form8D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form8E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form8F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form8G" runat="server" Text="无" /></td></tr>
	<tr><td>表单9</td><td><asp:TextBox ID="Form9A" runat="server" /></td>
		<td><asp:DropDownList ID="Form9B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form9C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form9D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form9E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form9F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form9G" runat="server" Text="无" /></td></tr>
	<tr><td>表单10</td><td><asp:TextBox ID="Form10A" runat="server" /></td>
		<td><asp:DropDownList ID="Form10B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form10C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form10D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form10E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form10F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form10G" runat="server" Text="无" /></td></tr>
	<tr><td>表单11</td><td><asp:TextBox ID="Form11A" runat="server" /></td>
		<td><asp:DropDownList ID="Form11B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form11C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form11D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form11E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form11F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form11G" runat="server" Text="无" /></td></tr>
	<tr><td>表单12</td><td><asp:TextBox ID="Form12A" runat="server" /></td>
		<td><asp:DropDownList ID="Form12B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form12C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form12D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form12E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form12F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form12G" runat="server" Text="无" /></td></tr>
	<tr><td>表单13</td><td><asp:TextBox ID="Form13A" runat="server" /></td>
		<td><asp:DropDownList ID="Form13B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form13C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form13D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form13E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form13F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form13G" runat="server" Text="无" /></td></tr>
	<tr><td>表单14</td><td><asp:TextBox ID="Form14A" runat="server" /></td>
		<td><asp:DropDownList ID="Form14B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form14C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form14D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form14E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form14F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form14G" runat="server" Text="无" /></td></tr>
	<tr><td>表单15</td><td><asp:TextBox ID="Form15A" runat="server" /></td>
		<td><asp:DropDownList ID="Form15B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form15C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form15D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form15E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form15F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form15G" runat="server" Text="无" /></td></tr>
	<tr><td>表单16</td><td><asp:TextBox ID="Form16A" runat="server" /></td>
		<td><asp:DropDownList ID="Form16B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form16C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form16D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form16E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form16F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form16G" runat="server" Text="无" /></td></tr>
	<tr><td>表单17</td><td><asp:TextBox ID="Form17A" runat="server" /></td>
		<td><asp:DropDownList ID="Form17B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form17C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form17D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form17E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form17F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form17G" runat="server" Text="无" /></td></tr>
	<tr><td>表单18</td><td><asp:TextBox ID="Form18A" runat="server" /></td>
		<td><asp:DropDownList ID="Form18B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form18C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form18D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form18E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form18F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form18G" runat="server" Text="无" /></td></tr>
	<tr><td>表单19</td><td><asp:TextBox ID="Form19A" runat="server" /></td>
		<td><asp:DropDownList ID="Form19B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form19C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form19D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form19E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form19F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form19G" runat="server" Text="无" /></td></tr>
	<tr><td>表单20</td><td><asp:TextBox ID="Form20A" runat="server" /></td>
		<td><asp:DropDownList ID="Form20B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form20C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form20D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form20E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form20F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form20G" runat="server" Text="无" /></td></tr>
	<tr><td>表单21</td><td><asp:TextBox ID="Form21A" runat="server" /></td>
		<td><asp:DropDownList ID="Form21B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form21C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form21D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form21E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form21F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form21G" runat="server" Text="无" /></td></tr>
	<tr><td>表单22</td><td><asp:TextBox ID="Form22A" runat="server" /></td>
		<td><asp:DropDownList ID="Form22B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form22C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form22D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form22E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form22F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form22G" runat="server" Text="无" /></td></tr>
	<tr><td>表单23</td><td><asp:TextBox ID="Form23A" runat="server" /></td>
		<td><asp:DropDownList ID="Form23B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form23C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form23D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form23E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form23F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form23G" runat="server" Text="无" /></td></tr>
	<tr><td>表单24</td><td><asp:TextBox ID="Form24A" runat="server" /></td>
		<td><asp:DropDownList ID="Form24B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form24C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form24D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form24E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form24F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form24G" runat="server" Text="无" /></td></tr>
	<tr><td>表单25</td><td><asp:TextBox ID="Form25A" runat="server" /></td>
		<td><asp:DropDownList ID="Form25B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form25C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form25D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form25E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form25F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form25G" runat="server" Text="无" /></td></tr>
	<tr><td>表单26</td><td><asp:TextBox ID="Form26A" runat="server" /></td>
		<td><asp:DropDownList ID="Form26B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form26C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form26D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form26E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form26F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form26G" runat="server" Text="无" /></td></tr>
	<tr><td>表单27</td><td><asp:TextBox ID="Form27A" runat="server" /></td>
		<td><asp:DropDownList ID="Form27B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form27C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form27D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form27E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form27F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form27G" runat="server" Text="无" /></td></tr>
	<tr><td>表单28</td><td><asp:TextBox ID="Form28A" runat="server" /></td>
		<td><asp:DropDownList ID="Form28B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form28C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form28D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form28E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form28F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form28G" runat="server" Text="无" /></td></tr>
	<tr><td>表单29</td><td><asp:TextBox ID="Form29A" runat="server" /></td>
		<td><asp:DropDownList ID="Form29B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form29C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form29D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form29E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form29F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form29G" runat="server" Text="无" /></td></tr>
	<tr><td>表单30</td><td><asp:TextBox ID="Form30A" runat="server" /></td>
		<td><asp:DropDownList ID="Form30B" runat="server"><asp:ListItem>文本框</asp:ListItem><asp:ListItem>文本域</asp:ListItem><asp:ListItem>下拉框</asp:ListItem><asp:ListItem>复选框</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form30C" runat="server"><asp:ListItem>选填</asp:ListItem><asp:ListItem>必填</asp:ListItem></asp:DropDownList></td>
		<td><asp:DropDownList ID="Form30D" runat="server"><asp:ListItem>显示</asp:ListItem><asp:ListItem>隐藏</asp:ListItem></asp:DropDownList></td>
		<td><asp:TextBox ID="Form30E" runat="server" Text="无" /></td><td><asp:TextBox ID="Form30F" runat="server" Text="无" /></td><td><asp:TextBox ID="Form30G" runat="server" Text="无" /></td></tr>
</table>
<p><asp:Button ID="BtnAdd2" runat="server" Text="添加" /> <asp:Button ID="BtnEdit2" runat="server" Text="修改" /> <asp:Button ID="BtnCecal2" runat="server" Text="返回" CausesValidation="False" /></p>
</div>
</form>
</body></html>
