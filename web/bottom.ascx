<%@ Control Language="C#" AutoEventWireup="false" Inherits="dorralor.bottom" %>
<div><asp:Literal ID="Literal111" runat="server" /></div>
