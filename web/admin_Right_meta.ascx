<%@ Control Language="C#" AutoEventWireup="false" Inherits="dorralor.meta" %>
<div><asp:Literal ID="Literal1" runat="server" /></div>
