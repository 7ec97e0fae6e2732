<%@ Page Language="C#" AutoEventWireup="false" Inherits="dorralor.administrator.Left" %>
<html><head><title>管理菜单</title></head>
<body>
<form id="Form1" runat="server">
<div id="MenuStu" runat="server">
<div id="MenuTitle1" runat="server">报名管理</div>
<asp:HyperLink ID="HplClassText" runat="server" NavigateUrl="../ClassManage.aspx" Target="mainFrame" /><br />
<asp:HyperLink ID="HplDorraLorText" runat="server" NavigateUrl="../UserManage.aspx" Target="mainFrame" /><br />
<a href="../UserInfoAdd.aspx" target="mainFrame">添加报名信息</a><br />
<a href="../InPutExcel.aspx" target="mainFrame">导入Excel</a><br />
<a href="../../admin/MailtoStudent.aspx" target="mainFrame">群发邮件</a>
</div>
<div id="MenuSys" runat="server">
<div id="MenuTitle2" runat="server">系统管理</div>
<a href="../../admin/admin.aspx" target="mainFrame">管理员管理</a><br />
<a href="../../admin/changepassword.aspx" target="mainFrame">修改密码</a><br />
<a href="../Logmanage.aspx" target="mainFrame">日志管理</a><br />
<a href="../../admin/dbmanage.aspx" target="mainFrame">数据库备份</a><br />
<a href="../UpFiles.aspx" target="mainFrame">文件管理</a>
</div>
<div id="MenuCMS" runat="server">
<div id="MenuTitle3" runat="server">内容管理</div>
<a href="../ChannelManage.aspx" target="mainFrame">频道管理</a><br />
<a href="../articleManage.aspx" target="mainFrame">文章管理</a><br />
<a href="../GbookAdmin.aspx" target="mainFrame">留言管理</a>
</div>
<div id="MenuConfig" runat="server">
<div id="MenuTitle4" runat="server">系统设置</div>
<a href="../../admin/site_info.aspx" target="mainFrame">网站设置</a><br />
<a href="../../admin/log_sys_btn.aspx" target="mainFrame">联系方式</a><br />
<a href="../TempManage2.aspx" target="mainFrame">报名表模板</a>
</div>
<div id="MenuCopyRight" runat="server">
<div id="MenuTitle5" runat="server">版权所有</div>
<asp:Label ID="LbCopyDep" runat="server" /><br />
<asp:HyperLink ID="HlSysUrl" runat="server" Target="_blank" />
</div>
</form>
</body></html>
