namespace dorralor.admin
{
	/// <summary>
	/// 按备案编号取报名表的语句（其后接备案编号）
	/// </summary>
	public class FormSql
	{
		public const string ById = "select id from dorralor_form where id=";
	}
}
