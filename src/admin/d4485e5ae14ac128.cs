namespace dorralor.admin
{
	/// <summary>
	/// 混淆器隐藏的字符串常量：按调用处的编号取回原文。
	/// </summary>
	public class d4485e5ae14ac128
	{
		public static string cc381ffa3ede662f(string s, int id)
		{
			switch (id)
			{
				// PageBase.cs（页脚模板替换）
				case 1018550359: return "username";
				case 501557360: return "verdate";
				case 1931922739: return "version";
				case 400379722: return "网上报名系统";
				case 1437544806: return "：报名系统暂时关闭，详情请咨询";
				case 318939508: return "招生办公室";

				// FenlaTor/Net/ArticleShow.cs（文章显示：dimac_Article / dimac_ArticleSort）
				case 1973250119: return "id";
				case 1018952085: return "id";
				case 905258271: return "不存在的文章！";
				case 1348905973: return "文章不存在！";
				case 882726617: return "select * from dimac_Article where Article_ID=";
				case 1824205570: return "dimac_Article";
				case 696141939: return "Article_link";
				case 2014962925: return "Article_Content";
				case 58188991: return "Article_Author";
				case 1957884531: return "Article_Time";
				case 1342094238: return "Article_Title";
				case 24201155: return "select Article_sltName from dimac_ArticleSort where Article_slt=";
				case 803104790: return "Article_slt";
				case 338280639: return "dimac_ArticleSort";
				case 2125155038: return "<script>document.title='";
				case 1172163153: return " - ";
				case 1516165727: return "Article_Title";
				case 430509284: return "';</script>";
				case 382452369: return "Article_link";

				// FenlaTor/Net/DorraLor.cs（报名协议：X_SysConfig.dorralorxy）
				case 1941295330: return "X_SysConfig";
				case 1587549868: return "dorralorxy";
				case 904002342: return "UserCenter.aspx";

				// administrator/common/Left.aspx.cs（后台左侧菜单）
				case 1225101256: return "系统管理员";
				case 1441682644: return "classtext";
				case 565249068: return "管理";
				case 1499368286: return "dorralortext";
				case 73448674: return "信息管理";
				case 1870243917: return "DepName";
				case 418229856: return "技术支持";
				case 1816751850: return "http://www.vendor.example/";

				// administrator/link/laaff.aspx.cs（jf：报名记录 Dorralor 增加已缴金额）
				case 392286259: return "id";
				case 1116804518: return "num";
				case 1641186180: return "缺少参数！";
				case 829957908: return "系统管理员";
				case 922092392: return "缴费专员";
				case 2024326774: return "您没有缴费操作的权限！";
				case 40074063: return "id";
				case 1259555158: return "num";
				case 309625450: return "select * from Dorralor where id=";
				case 261453775: return "Dorralor";
				case 2008105761: return "StrIsPaidMoney";
				case 793960282: return "PayInfo";
				case 1594424277: return "SN";
				case 680564374: return "缴费：";
				case 237706113: return "元，时间：";
				case 455185486: return "，操作员：";
				case 60627271: return "update Dorralor set StrIsPaidMoney='";
				case 320813533: return "',PayInfo='";
				case 1112539557: return "' where id=";
				case 2035343948: return "缴费设置";
				case 1781080376: return "增加缴费金额";
				case 852440193: return "报名号：";
				case 1816099795: return "，记录ID：";
				case 519833744: return "，增加金额：";
				case 1402346021: return "Dorralor";
				case 2002627668: return "缴费成功！报名号：";
				case 1764615066: return "，已缴金额：";
				case 872028867: return "StrIsPaidMoney";
				case 225835128: return "缴费失败：该报名记录不存在或数据库出错！";
				case 70757679: return "<script language=JavaScript>if(window.opener!=null){window.opener.location.reload();window.close();}</script>";

				// administrator/InPutExcel.aspx.cs（Excel 预览）
				case 720071061: return "sysinfo";
				case 1747068622: return "jiami";
				case 678262545: return "系统不是正常安装";
				case 844607437: return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
				case 1774837118: return ";Extended Properties=Excel 8.0;";
				case 2124179078: return "select * from [";
				case 1031637102: return "$]";
				case 44791244: return "读取Excel失败，请检查文件路径和工作表名称！";

				default: return s;
			}
		}
	}
}
