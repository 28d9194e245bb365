/*
 * Returns the MD5 digest of a string's UTF-8 bytes as uppercase hexadecimal.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ResourceLibrary.Common
{
    public class MD5Helper
    {
        /// <summary>
        /// 计算字符串的 MD5 哈希值
        /// </summary>
        /// <param name="input">需要计算的字符串</param>
        /// <returns>返回 MD5 哈希值</returns>
        public static string GetMD5Hash(string input)
        {
            // Null and empty input both give an empty string rather than the digest of zero bytes.
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            using (MD5 md5 = MD5.Create())
            {
                // 将输入字符串转换为字节数组
                byte[] inputBytes = Encoding.UTF8.GetBytes(input);

                // 计算 MD5 哈希值
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                // 将哈希值的字节数组转换为十六进制字符串
                StringBuilder sb = new StringBuilder();
                // MD5 yields 16 bytes, and each is written as two uppercase hex digits, so the
                // result is always 32 characters; for example, byte 10 becomes 0A.
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("X2")); // "X2" 表示转换为大写的十六进制
                }

                return sb.ToString();
            }
        }
    }
}
