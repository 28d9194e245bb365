/*
 * Derives a 16-character AES key and IV from an 8-character seed and the current date, keeps them
 * in shared static fields, and encrypts or decrypts strings to and from Base64 with AES in CBC
 * mode and PKCS7 padding. The overloads that take no key read AES_KEY and AES_IV, so
 * CreateAES_KEY_IV must be called before them. The three overload pairs differ only in how the key
 * bytes are made: a double SHA-1 digest of the stored key, the raw UTF-8 bytes of the stored
 * strings, or strings supplied by the caller. Every encrypt and decrypt method returns null for
 * blank input and an empty string when any step throws.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ResourceLibrary.Common
{
    public class AESHelper
    {
        #region Key与IV生成器

        /// <summary>
        /// Returns null unless the seed has exactly 8 characters. The seed and today's date as
        /// yyyyMMdd are each Base64-encoded num times, and 16 characters are then cut from each.
        /// With num 5 the lengths grow 8, 12, 16, 24, 32, 44; since 44 ≥ 21, characters 5 to 20 are
        /// taken. The result also overwrites AES_KEY and AES_IV, so the key and IV change with the
        /// local date and affect every later call to the overloads that read those fields.
        /// </summary>
        public static AES_KEY_IV CreateAES_KEY_IV(string chars, int num)
        {
            if (string.IsNullOrWhiteSpace(chars))
            {
                return null;
            }
            //AES_KEY必须为8位
            if (chars.Length != 8 || num < 5 && num > 10)
            {
                return null;
            }
            //AES_IV必须为8位
            string strKey = chars; //8
            string strIV = DateTime.Now.ToString("yyyyMMdd");//8
            byte[] bKey = GetByte(strKey);
            byte[] bIV = GetByte(strIV);
            for (int i = 0; i < num; i++)//互相加密，得到逐渐变化的Key与IV
            {
                strKey = Convert.ToBase64String(bKey);
                bKey = GetByte(strKey);
                strIV = Convert.ToBase64String(bIV);
                bIV = GetByte(strIV);
            }
            // Base64 grows the string by about a third each round, so a few rounds may leave it
            // too short to skip num characters. With num 2 the lengths run 8, 12, 16, and because
            // 16 < 18 the first 16 characters are used instead.
            if (strKey.Length >= 16 + num)
            {
                strKey = strKey.Substring(num, 16);
                strIV = strIV.Substring(num, 16);
            }
            else
            {
                strKey = strKey.Substring(0, 16);
                strIV = strIV.Substring(0, 16);
            }
            AES_KEY = strKey;
            AES_IV = strIV;
            return new AES_KEY_IV() { Key = strKey, IV = strIV };
        }

        #endregion Key与IV生成器

        #region 加解密用到的函数

        /// <summary>
        /// 安卓版本加密
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="encoding"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        public static byte[] GetKeyBySeed(string strKey, Encoding encoding, int nLen = 16)
        {
            // Hashes the key bytes with SHA-1 twice and keeps the first nLen bytes. SHA-1 yields
            // 20 bytes, so the default of 16 gives an AES-128 key whatever the length of the key
            // string.
            byte[] keyBytes = encoding.GetBytes(strKey);
            byte[] bResult = null;
            using (SHA1CryptoServiceProvider oShaPlain = new SHA1CryptoServiceProvider())
            {
                using (SHA1CryptoServiceProvider oShaKey = new SHA1CryptoServiceProvider())
                {
                    bResult = oShaKey.ComputeHash(oShaPlain.ComputeHash(keyBytes)).Take(nLen).ToArray();
                }
            }
            return bResult;
        }

        /// <summary>
        /// Feeds each Base64 round in CreateAES_KEY_IV.
        /// </summary>
        public static byte[] GetByte(string key)
        {
            return Encoding.UTF8.GetBytes(key);
        }

        public static string Encrypt(string strCon, Encoding encoding)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strCon))
                {
                    return null;
                }
                // The plain text and the IV use the caller's encoding, but the key is always the
                // double SHA-1 of AES_KEY's UTF-8 bytes. Decrypt(string, Encoding) builds the same
                // key, so both calls must be given the same encoding.
                byte[] toEncryptArray = encoding.GetBytes(strCon);
                byte[] resultArray = new RijndaelManaged()
                {
                    IV = encoding.GetBytes(AES_IV),
                    Key = GetKeyBySeed(AES_KEY, Encoding.UTF8),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                }.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                // PKCS7 on a 16-byte block always adds 1 to 16 bytes. For example, 5 plaintext
                // bytes give one 16-byte block, which becomes 24 Base64 characters.
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 安卓版本解密
        /// </summary>
        /// <param name="strCon"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string Decrypt(string strCon, Encoding encoding)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strCon))
                {
                    return null;
                }
                // The input must be Base64 text produced with the same key, IV and encoding. Bad
                // Base64 or bad padding ends in the catch, which returns an empty string.
                byte[] toEncryptArray = Convert.FromBase64String(strCon);
                byte[] resultArray = new RijndaelManaged()
                {
                    IV = encoding.GetBytes(AES_IV),
                    Key = GetKeyBySeed(AES_KEY, Encoding.UTF8),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                }.CreateDecryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return encoding.GetString(resultArray);
            }
            catch
            {
                return "";
            }
        }

        #endregion 加解密用到的函数

        #region 加解密用到的函数

        //前后端传输的Key和IV

        public static string AES_KEY = "";

        /// <summary>
        /// AES_IV and AES_KEY are process-wide. Each call to CreateAES_KEY_IV replaces them for
        /// every caller of the overloads that take no key parameters.
        /// </summary>
        public static string AES_IV = "";

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="strCon">待加密字符串</param>
        /// <returns></returns>
        public static string Encrypt(string strCon)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strCon))
                {
                    return null;
                }
                // Key and IV are the UTF-8 bytes of the stored 16-character strings. Those strings
                // come from Base64, so each character is one byte, giving a 16-byte key (AES-128)
                // and a 16-byte IV.
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(strCon);
                byte[] resultArray = new RijndaelManaged()
                {
                    IV = Encoding.UTF8.GetBytes(AES_IV),
                    Key = Encoding.UTF8.GetBytes(AES_KEY),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                }.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="strCon">待解密字符串</param>
        /// <returns></returns>
        public static string Decrypt(string strCon)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strCon))
                {
                    return null;
                }
                // Mirrors Encrypt(string): it undoes the Base64, decrypts with the same raw key
                // and IV bytes, and decodes the result as UTF-8.
                byte[] toEncryptArray = Convert.FromBase64String(strCon);
                byte[] resultArray = new RijndaelManaged()
                {
                    IV = Encoding.UTF8.GetBytes(AES_IV),
                    Key = Encoding.UTF8.GetBytes(AES_KEY),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                }.CreateDecryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
            }
            catch
            {
                return "";
            }
        }

        #endregion 加解密用到的函数

        #region 加解密用到的函数

        /// <summary>
        /// REST版本加密
        /// </summary>
        /// <param name="strCon"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static string Encrypt(string strCon, string key, string iv)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strCon))
                {
                    return null;
                }
                // Key and IV are the caller's strings as UTF-8. The key must come out as 16, 24 or
                // 32 bytes and the IV as 16 bytes. Otherwise setting them throws, and the method
                // writes the message to the console and returns an empty string.
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(strCon);
                byte[] resultArray = new RijndaelManaged()
                {
                    IV = Encoding.UTF8.GetBytes(iv),
                    Key = Encoding.UTF8.GetBytes(key),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                }.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// REST版本解密
        /// </summary>
        /// <param name="strCon"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static string Decrypt(string strCon, string key, string iv)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strCon))
                {
                    return null;
                }
                // Follows the same key and IV rules as Encrypt(string, string, string), and the
                // input must be Base64 text.
                byte[] toEncryptArray = Convert.FromBase64String(strCon);
                byte[] resultArray = new RijndaelManaged()
                {
                    IV = Encoding.UTF8.GetBytes(iv),
                    Key = Encoding.UTF8.GetBytes(key),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                }.CreateDecryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        #endregion 加解密用到的函数

        #region 字符串的反转

        public static string StringReverse(string str)
        {
            // Reverses UTF-16 code units, so a surrogate pair comes out in swapped order. A null
            // argument throws.
            char[] arr = str.ToCharArray();
            Array.Reverse(arr);
            return new string(arr);
        }

        #endregion 字符串的反转
    }


    /// <summary>
    /// Holds one key and IV pair as returned by CreateAES_KEY_IV.
    /// </summary>
    public class AES_KEY_IV
    {
        public string Key { get; set; }

        public string IV { get; set; }
    }
}
