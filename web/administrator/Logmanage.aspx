<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.Logmanage" %>
<html><head><title>管理日志</title></head>
<body>
<form id="Form1" runat="server">
从 <asp:TextBox ID="TbStartTime" runat="server" /> 到 <asp:TextBox ID="TbEndTime" runat="server" />
<asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="TbEndTime" ControlToCompare="TbStartTime" Operator="GreaterThan" Type="Date" ErrorMessage="结束日期应晚于开始日期" />
类别：<asp:DropDownList ID="DdlSort" runat="server">
<asp:ListItem>全部</asp:ListItem>
<asp:ListItem>System</asp:ListItem>
<asp:ListItem>NO</asp:ListItem>
<asp:ListItem>数据库备份</asp:ListItem>
<asp:ListItem>数据库恢复</asp:ListItem>
<asp:ListItem>数据库删除</asp:ListItem>
<asp:ListItem>删除管理日志</asp:ListItem>
<asp:ListItem>管理员退出</asp:ListItem>
<asp:ListItem>系统事件</asp:ListItem>
<asp:ListItem>系统设置</asp:ListItem>
<asp:ListItem>留言管理</asp:ListItem>
<asp:ListItem>学生信息管理</asp:ListItem>
<asp:ListItem>登记表管理</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="BtnFind" runat="server" Text="查询" />
<div id="AdminList" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="删除" HeaderText="删除" />
<asp:BoundColumn DataField="LogTime" HeaderText="日志" />
<asp:BoundColumn DataField="LogUser" HeaderText="用户" />
<asp:BoundColumn DataField="LogCmd" HeaderText="操作" />
<asp:BoundColumn DataField="LogType" HeaderText="类别" />
<asp:BoundColumn DataField="LogTarget" HeaderText="内容" />
<asp:BoundColumn DataField="LogSuccess" HeaderText="结果" />
<asp:BoundColumn DataField="LogTime" HeaderText="时间" />
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="DelCheck" runat="server" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</div>
<asp:Button ID="BtnDelSelected" runat="server" Text="删除选中" />
<asp:Button ID="BtnDelAll" runat="server" Text="删除一周前的日志" />
</form>
</body></html>
