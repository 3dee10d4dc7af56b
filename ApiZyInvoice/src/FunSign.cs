/*
 * Builds request signatures. The supplied fields are sorted by key, joined as key=value pairs with
 * ampersands, and hashed with MD5 over their UTF-8 bytes. The result is returned as 32 uppercase
 * hex characters. GetTokenSign signs key, secret and timestamp; GetApiSign signs timestamp, token
 * and url.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ApiZyInvoice
{
    public class FunSign
    {
        /// <summary>
        /// 获取API签名
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="key"></param>
        /// <param name="secret"></param>
        /// <returns></returns>
        public static string GetTokenSign(string timestamp, string key, string secret)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            map.Add("key", key);
            map.Add("secret", secret);
            map.Add("timestamp", timestamp);
            // For inputs K, S and T the hashed text is key=K&secret=S&timestamp=T.
            return GetSign(map);
        }

        /// <summary>
        /// 获取API签名
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="token"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetApiSign(string timestamp, string token, string url)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            map.Add("timestamp", timestamp);
            map.Add("token", token);
            map.Add("url", url);
            // timestamp sorts before token because i precedes o, giving timestamp=T&token=X&url=U.
            return GetSign(map);
        }

        /// <summary>
        /// 根据Key值升序排序
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        private static string GetSign(IDictionary<string, string> map)
        {
            // For these lowercase ASCII keys the default string comparer gives plain alphabetical
            // order.
            var data = map.OrderBy(objDic => { var tmp = objDic; return objDic.Key; });
            StringBuilder sb = new StringBuilder();
            foreach (var item in data)
            {
                string key = item.Key;
                string val = item.Value;
                // A null value appends nothing, so it is signed as key= with an empty value.
                sb.Append(key + "=" + val + "&");
            }
            // Removes the trailing ampersand before hashing, then upper-cases the hex digest.
            return Md5To32(sb.ToString().Substring(0, sb.ToString().Length - 1)).ToUpper();
        }

        /// <summary>
        /// MD5 32位加密
        /// </summary>
        /// <param name="vlaue"></param>
        /// <returns></returns>
        public static string Md5To32(string vlaue)
        {
            byte[] MD5 = MD5CryptoServiceProvider.Create().ComputeHash(Encoding.UTF8.GetBytes(vlaue));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in MD5)
            {
                // x2 writes two lowercase hex digits per byte, so the 16 MD5 bytes become 32
                // characters.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
