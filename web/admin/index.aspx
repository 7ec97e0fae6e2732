<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.admin.index" %>
