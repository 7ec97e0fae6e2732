<%@ Application Inherits="dorralor.Global" Language="C#" %>
