<%@ Control Language="C#" AutoEventWireup="false" Inherits="dorralor.top" %>
<div><asp:Image ID="imgbanner" runat="server" /></div>
