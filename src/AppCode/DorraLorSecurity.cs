using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Security
{
	/// <summary>
	/// DorraLorSecurity 可逆加密（DES，Base64 文本），MySecurity 转调此类。
	/// 每对 加密/解密 各用一把密钥；Key、KeySys 取 web.config 的 DesKey、DesKeySys（8 个字符），未设时用下面的值。
	/// </summary>
	public class DorraLorSecurity
	{
		private static readonly string Key = ConfigurationSettings.AppSettings["DesKey"] ?? "dorralor";
		private const string Key2 = "drl2key2";
		private static readonly string KeySys = ConfigurationSettings.AppSettings["DesKeySys"] ?? "drlsysck";

		public static string Encrypt(string pToEncrypt) { return EncryptWith(pToEncrypt, Key); }
		public static string Decrypt(string pToDecrypt) { return DecryptWith(pToDecrypt, Key); }
		public static string Encrypt2(string pToEncrypt) { return EncryptWith(pToEncrypt, Key2); }
		public static string Decrypt2(string pToDecrypt) { return DecryptWith(pToDecrypt, Key2); }
		public static string EncryptSys(string pToEncrypt) { return EncryptWith(pToEncrypt, KeySys); }
		public static string DecryptSys(string pToDecrypt) { return DecryptWith(pToDecrypt, KeySys); }

		private static string EncryptWith(string text, string key)
		{
			using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
			{
				des.Key = des.IV = Encoding.ASCII.GetBytes(key);
				byte[] input = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(input, 0, input.Length));
			}
		}

		private static string DecryptWith(string text, string key)
		{
			using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
			{
				des.Key = des.IV = Encoding.ASCII.GetBytes(key);
				byte[] input = Convert.FromBase64String(text);
				return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(input, 0, input.Length));
			}
		}
	}
}
