namespace dorralor.administrator
{
	/// <summary>
	/// javascript 客户端脚本地址：作为 Msg.Show 的跳转地址使用。
	/// </summary>
	public class javascript
	{
		/// <summary>
		/// 返回上一页
		/// </summary>
		public const string back = "javascript:history.back()";
	}
}
