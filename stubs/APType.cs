// Stand-in for the strings the obfuscator hid in XenoCode.User.APENM.APType (PageBase's footer): they are not
// decoded. Every constant is the same fixed placeholder.
namespace XenoCode.User.APENM
{
	public class APType
	{
		public const string _4 = "hidden";
		public const string _6 = "hidden";
		public const string _8 = "hidden";
		public const string _9 = "hidden";
		public const string _10 = "hidden";
		public const string _11 = "hidden";
		public const string _12 = "hidden";
		public const string _13 = "hidden";
		public const string _14 = "hidden";
	}
}
