<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.OutPutExcel" %>
<html><head><title>导出报名数据</title></head>
<body>
<form id="Form1" runat="server">
<asp:DropDownList ID="DdlFinfInfo" runat="server" />
<asp:TextBox ID="tbFindInfo" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbFindInfo" ErrorMessage="请输入搜索内容" EnableClientScript="false" />
<asp:Button ID="BtnGl" runat="server" Text="搜索" /><br />
<asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" />
<asp:Button ID="Button4" runat="server" Text="显示选中列" />
<asp:Button ID="Button1" runat="server" Text="导出Excel" />
<asp:Button ID="Button2" runat="server" Text="返回" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="编号" />
<asp:BoundColumn DataField="col8" HeaderText="审核" />
<asp:BoundColumn DataField="col2" HeaderText="col2" />
<asp:BoundColumn DataField="col9" HeaderText="col9" />
<asp:BoundColumn DataField="col10" HeaderText="col10" />
<asp:BoundColumn DataField="col4" HeaderText="col4" />
<asp:BoundColumn DataField="col5" HeaderText="col5" />
<asp:BoundColumn DataField="col6" HeaderText="col6" />
<asp:BoundColumn DataField="col3" HeaderText="col3" />
<asp:BoundColumn DataField="col1" HeaderText="区号" />
<asp:BoundColumn DataField="冬训预约表1" HeaderText="自定义项1" />
<asp:BoundColumn DataField="冬训预约表2" HeaderText="自定义项2" />
<asp:BoundColumn DataField="冬训预约表3" HeaderText="自定义项3" />
<asp:BoundColumn DataField="冬训预约表4" HeaderText="自定义项4" />
<asp:BoundColumn DataField="冬训预约表5" HeaderText="自定义项5" />
<asp:BoundColumn DataField="冬训预约表6" HeaderText="自定义项6" />
<asp:BoundColumn DataField="冬训预约表7" HeaderText="自定义项7" />
<asp:BoundColumn DataField="冬训预约表8" HeaderText="自定义项8" />
<asp:BoundColumn DataField="冬训预约表9" HeaderText="自定义项9" />
<asp:BoundColumn DataField="冬训预约表10" HeaderText="自定义项10" />
<asp:BoundColumn DataField="冬训预约表11" HeaderText="自定义项11" />
<asp:BoundColumn DataField="冬训预约表12" HeaderText="自定义项12" />
<asp:BoundColumn DataField="冬训预约表13" HeaderText="自定义项13" />
<asp:BoundColumn DataField="冬训预约表14" HeaderText="自定义项14" />
<asp:BoundColumn DataField="冬训预约表15" HeaderText="自定义项15" />
<asp:BoundColumn DataField="冬训预约表16" HeaderText="自定义项16" />
<asp:BoundColumn DataField="冬训预约表17" HeaderText="自定义项17" />
<asp:BoundColumn DataField="冬训预约表18" HeaderText="自定义项18" />
<asp:BoundColumn DataField="冬训预约表19" HeaderText="自定义项19" />
<asp:BoundColumn DataField="冬训预约表20" HeaderText="自定义项20" />
<asp:BoundColumn DataField="冬训预约表21" HeaderText="自定义项21" />
<asp:BoundColumn DataField="冬训预约表22" HeaderText="自定义项22" />
<asp:BoundColumn DataField="冬训预约表23" HeaderText="自定义项23" />
<asp:BoundColumn DataField="冬训预约表24" HeaderText="自定义项24" />
<asp:BoundColumn DataField="冬训预约表25" HeaderText="自定义项25" />
<asp:BoundColumn DataField="冬训预约表26" HeaderText="自定义项26" />
<asp:BoundColumn DataField="冬训预约表27" HeaderText="自定义项27" />
<asp:BoundColumn DataField="冬训预约表28" HeaderText="自定义项28" />
<asp:BoundColumn DataField="冬训预约表29" HeaderText="自定义项29" />
<asp:BoundColumn DataField="冬训预约表30" HeaderText="自定义项30" />
<asp:BoundColumn DataField="col21" HeaderText="到场时间" />
<asp:BoundColumn DataField="col22" HeaderText="审核时间" />
<asp:BoundColumn DataField="col23" HeaderText="报名时间" />
<asp:BoundColumn DataField="col24" HeaderText="缴费时间" />
</Columns>
</asp:DataGrid>
</form>
</body></html>
