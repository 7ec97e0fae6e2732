// Stand-in for the strings the obfuscator hid behind d4485e5ae14ac128.cc381ffa3ede662f(string, int): they are not
// decoded. Every call returns the same fixed placeholder; the pages that rest on a hidden string stay unfinished.
namespace dorralor.admin
{
	public class d4485e5ae14ac128
	{
		public static string cc381ffa3ede662f(string s, int id)
		{
			return "hidden";
		}
	}
}
