<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.UserQ" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="bottom.ascx" %>
<html><head><title>报名信息查询</title></head>
<body>
<form id="Form1" runat="server">
<uc1:top ID="Top1" runat="server" />
<asp:Label ID="LbTitle" runat="server" Text="我的报名信息" />
<div id="ZdyInfo" runat="server">
<div id="Div1" runat="server">
<asp:Label ID="Label1A" runat="server" />
<asp:TextBox ID="Form1A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form1B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form1C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form1D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form1E" runat="server" />
<asp:Label ID="Label1B" runat="server" />
</div>
<div id="Div2" runat="server">
<asp:Label ID="Label2A" runat="server" />
<asp:TextBox ID="Form2A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form2B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form2C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form2D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form2E" runat="server" />
<asp:Label ID="Label2B" runat="server" />
</div>
<div id="Div3" runat="server">
<asp:Label ID="Label3A" runat="server" />
<asp:TextBox ID="Form3A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form3B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form3C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form3D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form3E" runat="server" />
<asp:Label ID="Label3B" runat="server" />
</div>
<div id="Div4" runat="server">
<asp:Label ID="Label4A" runat="server" />
<asp:TextBox ID="Form4A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form4B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form4C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form4D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form4E" runat="server" />
<asp:Label ID="Label4B" runat="server" />
</div>
<div id="Div5" runat="server">
<asp:Label ID="Label5A" runat="server" />
<asp:TextBox ID="Form5A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form5B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form5C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form5D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form5E" runat="server" />
<asp:Label ID="Label5B" runat="server" />
</div>
<div id="Div6" runat="server">
<asp:Label ID="Label6A" runat="server" />
<asp:TextBox ID="Form6A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form6B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form6C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form6D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form6E" runat="server" />
<asp:Label ID="Label6B" runat="server" />
</div>
<div id="Div7" runat="server">
<asp:Label ID="Label7A" runat="server" />
<asp:TextBox ID="Form7A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form7B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form7C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form7D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form7E" runat="server" />
<asp:Label ID="Label7B" runat="server" />
</div>
<div id="Div8" runat="server">
<asp:Label ID="Label8A" runat="server" />
<asp:TextBox ID="Form8A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form8B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form8C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form8D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form8E" runat="server" />
<asp:Label ID="Label8B" runat="server" />
</div>
<div id="Div9" runat="server">
<asp:Label ID="Label9A" runat="server" />
<asp:TextBox ID="Form9A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form9B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form9C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form9D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form9E" runat="server" />
<asp:Label ID="Label9B" runat="server" />
</div>
<div id="Div10" runat="server">
<asp:Label ID="Label10A" runat="server" />
<asp:TextBox ID="Form10A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form10B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form10C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form10D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form10E" runat="server" />
<asp:Label ID="Label10B" runat="server" />
</div>
<div id="Div11" runat="server">
<asp:Label ID="Label11A" runat="server" />
<asp:TextBox ID="Form11A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form11B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form11C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form11D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form11E" runat="server" />
<asp:Label ID="Label11B" runat="server" />
</div>
<div id="Div12" runat="server">
<asp:Label ID="Label12A" runat="server" />
<asp:TextBox ID="Form12A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form12B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form12C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form12D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form12E" runat="server" />
<asp:Label ID="Label12B" runat="server" />
</div>
<div id="Div13" runat="server">
<asp:Label ID="Label13A" runat="server" />
<asp:TextBox ID="Form13A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form13B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form13C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form13D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form13E" runat="server" />
<asp:Label ID="Label13B" runat="server" />
</div>
<div id="Div14" runat="server">
<asp:Label ID="Label14A" runat="server" />
<asp:TextBox ID="Form14A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form14B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form14C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form14D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form14E" runat="server" />
<asp:Label ID="Label14B" runat="server" />
</div>
<div id="Div15" runat="server">
<asp:Label ID="Label15A" runat="server" />
<asp:TextBox ID="Form15A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form15B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form15C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form15D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form15E" runat="server" />
<asp:Label ID="Label15B" runat="server" />
</div>
<div id="Div16" runat="server">
<asp:Label ID="Label16A" runat="server" />
<asp:TextBox ID="Form16A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form16B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form16C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form16D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form16E" runat="server" />
<asp:Label ID="Label16B" runat="server" />
</div>
<div id="Div17" runat="server">
<asp:Label ID="Label17A" runat="server" />
<asp:TextBox ID="Form17A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form17B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form17C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form17D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form17E" runat="server" />
<asp:Label ID="Label17B" runat="server" />
</div>
<div id="Div18" runat="server">
<asp:Label ID="Label18A" runat="server" />
<asp:TextBox ID="Form18A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form18B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form18C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form18D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form18E" runat="server" />
<asp:Label ID="Label18B" runat="server" />
</div>
<div id="Div19" runat="server">
<asp:Label ID="Label19A" runat="server" />
<asp:TextBox ID="Form19A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form19B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form19C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form19D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form19E" runat="server" />
<asp:Label ID="Label19B" runat="server" />
</div>
<div id="Div20" runat="server">
<asp:Label ID="Label20A" runat="server" />
<asp:TextBox ID="Form20A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form20B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form20C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form20D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form20E" runat="server" />
<asp:Label ID="Label20B" runat="server" />
</div>
<div id="Div21" runat="server">
<asp:Label ID="Label21A" runat="server" />
<asp:TextBox ID="Form21A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form21B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form21C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form21D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form21E" runat="server" />
<asp:Label ID="Label21B" runat="server" />
</div>
<div id="Div22" runat="server">
<asp:Label ID="Label22A" runat="server" />
<asp:TextBox ID="Form22A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form22B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form22C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form22D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form22E" runat="server" />
<asp:Label ID="Label22B" runat="server" />
</div>
<div id="Div23" runat="server">
<asp:Label ID="Label23A" runat="server" />
<asp:TextBox ID="Form23A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form23B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form23C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form23D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form23E" runat="server" />
<asp:Label ID="Label23B" runat="server" />
</div>
<div id="Div24" runat="server">
<asp:Label ID="Label24A" runat="server" />
<asp:TextBox ID="Form24A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form24B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form24C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form24D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form24E" runat="server" />
<asp:Label ID="Label24B" runat="server" />
</div>
<div id="Div25" runat="server">
<asp:Label ID="Label25A" runat="server" />
<asp:TextBox ID="Form25A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form25B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form25C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form25D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form25E" runat="server" />
<asp:Label ID="Label25B" runat="server" />
</div>
<div id="Div26" runat="server">
<asp:Label ID="Label26A" runat="server" />
<asp:TextBox ID="Form26A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form26B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form26C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form26D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form26E" runat="server" />
<asp:Label ID="Label26B" runat="server" />
</div>
<div id="Div27" runat="server">
<asp:Label ID="Label27A" runat="server" />
<asp:TextBox ID="Form27A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form27B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form27C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form27D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form27E" runat="server" />
<asp:Label ID="Label27B" runat="server" />
</div>
<div id="Div28" runat="server">
<asp:Label ID="Label28A" runat="server" />
<asp:TextBox ID="Form28A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form28B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form28C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form28D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form28E" runat="server" />
<asp:Label ID="Label28B" runat="server" />
</div>
<div id="Div29" runat="server">
<asp:Label ID="Label29A" runat="server" />
<asp:TextBox ID="Form29A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form29B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form29C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form29D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form29E" runat="server" />
<asp:Label ID="Label29B" runat="server" />
</div>
<div id="Div30" runat="server">
<asp:Label ID="Label30A" runat="server" />
<asp:TextBox ID="Form30A" runat="server" ReadOnly="true" />
<asp:TextBox ID="Form30B" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:DropDownList ID="Form30C" runat="server" Enabled="false" />
<asp:CheckBoxList ID="Form30D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" Enabled="false" />
<asp:Label ID="Form30E" runat="server" />
<asp:Label ID="Label30B" runat="server" />
</div>
</div>
<div id="AdminInfo" runat="server">
<div id="Div33" runat="server">报名费：<asp:TextBox ID="TbPayMoney" runat="server" ReadOnly="true" />元</div>
<div id="Div34" runat="server"><asp:Label ID="Label32" runat="server" Text="已缴金额：" /><asp:Label ID="Lbjfje" runat="server" /></div>
<div id="Div36" runat="server"><asp:CheckBox ID="CbIsShenHe" runat="server" Text="已审核" Enabled="false" /></div>
</div>
<a href="PrintStuCard.aspx">打印准考证</a>
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
