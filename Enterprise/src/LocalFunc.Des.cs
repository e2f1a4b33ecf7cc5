/*
 * DES string encryption for exchange with the reporting centre. DesEncrypt_JS turns UTF-8 text
 * into hex and DesDecrypt_JS parses that hex back. Both get their cipher from Des, which builds
 * the 8-byte key through GetEightKey.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Enterprise
{
	/// <summary>
	/// 与上报中心约定的 DES 加解密；上报中心的替身（stubs/ReportingCentre）链接本文件，两边是同一算法
	/// </summary>
	public static partial class LocalFunc
	{
		//DES 加密（CBC，密钥与向量均为 GetEightKey(key)），结果为大写十六进制
		public static string DesEncrypt_JS(string plain, string key)
		{
			byte[] b = Encoding.UTF8.GetBytes(plain);
			b = Des(key).CreateEncryptor().TransformFinalBlock(b, 0, b.Length);
			return BitConverter.ToString(b).Replace("-", "");
		}

		//DES 解密，DesEncrypt_JS 的逆运算
		public static string DesDecrypt_JS(string hex, string key)
		{
			// The input must have even length; each pair of hex characters becomes one byte.
			byte[] b = new byte[hex.Length / 2];
			for (int i = 0; i < b.Length; i++)
				b[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			return Encoding.UTF8.GetString(Des(key).CreateDecryptor().TransformFinalBlock(b, 0, b.Length));
		}

		//8位密钥：不足8位补“0”，多余截去
		public static string GetEightKey(string password)
		{
			// "abc" becomes "abc00000", and "abcdefghij" becomes "abcdefgh".
			return (password + "00000000").Substring(0, 8);
		}

		private static DES Des(string key)
		{
			byte[] k = Encoding.UTF8.GetBytes(GetEightKey(key));
			// Non-ASCII characters can encode to more than eight UTF-8 bytes; resizing cuts the
			// key to exactly the 8 bytes DES requires.
			Array.Resize(ref k, 8);
			DES des = DES.Create();
			des.Key = k;
			des.IV = k;
			return des;
		}
	}
}
