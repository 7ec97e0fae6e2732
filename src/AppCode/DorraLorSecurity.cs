using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Security
{
	/// <summary>
	/// DorraLorSecurity 可逆加密（DES，Base64 文本），MySecurity 转调此类。
	/// 每对 加密/解密 各用一把密钥。
	/// </summary>
	public class DorraLorSecurity
	{
		private const string Key = "dorralor";
		private const string Key2 = "drl2key2";
		private const string KeySys = "drlsysck";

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
