<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.admin.dbmanage" %>
<html><head><title>数据库备份与恢复</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<asp:Label ID="lbName" runat="server" />
备份文件名：<asp:TextBox ID="TextBox1" runat="server" />.mdb
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入备份文件名" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox1" ValidationExpression="[\w\u4e00-\u9fa5\-]+" ErrorMessage="文件名只能由字母、数字、汉字、下划线组成" /><br />
<asp:Button ID="btnBackup" runat="server" Text="备份数据库" />
<asp:Button ID="BtnDown" runat="server" Text="备份并下载到本地" /><br />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="FileName" HeaderText="备份文件" />
<asp:BoundColumn DataField="FileCTime" HeaderText="备份时间" />
<asp:ButtonColumn CommandName="delete" Text="删除" HeaderText="删除" CausesValidation="false" />
<asp:ButtonColumn CommandName="backup" Text="恢复" HeaderText="恢复" CausesValidation="false" />
<asp:ButtonColumn CommandName="Download" Text="下载" HeaderText="下载" CausesValidation="false" />
</Columns>
</asp:DataGrid>
上传数据库（.mdb）：<input id="File1" type="file" runat="server" />
<asp:Button ID="BtnUp" runat="server" Text="上传并恢复" CausesValidation="false" />
</form>
</body></html>
