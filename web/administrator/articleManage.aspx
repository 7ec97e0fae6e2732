<%@ Page Language="C#" AutoEventWireup="false" ValidateRequest="false" Inherits="dorralor.administrator.ArticleManage" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="dorralor" %>
<html><head><title>文章管理</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
文章类别：<asp:DropDownList ID="DdlArticleSort" runat="server" AutoPostBack="True" />
<asp:LinkButton ID="LbtnAddNews" runat="server" CausesValidation="False">添加文章</asp:LinkButton>
<div id="NewListDiv" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="ItemChecked" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="Article_ID" HeaderText="ID" />
		<asp:BoundColumn DataField="Article_Title" HeaderText="标题" />
		<asp:BoundColumn DataField="Article_Author" HeaderText="作者" />
		<asp:BoundColumn DataField="Article_Time" HeaderText="时间" />
		<asp:ButtonColumn CommandName="edit" Text="编辑" HeaderText="编辑" CausesValidation="False" />
		<asp:ButtonColumn CommandName="del" Text="删除" HeaderText="删除" CausesValidation="False" />
		<asp:BoundColumn DataField="Article_IsLock" HeaderText="锁定" />
	</Columns>
	<PagerStyle Mode="NumericPages" />
</asp:DataGrid>
<asp:Button ID="BtnDelCmd" runat="server" Text="删除选中的文章" CausesValidation="False" />
</div>
<div id="SeeGbook" runat="server">
<asp:Label ID="LbAID" runat="server" Visible="False" />
标题：<asp:TextBox ID="TbArticle_Title" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TbArticle_Title" ErrorMessage="请填写标题" /><br />
作者：<asp:TextBox ID="TbArticle_Author" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TbArticle_Author" ErrorMessage="请填写作者" /><br />
链接：<asp:TextBox ID="TbArticle_Link" runat="server" /><br />
类别：<asp:DropDownList ID="DdlAlst" runat="server" /><br />
<asp:CheckBox ID="CbIsLock" runat="server" Text="锁定" /><br />
内容：<FTB:FreeTextBox ID="TbArticle_Content" runat="server" /><br />
图片：<input type="file" id="upFilePic" runat="server" />
<asp:Button ID="BtnUppic" runat="server" Text="上传图片" CausesValidation="False" />
（不超过 <asp:Label ID="LbZjzSize" runat="server" Text="500" />K）<br />
<asp:Button ID="BtnAdd" runat="server" Text="添加" />
<asp:Button ID="BtnEdit" runat="server" Text="修改" />
<asp:Button ID="BtnBack" runat="server" Text="返回" CausesValidation="False" />
</div>
</form>
</body></html>
