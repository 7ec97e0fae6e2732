<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.InPutExcel" %>
<html><head><title>导入Excel</title></head>
<body>
<form id="Form1" runat="server">
Excel文件路径：<asp:TextBox ID="FileExcelPath" runat="server" Columns="60" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="FileExcelPath" ErrorMessage="请输入文件路径" EnableClientScript="false" /><br />
工作表名称：<asp:TextBox ID="TbSheetName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TbSheetName" ErrorMessage="请输入工作表名称" EnableClientScript="false" /><br />
<asp:Button ID="BtnView" runat="server" Text="预览" />
<asp:Button ID="BtlInDB" runat="server" Text="导入数据库" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="true" />
</form>
</body></html>
