namespace XenoCode.User.APENM
{
	/// <summary>
	/// 混淆器隐藏的字符串常量（PageBase 页脚用）。
	/// </summary>
	public class APType
	{
		public const string _4 = "http://";
		public const string _6 = "http://www.vendor.example/";
		public const string _8 = "<span class=\"keywords\">";
		public const string _9 = "</span>";
		public const string _10 = "<div align=\"center\" class=\"copyright\">";
		public const string _11 = "</div>";
		public const string _12 = "<div style=\"display:none\">";
		public const string _13 = "</div>";
		public const string _14 = "\r\n";
	}
}
