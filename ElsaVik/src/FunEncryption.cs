/*
 * Static helpers for text encoding and hashing: a millisecond timestamp, DES encryption and
 * decryption of UTF-8 text carried as Base64, MD5 hex digests, and Base64 encoding with a
 * fallback. DESDecrypt reverses DESEncrypt only when it is given the same key and iv. Md5To16 is
 * built on Md5To32, and the Base64 helpers return their input unchanged when conversion fails.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElsaVik
{
    public class FunEncryption
    {
        /// <summary>
        /// 获取13位数时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static Int64 ConvertDateTimeToInt(DateTime time)
        {
            // The epoch goes through the current time zone's ToLocalTime before the subtraction,
            // so the count is measured from the 1970 epoch as local time.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds; a time one
            // second after the epoch is 10,000,000 ticks, which returns 1000.
            return (time.Ticks - dtStart.Ticks) / 10000;
            //以毫秒为单位来衡量
        }

        /// <summary>
        /// Both defaults are eight characters, the 8-byte length that DES key and IV need once they
        /// are UTF-8 encoded.
        /// </summary>
        public static string DesKey { get; set; } = "DES_KEY_";
        public static string DesIv { get; set; } = "DES_IV__";
        /// <summary>
        /// DES 加密  
        /// </summary>
        /// <param name="vlaue">要加密的字符串</param>
        /// <param name="key">秘钥</param>
        /// <param name="iv">偏移初始化变量</param>
        /// <returns></returns>
        public static string DESEncrypt(string vlaue, string key, string iv)
        {
            using (DESCryptoServiceProvider dsp = new DESCryptoServiceProvider())
            {
                // DES needs an 8-byte key and IV, so key and iv must each encode to exactly 8
                // UTF-8 bytes, or setting these properties throws.
                dsp.Key = Encoding.UTF8.GetBytes(key);
                dsp.IV = Encoding.UTF8.GetBytes(iv);
                ICryptoTransform encryptTransform = dsp.CreateEncryptor();
                byte[] bytes = Encoding.UTF8.GetBytes(vlaue);
                using (MemoryStream mStream = new MemoryStream())
                {
                    using (CryptoStream cStream = new CryptoStream(mStream, encryptTransform, CryptoStreamMode.Write))
                    {
                        cStream.Write(bytes, 0, bytes.Length);
                        // FlushFinalBlock pads and writes the last block; without it, the trailing
                        // bytes would be missing from mStream.
                        cStream.FlushFinalBlock();
                    }
                    return Convert.ToBase64String(mStream.ToArray());
                }
            }
        }

        /// <summary>
        /// DES 解密
        /// </summary>
        /// <param name="vlaue"></param>
        /// <param name="key">秘钥</param>
        /// <param name="iv">偏移初始化变量</param>
        /// <returns></returns>
        public static string DESDecrypt(string vlaue, string key, string iv)
        {
            using (DESCryptoServiceProvider dsp = new DESCryptoServiceProvider())
            {
                dsp.Key = Encoding.UTF8.GetBytes(key);
                dsp.IV = Encoding.UTF8.GetBytes(iv);
                ICryptoTransform encryptTransform = dsp.CreateDecryptor();
                // The input must be the Base64 text that DESEncrypt produced with the same key and
                // iv; otherwise decoding or unpadding throws.
                byte[] bytes = Convert.FromBase64String(vlaue);
                using (MemoryStream mStream = new MemoryStream())
                {
                    using (CryptoStream cStream = new CryptoStream(mStream, encryptTransform, CryptoStreamMode.Write))
                    {
                        cStream.Write(bytes, 0, bytes.Length);
                        cStream.FlushFinalBlock();
                    }
                    return Encoding.UTF8.GetString(mStream.ToArray());
                }
            }
        }

        /// <summary>
        /// MD5加密，得到16位长度字符串
        /// </summary>
        /// <param name="vlaue"></param>
        /// <returns></returns>
        public static string Md5To16(string vlaue)
        {
            // The 16 characters start at index 8 of the 32-character hex digest, which is the
            // middle half, MD5 bytes 4 to 11.
            return Md5To32(vlaue).Substring(8, 16);
        }

        /// <summary>
        /// MD5加密，得到32位长度的字符串
        /// </summary>
        /// <param name="vlaue"></param>
        /// <returns></returns>
        public static string Md5To32(string vlaue)
        {
            MD5 md5 = MD5.Create();//实例化一个md5对像
            byte[] byteNew = md5.ComputeHash(Encoding.UTF8.GetBytes(vlaue));
            StringBuilder sb = new StringBuilder();
            foreach (byte t in byteNew)
            {
                // Each of the 16 hash bytes becomes two lowercase hex digits, so the result is
                // always 32 characters long.
                sb.Append(t.ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 编码base64字符串
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string EncodeBase64(string code)
        {
            string encode = "";
            // A null code throws here, outside the try, rather than falling back.
            byte[] bytes = Encoding.UTF8.GetBytes(code);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = code;
            }

            return encode;
        }

        /// <summary>
        /// 解码base字符串
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string DecodeBase64(string code)
        {
            string decode = "";
            try
            {
                byte[] bytes = Convert.FromBase64String(code);
                decode = Encoding.UTF8.GetString(bytes);
            }
            catch
            {
                // Input that isn't valid Base64 comes back unchanged, so callers can't tell a
                // decoded value from a failed one; "YWI=" gives "ab", while "hello!" is returned
                // as is.
                decode = code;
            }

            return decode;
        }
    }
}
