/*
 * Builds random strings from a letters-only or letters-and-digits alphabet using a cryptographic
 * generator, and builds random integers of varying digit count using System.Random. Both string
 * methods choose each character through SecureNext, which draws an unbiased index below the
 * alphabet size.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ResourceLibrary.Common
{
    public class RandomHelper
    {
        private const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        private const string charonly = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        /// <summary>
        /// Returns length characters, each drawn independently from the 62-symbol alphabet, and a
        /// length of 0 gives an empty string.
        /// </summary>
        public static string GenerateRandomString(int length = 16)
        {
            StringBuilder stringBuilder = new StringBuilder(length);

            for (int i = 0; i < length; i++)
            {
                // 从字母和数字中随机取一个字符
                char randomChar = chars[SecureNext(chars.Length)];
                stringBuilder.Append(randomChar);
            }

            return stringBuilder.ToString();
        }
        public static string GenerateRandomOnlyChar(int length = 16)
        {
            StringBuilder stringBuilder = new StringBuilder(length);

            for (int i = 0; i < length; i++)
            {
                // 从字母中随机取一个字符
                char randomChar = charonly[SecureNext(charonly.Length)];
                stringBuilder.Append(randomChar);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Chooses a digit count between minLength and maxLength inclusive, then makes the first
        /// digit 1–9 so that no leading zero drops a digit when the text is parsed.
        /// </summary>
        public static int GetRandomNumber(int minLength = 5, int maxLength = 9)
        {
            Random random = new Random();
            int randomLength = random.Next(minLength, maxLength + 1);

            var number = new StringBuilder();

            number.Append(random.Next(1, 10));
            for (int i = 1; i < randomLength; i++)
            {
                number.Append(random.Next(0, 10));
            }
            return Convert.ToInt32(number.ToString());
        }

        private static int SecureNext(int maxValue)
        {
            byte[] buffer = new byte[4];
            // For maxValue 62, uint.MaxValue % 62 is 3, so limit is 4294967292; draws at or above
            // it are retried so that every remainder is equally likely.
            uint limit = uint.MaxValue - uint.MaxValue % (uint)maxValue;
            uint value;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                do
                {
                    rng.GetBytes(buffer);
                    value = BitConverter.ToUInt32(buffer, 0);
                }
                while (value >= limit);
            }
            return (int)(value % (uint)maxValue);
        }
    }
}
