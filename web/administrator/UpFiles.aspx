<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.UpFiles" %>
<html><head><title>下载文件管理</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
目录：<asp:DropDownList ID="DdlPath" runat="server" AutoPostBack="true">
<asp:ListItem Value="files">文件</asp:ListItem>
<asp:ListItem Value="images">图片</asp:ListItem>
</asp:DropDownList><br />
上传文件：<input name="FileFrom" type="file" />
<asp:Button ID="BtnUpLoad" runat="server" Text="上传" /><br />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="Name" HeaderText="文件名" />
<asp:BoundColumn DataField="Name" Visible="false" />
<asp:BoundColumn DataField="url" HeaderText="路径" />
<asp:BoundColumn DataField="ShowName" HeaderText="类型" />
<asp:BoundColumn DataField="size" HeaderText="大小" />
<asp:BoundColumn DataField="CreationTime" HeaderText="上传时间" />
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckItem" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="删除" HeaderText="删除" />
</Columns>
</asp:DataGrid>
<asp:Button ID="BtnDels" runat="server" Text="删除选中" />
<asp:TextBox ID="TextBox1" runat="server" Visible="false" />
<asp:Button ID="Button1" runat="server" Text="刷新" />
</form>
</body></html>
