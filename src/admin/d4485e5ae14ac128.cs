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
				default: return s;
			}
		}
	}
}
