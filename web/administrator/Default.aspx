<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator._Default" %>
