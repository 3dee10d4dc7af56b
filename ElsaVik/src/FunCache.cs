/*
 * Keeps values in one process-wide dictionary with an expiry time per key. All three methods lock
 * that dictionary, and an expired entry is removed only when a read finds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElsaVik
{
    /// <summary>
    /// 内存缓存，按秒过期
    /// </summary>
    public static class FunCache
    {
        private static readonly Dictionary<string, KeyValuePair<object, DateTime>> cache = new Dictionary<string, KeyValuePair<object, DateTime>>();

        public static object GetCache(string key)
        {
            lock (cache)
            {
                if (key == null || !cache.TryGetValue(key, out var item))
                {
                    return null;
                }
                // The check is strict: set at 10:00:00 for 60 seconds, a read at 10:01:00 already
                // misses. A stored null also reads as a miss.
                if (item.Value > DateTime.Now)
                {
                    return item.Key;
                }
                cache.Remove(key);
                return null;
            }
        }

        public static void SetCacheTime(string key, object value, int seconds)
        {
            lock (cache)
            {
                cache[key] = new KeyValuePair<object, DateTime>(value, DateTime.Now.AddSeconds(seconds));
            }
        }

        /// <summary>
        /// 移除以key开头的全部缓存
        /// </summary>
        public static void RemoveAllCache(string key)
        {
            lock (cache)
            {
                // ToList copies the matching keys first, since removing entries while enumerating
                // Keys would throw.
                cache.Keys.Where(a => a.StartsWith(key)).ToList().ForEach(a => cache.Remove(a));
            }
        }
    }
}
