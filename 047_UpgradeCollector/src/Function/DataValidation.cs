using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UpgradeCollector.Function
{
    /// <summary>
    /// 数据校验
    /// </summary>
    public class DataValidation
    {
        /// <summary>
        /// 获取文件的SHA1值(十六进制字符串)
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="isUpper">是否大写</param>
        /// <returns>SHA1值</returns>
        public static string GetSHA1HashFromFile(string filePath, bool isUpper)
        {
            // Other readers may open the file while it is hashed, but writers are refused.
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(file);
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    // X2 pads every byte to two digits, so a 20-byte SHA1 always gives 40
                    // characters.
                    sb.Append(b.ToString(isUpper ? "X2" : "x2"));
                }
                return sb.ToString();
            }
        }
    }
}
