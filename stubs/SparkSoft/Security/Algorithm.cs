// Stands in for SparkSoft.Security.Algorithm, the maker's hashing helpers.
using System.Security.Cryptography;
using System.Text;

namespace SparkSoft.Security
{
	public class Algorithm
	{
		// MD5 of the UTF-8 text as 32 upper-case hex digits (it goes into a URL as the password).
		public static string common_MD5(string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				StringBuilder sb = new StringBuilder();
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
					sb.Append(b.ToString("X2"));
				return sb.ToString();
			}
		}
	}
}
