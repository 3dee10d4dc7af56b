/*
 * Produces random strings, either digits only or characters drawn from a pool the caller builds
 * from digits, lower-case letters, upper-case letters, ASCII punctuation and custom characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ElsaVik
{
    /// <summary>
    /// 随机码
    /// </summary>
    public class FunRandom
    {
        /// <summary>
        /// Returns iLength random digits. An iLength of 0 or less returns an empty string.
        /// </summary>
        public static string GetRandomString(int iLength)
        {
            string sCharBuffer = "0123456789";
            StringBuilder RandomBuilder = new StringBuilder();
            Random random = new Random();
            int ilen = sCharBuffer.Length;
            for (int i = 0; i < iLength; i++)
            {
                RandomBuilder.Append(sCharBuffer.Substring(random.Next(ilen), 1));
            }
            return RandomBuilder.ToString();
        }
        /// <summary>
        /// 生成一个指定长度的随机字符串，可以为函数设定范围(true:包含 false:不包含)
        /// </summary>
        /// <param name="length">长度</param>
        /// <param name="useNum">包含数字</param>
        /// <param name="useLow">含小写字母</param>
        /// <param name="useUpp">包含大写字母</param>
        /// <param name="useSpe">含特殊字符</param>
        /// <param name="custom">自定义含</param>
        /// <returns></returns>
        public static string GetARandomString(int length, bool useNum = true, bool useLow = true, bool useUpp = true, bool useSpe = false, string custom = "")
        {
            // Four bytes from the cryptographic provider become the Random seed, so calls made
            // close together still start from different seeds. The characters themselves are then
            // picked by Random.
            byte[] b = new byte[4];
            new RNGCryptoServiceProvider().GetBytes(b);
            Random r = new Random(BitConverter.ToInt32(b, 0));
            // s starts as null, so a length of 0 or less returns null rather than an empty string.
            string s = null, str = custom;
            // The pool is custom first, followed by each enabled set. A character that appears in
            // the pool more than once is picked more often.
            if (useNum == true) { str += "0123456789"; }
            if (useLow == true) { str += "abcdefghijklmnopqrstuvwxyz"; }
            if (useUpp == true) { str += "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; }
            if (useSpe == true) { str += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~"; }
            for (int i = 0; i < length; i++)
            {
                // If all sets are off and custom is empty, the pool is empty: r.Next(0, 0) returns
                // 0 and Substring throws.
                s += str.Substring(r.Next(0, str.Length), 1);
            }
            return s;
        }
    }
}
