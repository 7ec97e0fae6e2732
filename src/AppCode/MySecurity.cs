using System.Text;
using System.Security.Cryptography;
using Security;

namespace dorralor
{
	/// <summary>
	/// MySecurity 数据加密
	/// </summary>
	public class MySecurity
	{
		public string MD5(string str)
		{
			MD5 md5 = new MD5CryptoServiceProvider(); /*创建MD5对象*/
			byte[] md5Out; /*声明md5Out，用于存储MD5加密后的字节数组*/
			md5Out = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str));/*将源字符串进行MD5加密，并存储到md5Out中*/
			string strOut = System.Text.Encoding.Unicode.GetString(md5Out);/*将加密过得md5Out字节数组转化成字符串*/			
			return strOut;/*返回字符串，results的答案这时加密后的字符串*/
            
		}

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="pToEncrypt"></param>
        /// <returns></returns>
        public static string Encrypt(string pToEncrypt)
        {
            return DorraLorSecurity.Encrypt(pToEncrypt);
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="pToDecrypt"></param>
        /// <returns></returns>
        public static string Decrypt(string pToDecrypt)
        {
            return DorraLorSecurity.Decrypt(pToDecrypt);
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="pToEncrypt"></param>
        /// <returns></returns>
        public static string Encrypt2(string pToEncrypt)
        {
            return DorraLorSecurity.Encrypt2(pToEncrypt);
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="pToDecrypt"></param>
        /// <returns></returns>
        public static string Decrypt2(string pToDecrypt)
        {
            return DorraLorSecurity.Decrypt2(pToDecrypt);
        }


        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="pToEncrypt"></param>
        /// <returns></returns>
        public static string EncryptSys(string pToEncrypt)
        {
            return DorraLorSecurity.EncryptSys(pToEncrypt);
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="pToDecrypt"></param>
        /// <returns></returns>
        public static string DecryptSys(string pToDecrypt)
        {
            return DorraLorSecurity.DecryptSys(pToDecrypt);
        }



    }
}
