<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.admin.admin" %>
<html><head><title>管理员管理</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="LbDorralor1" runat="server" /> <asp:Label ID="LbDorralor2" runat="server" /> <asp:Label ID="LbDorralor3" runat="server" /> <asp:Label ID="LbDorralor4" runat="server" /> <asp:Label ID="LbDorralor5" runat="server" /><br />
<asp:Label ID="LbClass1" runat="server" /> <asp:Label ID="LbClass2" runat="server" /> <asp:Label ID="LbClass3" runat="server" /><br />
<asp:Label ID="LbRed" runat="server" ForeColor="Red" /><asp:Label ID="LbBlue" runat="server" ForeColor="Blue" /><asp:Label ID="LbGreen" runat="server" ForeColor="Green" /><asp:Label ID="LbAqua" runat="server" ForeColor="Aqua" />
<asp:LinkButton ID="LbtnAdd" runat="server" CausesValidation="false">添加管理员</asp:LinkButton>
<div id="AdminList" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="编号" ReadOnly="true" />
<asp:BoundColumn DataField="UserName" HeaderText="用户名" />
<asp:TemplateColumn HeaderText="密码"><ItemTemplate>******</ItemTemplate><EditItemTemplate><asp:TextBox ID="TbEditPass" runat="server" /></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="类型"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "UserType") %></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" HeaderText="编辑" />
<asp:ButtonColumn CommandName="Delete" Text="删除" HeaderText="删除" />
</Columns>
</asp:DataGrid>
</div>
<asp:Panel ID="Panel1" runat="server">
<asp:Label ID="Label1" runat="server" Text="用户名：" /><asp:TextBox ID="tbName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbName" ErrorMessage="请输入用户名" Display="None" /><br />
<asp:Label ID="Label2" runat="server" Text="密码：" /><asp:TextBox ID="tbPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbPass" ErrorMessage="请输入密码" Display="None" /><br />
<asp:Label ID="Label3" runat="server" Text="类型：" /><asp:DropDownList ID="tbType" runat="server">
<asp:ListItem Value="系统管理员">系统管理员</asp:ListItem>
<asp:ListItem Value="管理员">管理员</asp:ListItem>
<asp:ListItem Value="招生管理员">招生管理员</asp:ListItem>
<asp:ListItem Value="普通管理员">普通管理员</asp:ListItem>
<asp:ListItem Value="预报名管理员">预报名管理员</asp:ListItem>
<asp:ListItem Value="学校管理员">学校管理员</asp:ListItem>
<asp:ListItem Value="学校教师">学校教师</asp:ListItem>
<asp:ListItem Value="登陆员">登陆员</asp:ListItem>
<asp:ListItem Value="缴费专员">缴费专员</asp:ListItem>
<asp:ListItem Value="填表学生">填表学生</asp:ListItem>
<asp:ListItem Value="0">设置管理员</asp:ListItem>
<asp:ListItem Value="4">4</asp:ListItem>
<asp:ListItem Value="admin">admin</asp:ListItem>
<asp:ListItem Value="SuperAdmin">SuperAdmin</asp:ListItem>
<asp:ListItem Value="Admin">Admin</asp:ListItem>
<asp:ListItem Value="subadmin">subadmin</asp:ListItem>
<asp:ListItem Value="Supervise">Supervise</asp:ListItem>
<asp:ListItem Value="luru">luru</asp:ListItem>
<asp:ListItem Value="Man">Man</asp:ListItem>
<asp:ListItem Value="Women">Women</asp:ListItem>
<asp:ListItem Value="user">user</asp:ListItem>
</asp:DropDownList><br />
真实姓名：<asp:TextBox ID="TbRealName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TbRealName" ErrorMessage="请输入真实姓名" Display="None" /><br />
<asp:Label ID="Label4" runat="server" Text="E-mail：" /><asp:TextBox ID="tbEmail" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbEmail" ErrorMessage="E-mail格式不正确" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="None" /><br />
<asp:Label ID="Label5" runat="server" Text="QQ：" /><asp:TextBox ID="tbQQ" runat="server" /><br />
<asp:Label ID="Label6" runat="server" Text="电话：" /><asp:TextBox ID="tbTel" runat="server" /><br />
<asp:Button ID="btnOK" runat="server" Text="确定" />
<asp:Button ID="btnCancle" runat="server" Text="取消" CausesValidation="false" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
</asp:Panel>
</form>
</body></html>
