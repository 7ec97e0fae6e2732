namespace dorralor
{
	/// <summary>
	/// 全站公用的常量
	/// </summary>
	public class webGlobal
	{
		/// <summary>
		/// 超级管理员的权限名（登录票据 UserData）
		/// </summary>
		public const string Guanliyuan = "管理员";
	}
}
