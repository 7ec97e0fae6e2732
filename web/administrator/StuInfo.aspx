<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.StuInfo" %>
<html><head><title>考生信息</title></head>
<body>
<form id="Form1" runat="server">
<div id="DivName" runat="server"><asp:Label ID="LabelName" runat="server" />：<asp:Literal ID="LiteralName" runat="server" /></div>
<div id="DivIDport" runat="server"><asp:Label ID="LabelIDport" runat="server" />：<asp:Literal ID="LiteralIDport" runat="server" /></div>
<div id="DivPic" runat="server"><asp:Label ID="LabelPic" runat="server" />：<asp:Literal ID="LiteralPic" runat="server" /></div>
<div id="Div1" runat="server"><asp:Label ID="Label1" runat="server" />：<asp:Literal ID="Literal1" runat="server" /></div>
<div id="Div2" runat="server"><asp:Label ID="Label2" runat="server" />：<asp:Literal ID="Literal2" runat="server" /></div>
<div id="Div3" runat="server"><asp:Label ID="Label3" runat="server" />：<asp:Literal ID="Literal3" runat="server" /></div>
<div id="Div4" runat="server"><asp:Label ID="Label4" runat="server" />：<asp:Literal ID="Literal4" runat="server" /></div>
<div id="Div5" runat="server"><asp:Label ID="Label5" runat="server" />：<asp:Literal ID="Literal5" runat="server" /></div>
<div id="Div6" runat="server"><asp:Label ID="Label6" runat="server" />：<asp:Literal ID="Literal6" runat="server" /></div>
<div id="Div7" runat="server"><asp:Label ID="Label7" runat="server" />：<asp:Literal ID="Literal7" runat="server" /></div>
<div id="Div8" runat="server"><asp:Label ID="Label8" runat="server" />：<asp:Literal ID="Literal8" runat="server" /></div>
<div id="Div9" runat="server"><asp:Label ID="Label9" runat="server" />：<asp:Literal ID="Literal9" runat="server" /></div>
<div id="Div10" runat="server"><asp:Label ID="Label10" runat="server" />：<asp:Literal ID="Literal10" runat="server" /></div>
<div id="Div11" runat="server"><asp:Label ID="Label11" runat="server" />：<asp:Literal ID="Literal11" runat="server" /></div>
<div id="Div12" runat="server"><asp:Label ID="Label12" runat="server" />：<asp:Literal ID="Literal12" runat="server" /></div>
<div id="Div13" runat="server"><asp:Label ID="Label13" runat="server" />：<asp:Literal ID="Literal13" runat="server" /></div>
<div id="Div14" runat="server"><asp:Label ID="Label14" runat="server" />：<asp:Literal ID="Literal14" runat="server" /></div>
<div id="Div15" runat="server"><asp:Label ID="Label15" runat="server" />：<asp:Literal ID="Literal15" runat="server" /></div>
<div id="Div16" runat="server"><asp:Label ID="Label16" runat="server" />：<asp:Literal ID="Literal16" runat="server" /></div>
<div id="Div17" runat="server"><asp:Label ID="Label17" runat="server" />：<asp:Literal ID="Literal17" runat="server" /></div>
<div id="Div18" runat="server"><asp:Label ID="Label18" runat="server" />：<asp:Literal ID="Literal18" runat="server" /></div>
<div id="Div19" runat="server"><asp:Label ID="Label19" runat="server" />：<asp:Literal ID="Literal19" runat="server" /></div>
<div id="Div20" runat="server"><asp:Label ID="Label20" runat="server" />：<asp:Literal ID="Literal20" runat="server" /></div>
<div id="Div21" runat="server"><asp:Label ID="Label21" runat="server" />：<asp:Literal ID="Literal21" runat="server" /></div>
<div id="Div22" runat="server"><asp:Label ID="Label22" runat="server" />：<asp:Literal ID="Literal22" runat="server" /></div>
<div id="Div23" runat="server"><asp:Label ID="Label23" runat="server" />：<asp:Literal ID="Literal23" runat="server" /></div>
<div id="Div24" runat="server"><asp:Label ID="Label24" runat="server" />：<asp:Literal ID="Literal24" runat="server" /></div>
<div id="Div25" runat="server"><asp:Label ID="Label25" runat="server" />：<asp:Literal ID="Literal25" runat="server" /></div>
<div id="Div26" runat="server"><asp:Label ID="Label26" runat="server" />：<asp:Literal ID="Literal26" runat="server" /></div>
<div id="Div27" runat="server"><asp:Label ID="Label27" runat="server" />：<asp:Literal ID="Literal27" runat="server" /></div>
<div id="Div28" runat="server"><asp:Label ID="Label28" runat="server" />：<asp:Literal ID="Literal28" runat="server" /></div>
<div id="Div29" runat="server"><asp:Label ID="Label29" runat="server" />：<asp:Literal ID="Literal29" runat="server" /></div>
<div id="Div30" runat="server"><asp:Label ID="Label30" runat="server" />：<asp:Literal ID="Literal30" runat="server" /></div>
<div id="Div31" runat="server"><asp:Label ID="Label31" runat="server" />：<asp:Literal ID="Literal31" runat="server" /></div>
<div id="DivClose" runat="server"><a href="javascript:window.close()">关闭</a></div>
</form>
</body></html>
