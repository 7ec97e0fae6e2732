<%@ Page Language="C#" %>
<html><head><title></title></head><body></body></html>
