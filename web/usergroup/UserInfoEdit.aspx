<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.UserInfoEdit" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="../top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="bottom" Src="../bottom.ascx" %>
<html><head><title>修改报名资料</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<uc1:top ID="Top1" runat="server" />
<div id="SysInfo" runat="server"><asp:Label ID="LbTitle" runat="server" Text="修改报名资料" /><asp:Label ID="LbGBFLINFO" runat="server" /></div>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<div id="Div32" runat="server"><asp:Label ID="Label31" runat="server" Text="报名班级：" /><asp:DropDownList ID="DdlClass" runat="server" /></div>
<div id="DivTitleThis" runat="server"></div>
<div id="DivName" runat="server"><asp:Label ID="LabelNameA" runat="server" Text="姓名：" /><asp:TextBox ID="FormNameA" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="FormNameA" ErrorMessage="请填写姓名" Text="*" /></div>
<div id="DivIdPort" runat="server"><asp:Label ID="LabelIdPortA" runat="server" /><asp:TextBox ID="FormIdPortA" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorSfz" runat="server" ControlToValidate="FormIdPortA" ErrorMessage="请填写身份证号" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidatorSfz" runat="server" ControlToValidate="FormIdPortA" ValidationExpression="\d{17}[\dXx]|\d{15}" ErrorMessage="身份证号格式不正确" Text="*" /></div>
<div id="DivPsd" runat="server"><asp:Label ID="LabelPsdA" runat="server" /><asp:TextBox ID="FormPsdA" runat="server" TextMode="Password" />
<asp:Button ID="btnChangePad" runat="server" Text="修改口令" CausesValidation="false" /></div>
<div id="DivUpPic" runat="server"><asp:Label ID="LabelUpPicA" runat="server" /><img id="PicStu" runat="server" src="" alt="" />
<input id="upFilePic" type="file" runat="server" /><asp:Button ID="BtnUpPic" runat="server" Text="上传相片" CausesValidation="false" />
(jpg/gif/png，不超过<asp:Label ID="LbZjzSize" runat="server" Text="200" />K)</div>
<div id="DivMobie" runat="server"><asp:Label ID="LbMobie" runat="server" /><asp:TextBox ID="TbMobie" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="TbMobie" ErrorMessage="请填写手机" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TbMobie" ValidationExpression="\d{11}" ErrorMessage="手机号格式不正确" Text="*" /></div>
<div id="DivTel" runat="server"><asp:Label ID="LbTel" runat="server" /><asp:TextBox ID="TbTel" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator4" runat="server" ControlToValidate="TbTel" ErrorMessage="请填写电话" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="TbTel" ValidationExpression="[\d-]{7,20}" ErrorMessage="电话格式不正确" Text="*" /></div>
<div id="DivEmail" runat="server"><asp:Label ID="LbEmail" runat="server" /><asp:TextBox ID="TbEmail" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator5" runat="server" ControlToValidate="TbEmail" ErrorMessage="请填写电子邮件" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="TbEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" Text="*" /></div>
<div id="DivQq" runat="server"><asp:Label ID="LbQq" runat="server" /><asp:TextBox ID="TbQq" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator6" runat="server" ControlToValidate="TbQq" ErrorMessage="请填写QQ" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="TbQq" ValidationExpression="\d{5,12}" ErrorMessage="QQ号格式不正确" Text="*" /></div>
<div id="DivCity" runat="server"><asp:Label ID="LbCity" runat="server" /><asp:TextBox ID="TbCityPro" runat="server" /></div>
<div id="ZdyInfo" runat="server">
<div id="Div1" runat="server">
<asp:Label ID="Label1A" runat="server" />
<asp:TextBox ID="Form1A" runat="server" />
<asp:TextBox ID="Form1t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form1C" runat="server" />
<asp:CheckBoxList ID="Form1D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb1yzmTitle" runat="server" /><asp:Label ID="Lb1ewm" runat="server" />
<asp:Label ID="Label1B" runat="server" />
<asp:Label ID="Form1E" runat="server" />
</div>
<div id="Div2" runat="server">
<asp:Label ID="Label2A" runat="server" />
<asp:TextBox ID="Form2A" runat="server" />
<asp:TextBox ID="Form2t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form2C" runat="server" />
<asp:CheckBoxList ID="Form2D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb2yzmTitle" runat="server" /><asp:Label ID="Lb2ewm" runat="server" />
<asp:Label ID="Label2B" runat="server" />
<asp:Label ID="Form2E" runat="server" />
</div>
<div id="Div3" runat="server">
<asp:Label ID="Label3A" runat="server" />
<asp:TextBox ID="Form3A" runat="server" />
<asp:TextBox ID="Form3t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form3C" runat="server" />
<asp:CheckBoxList ID="Form3D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb3yzmTitle" runat="server" /><asp:Label ID="Lb3ewm" runat="server" />
<asp:Label ID="Label3B" runat="server" />
<asp:Label ID="Form3E" runat="server" />
</div>
<div id="Div4" runat="server">
<asp:Label ID="Label4A" runat="server" />
<asp:TextBox ID="Form4A" runat="server" />
<asp:TextBox ID="Form4t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form4C" runat="server" />
<asp:CheckBoxList ID="Form4D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb4yzmTitle" runat="server" /><asp:Label ID="Lb4ewm" runat="server" />
<asp:Label ID="Label4B" runat="server" />
<asp:Label ID="Form4E" runat="server" />
</div>
<div id="Div5" runat="server">
<asp:Label ID="Label5A" runat="server" />
<asp:TextBox ID="Form5A" runat="server" />
<asp:TextBox ID="Form5t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form5C" runat="server" />
<asp:CheckBoxList ID="Form5D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb5yzmTitle" runat="server" /><asp:Label ID="Lb5ewm" runat="server" />
<asp:Label ID="Label5B" runat="server" />
<asp:Label ID="Form5E" runat="server" />
</div>
<div id="Div6" runat="server">
<asp:Label ID="Label6A" runat="server" />
<asp:TextBox ID="Form6A" runat="server" />
<asp:TextBox ID="Form6t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form6C" runat="server" />
<asp:CheckBoxList ID="Form6D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb6yzmTitle" runat="server" /><asp:Label ID="Lb6ewm" runat="server" />
<asp:Label ID="Label6B" runat="server" />
<asp:Label ID="Form6E" runat="server" />
</div>
<div id="Div7" runat="server">
<asp:Label ID="Label7A" runat="server" />
<asp:TextBox ID="Form7A" runat="server" />
<asp:TextBox ID="Form7t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form7C" runat="server" />
<asp:CheckBoxList ID="Form7D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb7yzmTitle" runat="server" /><asp:Label ID="Lb7ewm" runat="server" />
<asp:Label ID="Label7B" runat="server" />
<asp:Label ID="Form7E" runat="server" />
</div>
<div id="Div8" runat="server">
<asp:Label ID="Label8A" runat="server" />
<asp:TextBox ID="Form8A" runat="server" />
<asp:TextBox ID="Form8t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form8C" runat="server" />
<asp:CheckBoxList ID="Form8D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb8yzmTitle" runat="server" /><asp:Label ID="Lb8ewm" runat="server" />
<asp:Label ID="Label8B" runat="server" />
<asp:Label ID="Form8E" runat="server" />
</div>
<div id="Div9" runat="server">
<asp:Label ID="Label9A" runat="server" />
<asp:TextBox ID="Form9A" runat="server" />
<asp:TextBox ID="Form9t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form9C" runat="server" />
<asp:CheckBoxList ID="Form9D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb9yzmTitle" runat="server" /><asp:Label ID="Lb9ewm" runat="server" />
<asp:Label ID="Label9B" runat="server" />
<asp:Label ID="Form9E" runat="server" />
</div>
<div id="Div10" runat="server">
<asp:Label ID="Label10A" runat="server" />
<asp:TextBox ID="Form10A" runat="server" />
<asp:TextBox ID="Form10t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form10C" runat="server" />
<asp:CheckBoxList ID="Form10D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb10yzmTitle" runat="server" /><asp:Label ID="Lb10ewm" runat="server" />
<asp:Label ID="Label10B" runat="server" />
<asp:Label ID="Form10E" runat="server" />
</div>
<div id="Div11" runat="server">
<asp:Label ID="Label11A" runat="server" />
<asp:TextBox ID="Form11A" runat="server" />
<asp:TextBox ID="Form11t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form11C" runat="server" />
<asp:CheckBoxList ID="Form11D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb11yzmTitle" runat="server" /><asp:Label ID="Lb11ewm" runat="server" />
<asp:Label ID="Label11B" runat="server" />
<asp:Label ID="Form11E" runat="server" />
</div>
<div id="Div12" runat="server">
<asp:Label ID="Label12A" runat="server" />
<asp:TextBox ID="Form12A" runat="server" />
<asp:TextBox ID="Form12t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form12C" runat="server" />
<asp:CheckBoxList ID="Form12D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb12yzmTitle" runat="server" /><asp:Label ID="Lb12ewm" runat="server" />
<asp:Label ID="Label12B" runat="server" />
<asp:Label ID="Form12E" runat="server" />
</div>
<div id="Div13" runat="server">
<asp:Label ID="Label13A" runat="server" />
<asp:TextBox ID="Form13A" runat="server" />
<asp:TextBox ID="Form13t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form13C" runat="server" />
<asp:CheckBoxList ID="Form13D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb13yzmTitle" runat="server" /><asp:Label ID="Lb13ewm" runat="server" />
<asp:Label ID="Label13B" runat="server" />
<asp:Label ID="Form13E" runat="server" />
</div>
<div id="Div14" runat="server">
<asp:Label ID="Label14A" runat="server" />
<asp:TextBox ID="Form14A" runat="server" />
<asp:TextBox ID="Form14t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form14C" runat="server" />
<asp:CheckBoxList ID="Form14D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb14yzmTitle" runat="server" /><asp:Label ID="Lb14ewm" runat="server" />
<asp:Label ID="Label14B" runat="server" />
<asp:Label ID="Form14E" runat="server" />
</div>
<div id="Div15" runat="server">
<asp:Label ID="Label15A" runat="server" />
<asp:TextBox ID="Form15A" runat="server" />
<asp:TextBox ID="Form15t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form15C" runat="server" />
<asp:CheckBoxList ID="Form15D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb15yzmTitle" runat="server" /><asp:Label ID="Lb15ewm" runat="server" />
<asp:Label ID="Label15B" runat="server" />
<asp:Label ID="Form15E" runat="server" />
</div>
<div id="Div16" runat="server">
<asp:Label ID="Label16A" runat="server" />
<asp:TextBox ID="Form16A" runat="server" />
<asp:TextBox ID="Form16t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form16C" runat="server" />
<asp:CheckBoxList ID="Form16D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb16yzmTitle" runat="server" /><asp:Label ID="Lb16ewm" runat="server" />
<asp:Label ID="Label16B" runat="server" />
<asp:Label ID="Form16E" runat="server" />
</div>
<div id="Div17" runat="server">
<asp:Label ID="Label17A" runat="server" />
<asp:TextBox ID="Form17A" runat="server" />
<asp:TextBox ID="Form17t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form17C" runat="server" />
<asp:CheckBoxList ID="Form17D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb17yzmTitle" runat="server" /><asp:Label ID="Lb17ewm" runat="server" />
<asp:Label ID="Label17B" runat="server" />
<asp:Label ID="Form17E" runat="server" />
</div>
<div id="Div18" runat="server">
<asp:Label ID="Label18A" runat="server" />
<asp:TextBox ID="Form18A" runat="server" />
<asp:TextBox ID="Form18t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form18C" runat="server" />
<asp:CheckBoxList ID="Form18D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb18yzmTitle" runat="server" /><asp:Label ID="Lb18ewm" runat="server" />
<asp:Label ID="Label18B" runat="server" />
<asp:Label ID="Form18E" runat="server" />
</div>
<div id="Div19" runat="server">
<asp:Label ID="Label19A" runat="server" />
<asp:TextBox ID="Form19A" runat="server" />
<asp:TextBox ID="Form19t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form19C" runat="server" />
<asp:CheckBoxList ID="Form19D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb19yzmTitle" runat="server" /><asp:Label ID="Lb19ewm" runat="server" />
<asp:Label ID="Label19B" runat="server" />
<asp:Label ID="Form19E" runat="server" />
</div>
<div id="Div20" runat="server">
<asp:Label ID="Label20A" runat="server" />
<asp:TextBox ID="Form20A" runat="server" />
<asp:TextBox ID="Form20t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form20C" runat="server" />
<asp:CheckBoxList ID="Form20D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb20yzmTitle" runat="server" /><asp:Label ID="Lb20ewm" runat="server" />
<asp:Label ID="Label20B" runat="server" />
<asp:Label ID="Form20E" runat="server" />
</div>
<div id="Div21" runat="server">
<asp:Label ID="Label21A" runat="server" />
<asp:TextBox ID="Form21A" runat="server" />
<asp:TextBox ID="Form21t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form21C" runat="server" />
<asp:CheckBoxList ID="Form21D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb21yzmTitle" runat="server" /><asp:Label ID="Lb21ewm" runat="server" />
<asp:Label ID="Label21B" runat="server" />
<asp:Label ID="Form21E" runat="server" />
</div>
<div id="Div22" runat="server">
<asp:Label ID="Label22A" runat="server" />
<asp:TextBox ID="Form22A" runat="server" />
<asp:TextBox ID="Form22t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form22C" runat="server" />
<asp:CheckBoxList ID="Form22D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb22yzmTitle" runat="server" /><asp:Label ID="Lb22ewm" runat="server" />
<asp:Label ID="Label22B" runat="server" />
<asp:Label ID="Form22E" runat="server" />
</div>
<div id="Div23" runat="server">
<asp:Label ID="Label23A" runat="server" />
<asp:TextBox ID="Form23A" runat="server" />
<asp:TextBox ID="Form23t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form23C" runat="server" />
<asp:CheckBoxList ID="Form23D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb23yzmTitle" runat="server" /><asp:Label ID="Lb23ewm" runat="server" />
<asp:Label ID="Label23B" runat="server" />
<asp:Label ID="Form23E" runat="server" />
</div>
<div id="Div24" runat="server">
<asp:Label ID="Label24A" runat="server" />
<asp:TextBox ID="Form24A" runat="server" />
<asp:TextBox ID="Form24t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form24C" runat="server" />
<asp:CheckBoxList ID="Form24D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb24yzmTitle" runat="server" /><asp:Label ID="Lb24ewm" runat="server" />
<asp:Label ID="Label24B" runat="server" />
<asp:Label ID="Form24E" runat="server" />
</div>
<div id="Div25" runat="server">
<asp:Label ID="Label25A" runat="server" />
<asp:TextBox ID="Form25A" runat="server" />
<asp:TextBox ID="Form25t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form25C" runat="server" />
<asp:CheckBoxList ID="Form25D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb25yzmTitle" runat="server" /><asp:Label ID="Lb25ewm" runat="server" />
<asp:Label ID="Label25B" runat="server" />
<asp:Label ID="Form25E" runat="server" />
</div>
<div id="Div26" runat="server">
<asp:Label ID="Label26A" runat="server" />
<asp:TextBox ID="Form26A" runat="server" />
<asp:TextBox ID="Form26t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form26C" runat="server" />
<asp:CheckBoxList ID="Form26D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb26yzmTitle" runat="server" /><asp:Label ID="Lb26ewm" runat="server" />
<asp:Label ID="Label26B" runat="server" />
<asp:Label ID="Form26E" runat="server" />
</div>
<div id="Div27" runat="server">
<asp:Label ID="Label27A" runat="server" />
<asp:TextBox ID="Form27A" runat="server" />
<asp:TextBox ID="Form27t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form27C" runat="server" />
<asp:CheckBoxList ID="Form27D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb27yzmTitle" runat="server" /><asp:Label ID="Lb27ewm" runat="server" />
<asp:Label ID="Label27B" runat="server" />
<asp:Label ID="Form27E" runat="server" />
</div>
<div id="Div28" runat="server">
<asp:Label ID="Label28A" runat="server" />
<asp:TextBox ID="Form28A" runat="server" />
<asp:TextBox ID="Form28t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form28C" runat="server" />
<asp:CheckBoxList ID="Form28D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb28yzmTitle" runat="server" /><asp:Label ID="Lb28ewm" runat="server" />
<asp:Label ID="Label28B" runat="server" />
<asp:Label ID="Form28E" runat="server" />
</div>
<div id="Div29" runat="server">
<asp:Label ID="Label29A" runat="server" />
<asp:TextBox ID="Form29A" runat="server" />
<asp:TextBox ID="Form29t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form29C" runat="server" />
<asp:CheckBoxList ID="Form29D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb29yzmTitle" runat="server" /><asp:Label ID="Lb29ewm" runat="server" />
<asp:Label ID="Label29B" runat="server" />
<asp:Label ID="Form29E" runat="server" />
</div>
<div id="Div30" runat="server">
<asp:Label ID="Label30A" runat="server" />
<asp:TextBox ID="Form30A" runat="server" />
<asp:TextBox ID="Form30t" runat="server" TextMode="MultiLine" Visible="false" />
<asp:DropDownList ID="Form30C" runat="server" />
<asp:CheckBoxList ID="Form30D" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
<asp:Label ID="Lb30yzmTitle" runat="server" /><asp:Label ID="Lb30ewm" runat="server" />
<asp:Label ID="Label30B" runat="server" />
<asp:Label ID="Form30E" runat="server" />
</div>
</div>
<div id="Div31" runat="server"></div>
<div id="DivYzM" runat="server"><asp:Label ID="LbyzmTitle" runat="server" /></div>
<div id="AdminInfo" runat="server"></div>
<asp:Button ID="BtnEdit" runat="server" Text="修改" />
<uc1:bottom ID="Bottom1" runat="server" />
</form>
</body></html>
